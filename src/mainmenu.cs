/*
 * Drives one on-screen menu button: it swaps its GUITexture between the normal and selected
 * textures and plays a click sound, then on release runs ActionUp, which picks an action from btn.
 * On Android, touches are polled in Update; on other platforms, mouse callbacks handle input, with
 * IsMobile choosing between the two paths. Most actions set the shared static is_btn_press lock,
 * show the loading window and load a scene, writing PlayerPrefs flags such as is_Quickmatch,
 * is_match_start and levelname for that scene to read. Start clears the lock and seeds default
 * preferences on first launch.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class mainmenu : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	/// <summary>
	/// Chooses which branch of ActionUp this instance runs, so each button in the scene sets its
	/// own value.
	/// </summary>
	public Status btn = Status.Play_quick_match;

	/// <summary>
	/// Static, so one press locks every menu button in the scene. OnMouseUp and touch releases both
	/// check it.
	/// </summary>
	[NonSerialized]
	public static bool is_btn_press;

	public GameObject Loaing_window;

	public AudioSource as_button;

	public GameObject Help_window;

	/// <summary>
	/// Only Android counts as mobile, so on every other platform the mouse callbacks are live and
	/// the touch loop sees no touches.
	/// </summary>
	public bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public bool IsFree()
	{
		return true;
	}

	/// <summary>
	/// Run as a coroutine, this clears the press lock after a half-second wait.
	/// </summary>
	public IEnumerator reset()
	{
		yield return new WaitForSeconds(0.5f);
		is_btn_press = false;
	}

	public void Start()
	{
		// The lock is static and outlives scene loads, so each button's Start clears any lock left
		// over from the previous scene.
		is_btn_press = false;
		PlayerPrefs.SetInt("is_match_start", 1);
		// The missing key marks a first launch: both player flags get defaults and sound is turned
		// on as 1, the value play_btn_sound checks.
		if (!PlayerPrefs.HasKey("flag_player_no"))
		{
			PlayerPrefs.SetInt("flag_player_no", 0);
			PlayerPrefs.SetInt("flag_oplayer_no", 2);
			PlayerPrefs.SetInt("sound", 1);
		}
	}

	public void play_btn_sound()
	{
		// GetInt returns 0 for a missing key, so the click plays only when the preference is
		// exactly 1.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			as_button.Play();
		}
	}

	public void Update()
	{
		if (Input.touchCount > 0)
		{
			// Every active touch is checked each frame, so a second finger can highlight or
			// trigger the button on its own.
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					GetComponent<GUITexture>().texture = selectr_texture;
					play_btn_sound();
				}
				// Any ended touch restores the normal texture, but the action fires only if the
				// finger lifts inside the button while no press holds the lock.
				if (touch.phase == TouchPhase.Ended)
				{
					if (!is_btn_press && GetComponent<GUITexture>().HitTest(touch.position))
					{
						StartCoroutine(ActionUp());
					}
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
		}
		// Only the instance whose btn is Rating reacts to Escape, so a scene quits on Escape only
		// if it holds such a button.
		if (btn == Status.Rating && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void OnMouseEnter()
	{
		if (!IsMobile())
		{
			GetComponent<GUITexture>().texture = selectr_texture;
			play_btn_sound();
			Debug.Log("press button");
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
		// A desktop release starts the action only while no other press holds the lock.
		if (!is_btn_press && !IsMobile())
		{
			StartCoroutine(ActionUp());
		}
	}

	/// <summary>
	/// This is a coroutine so that New_tounament can wait one second before loading; every other
	/// case finishes on its first step.
	/// </summary>
	public IEnumerator ActionUp()
	{
		switch (btn)
		{
		case Status.Quick_Match:
			// Find returns null when no active object has this name, and the SendMessage call
			// would then throw before the lock is set.
			GameObject.Find("AdvertisementManager").SendMessage("interstitial_show");
			PlayerPrefs.SetInt("is_Quickmatch", 1);
			is_btn_press = true;
			Loaing_window.active = true;
			Application.LoadLevel("Quickplay");
			break;
		case Status.Play_quick_match:
			GameObject.Find("AdvertisementManager").SendMessage("interstitial_show");
			is_btn_press = true;
			Loaing_window.active = true;
			Application.LoadLevel("Football_Match 6");
			PlayerPrefs.SetInt("is_match_start", 1);
			PlayerPrefs.SetInt("is_Quickmatch", 1);
			break;
		case Status.Play_tounament:
			GameObject.Find("AdvertisementManager").SendMessage("interstitial_show");
			is_btn_press = true;
			PlayerPrefs.SetInt("is_match_start", 1);
			Loaing_window.active = true;
			PlayerPrefs.SetInt("is_Quickmatch", 0);
			// A value of 0, which is also the result for a missing key, loads tounament_1; any
			// other value loads tounament_2.
			if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
			{
				Application.LoadLevel("tounament_1");
			}
			else
			{
				Application.LoadLevel("tounament_2");
			}
			break;
		case Status.Tournament:
			is_btn_press = true;
			GameObject.Find("AdvertisementManager").SendMessage("interstitial_show");
			PlayerPrefs.SetInt("is_Quickmatch", 0);
			PlayerPrefs.SetInt("is_match_start", 1);
			Loaing_window.active = true;
			if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
			{
				Application.LoadLevel("tounament_1");
			}
			else
			{
				Application.LoadLevel("tounament_2");
			}
			break;
		case Status.Back:
			Loaing_window.active = true;
			Application.LoadLevel("mainmenu");
			break;
		case Status.New_tounament:
			// The lock is set before the one-second wait, so further presses during the delay are
			// ignored.
			is_btn_press = true;
			yield return new WaitForSeconds(1f);
			Loaing_window.active = true;
			Application.LoadLevel("shop_football");
			break;
		case Status.Setting:
			is_btn_press = true;
			Loaing_window.active = true;
			Application.LoadLevel("setting");
			break;
		case Status.Rating:
			// Store-page actions set no lock, so the button can be pressed again right away.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.futsal.game");
			break;
		case Status.MoreGames:
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
			break;
		case Status.Helps:
			// Opening help loads no scene, so the lock stays set until a later Start or reset
			// clears it.
			is_btn_press = true;
			Help_window.active = true;
			break;
		case Status.AdFree:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.futsalgame.pro");
			break;
		case Status.Ground_1:
			// The Ground cases pause music through the object named Music and store the ground
			// choice as levelname, 0 or 1, before loading the match scene.
			GameObject.Find("Music").SendMessage("pauseMusic");
			Loaing_window.active = true;
			PlayerPrefs.SetInt("levelname", 0);
			Application.LoadLevel("Football_Match 2");
			break;
		case Status.Ground_2:
			PlayerPrefs.SetInt("levelname", 1);
			GameObject.Find("Music").SendMessage("pauseMusic");
			Loaing_window.active = true;
			Application.LoadLevel("Football_Match 6");
			break;
		}
	}

	/// <summary>
	/// Plays the exit animations of the five main-menu buttons, found by hierarchy path, but only
	/// for the Quick_Match, Tournament and Setting buttons; for any other btn value it does
	/// nothing.
	/// </summary>
	public void btn_animtions()
	{
		if (btn == Status.Quick_Match || btn == Status.Tournament || btn == Status.Setting)
		{
			GameObject.Find("mainmenu/abtn_QuickPlay").animation.Play("out_quickplay");
			GameObject.Find("mainmenu/abtn_tournament").animation.Play("out_tournametn");
			GameObject.Find("mainmenu/abtn_setting").animation.Play("out_setting");
			GameObject.Find("mainmenu/abtn_hellp").animation.Play("out_help");
			GameObject.Find("mainmenu/abtn_more").animation.Play("out_more");
		}
	}
}
