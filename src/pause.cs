/*
 * Handles a button in a match scene, with the same texture and sound behaviour as the menu
 * buttons, but with no press lock, so every release inside it runs ActionUp. Pause and Resume show
 * or hide window_owned and set Time.timeScale to 0 or 1. The cases that change scenes restore
 * timeScale to 1 and write is_match_start and is_game_over.
 */
using System;
using UnityEngine;

[Serializable]
public class pause : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioSource btn_sound;

	public PauseStatus btn = PauseStatus.Resume;

	public GameObject window_owned;

	public void Start()
	{
	}

	public void play_btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			btn_sound.Play();
		}
	}

	public void Update()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					GetComponent<GUITexture>().texture = selectr_texture;
					play_btn_sound();
				}
				if (touch.phase == TouchPhase.Ended)
				{
					// Each ended touch inside the button runs the action, with no lock to block a
					// repeat.
					if (GetComponent<GUITexture>().HitTest(touch.position))
					{
						ActionUp();
					}
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
		}
	}

	public bool IsFree()
	{
		return true;
	}

	public bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public void OnMouseEnter()
	{
		if (!IsMobile())
		{
			GetComponent<GUITexture>().texture = selectr_texture;
			play_btn_sound();
		}
	}

	public void OnMouseExit()
	{
		if (!IsMobile())
		{
			GetComponent<GUITexture>().texture = normal_texture;
		}
	}

	public void OnMouseUp()
	{
		if (!IsMobile())
		{
			ActionUp();
		}
	}

	public void ActionUp()
	{
		// timeScale carries over to the next scene, so each branch that loads a scene first sets
		// it back to 1.
		switch (btn)
		{
		case PauseStatus.Resume:
			Time.timeScale = 1f;
			window_owned.active = false;
			break;
		case PauseStatus.Pause:
			// Pausing is allowed only while is_game_over is 0, so a finished match cannot be
			// paused.
			if (PlayerPrefs.GetInt("is_game_over") == 0)
			{
				window_owned.active = true;
				Time.timeScale = 0f;
				window_owned.active = true;
			}
			break;
		case PauseStatus.Mainmenu:
			PlayerPrefs.SetInt("is_match_start", 1);
			Time.timeScale = 1f;
			Application.LoadLevel("mainmenu");
			break;
		case PauseStatus.Next:
			Time.timeScale = 1f;
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("tounament_2");
			break;
		case PauseStatus.Next_half:
			PlayerPrefs.SetInt("is_game_over", 0);
			Time.timeScale = 1f;
			// This is the only case that writes is_match_start as 0 before loading the match
			// scene.
			PlayerPrefs.SetInt("is_match_start", 0);
			Application.LoadLevel("Football_Match 6");
			break;
		case PauseStatus.Replay:
			// The is_Quickmatch flag written by the main menu picks the scene: 1 reloads
			// Football_Match 6, and anything else loads tounament_1.
			if (PlayerPrefs.GetInt("is_Quickmatch") == 1)
			{
				Time.timeScale = 1f;
				PlayerPrefs.SetInt("is_match_start", 1);
				Application.LoadLevel("Football_Match 6");
			}
			else
			{
				Time.timeScale = 1f;
				PlayerPrefs.SetInt("is_match_start", 1);
				Application.LoadLevel("tounament_1");
			}
			// IsFree always returns true, so this message is sent on every replay.
			if (IsFree())
			{
				GameObject.Find("ads_airpush").SendMessage("Start_sTartaps");
			}
			break;
		}
	}
}
