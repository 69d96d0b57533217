// The example program: plays Unity's part for the scripts of src/ on the stand-in engine in stubs/.
// It builds the objects a scene would hold, then carries out the commands typed on standard input,
// one a line, with frames of game time (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Unscaled seconds per frame; Engine.Frame scales it by Time.timeScale, and wait divides by
	/// it, so "wait 1" runs 10 frames.
	/// </summary>
	const float frame = 0.1f;

	/// <summary>
	/// The GameObject constructor registers the object in GameObject.all; active false logs "name
	/// hidden" at once because objects start active, and a null parent leaves the object at the
	/// root.
	/// </summary>
	static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject go = new GameObject(name) { active = active };
		go.transform.parent = parent?.transform;
		return go;
	}

	static Animation Clips(GameObject go, params (string name, float length)[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach ((string name, float length) clip in clips)
		{
			animation.AddClip(clip.name, clip.length);
		}
		return animation;
	}

	/// <summary>
	/// Each button takes its own 100 by 50 slot in one row at x = index * 100, so index 2 gives
	/// Rect(200, 0, 100, 50); setting the first texture logs "name texture normal".
	/// </summary>
	static GameObject Button(string name, int index, Texture2D normal)
	{
		GameObject go = Make(name);
		go.AddComponent<GUITexture>().pixelInset = new Rect(index * 100, 0, 100, 50);
		go.GetComponent<GUITexture>().texture = normal;
		go.AddComponent<AudioSource>();
		return go;
	}

	public static void Build()
	{
		// A second Build, as the tests make, then starts with no objects, coroutines, prefs or
		// level name left over.
		Engine.Reset();
		Make("splash").AddComponent<splash>();
		Texture2D normal = new Texture2D { name = "normal" };
		Texture2D selected = new Texture2D { name = "selected" };
		GameObject loading = Make("Loading", false);
		GameObject help = Make("Help", false);
		// Shared by both button loops, so the pause buttons continue the row after the menu
		// buttons and no two insets overlap.
		int index = 0;
		foreach (Status status in Enum.GetValues<Status>())
		{
			mainmenu button = Button(status.ToString(), index++, normal).AddComponent<mainmenu>();
			button.btn = status;
			button.normal_texture = normal;
			button.selectr_texture = selected;
			button.as_button = button.GetComponent<AudioSource>();
			button.Loaing_window = loading;
			button.Help_window = help;
		}
		GameObject menu = Make("mainmenu");
		Clips(Make("abtn_QuickPlay", true, menu), ("out_quickplay", 0.5f));
		Clips(Make("abtn_tournament", true, menu), ("out_tournametn", 0.5f));
		Clips(Make("abtn_setting", true, menu), ("out_setting", 0.5f));
		Clips(Make("abtn_hellp", true, menu), ("out_help", 0.5f));
		Clips(Make("abtn_more", true, menu), ("out_more", 0.5f));
		GameObject music = Make("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>();
		Make("AdvertisementManager").AddComponent<AdvertisementManager>();
		Make("ads_airpush").AddComponent<ads_airpush>();
		GameObject window = Make("PauseWindow", false);
		foreach (PauseStatus status in Enum.GetValues<PauseStatus>())
		{
			pause button = Button(status.ToString(), index++, normal).AddComponent<pause>();
			button.btn = status;
			button.normal_texture = normal;
			button.selectr_texture = selected;
			button.btn_sound = button.GetComponent<AudioSource>();
			button.window_owned = window;
		}
		GameObject camera = Make("CutsceneCamera");
		Clips(camera, ("camera_move", 1f)).Play("camera_move");
		rehearsal_destroy cutscene = camera.AddComponent<rehearsal_destroy>();
		cutscene.gamePlayobject = Make("Gameplay", false);
		cutscene.ActionModeobject = Make("ActionMode");
		cutscene.Cameraobject = camera;
		cutscene.CameraMainobject = Make("MainCamera", false);
		Clips(Make("Runner"), ("corriendo", 100f)).gameObject.AddComponent<Rehearsal_player>();
		Make("soccer_ballc").transform.position = new Vector3(5, 0, 0);
		Make("soccer_ball2c").transform.position = new Vector3(-5, 0, 0);
		Clips(Make("Player"), ("colocar_balon", 0.5f), ("reposo", 100f)).gameObject.AddComponent<rehearsal_separate_player>();
		// One destructor of each kind, each with a child named after it plus Child, so a test can
		// tell whether the child outlives its parent.
		foreach (bool detach in new[] { false, true })
		{
			GameObject timed = Make(detach ? "TimedDetach" : "Timed");
			timed.AddComponent<TimedObjectDestructor>().detachChildren = detach;
			Make(timed.name + "Child", true, timed);
		}
	}

	/// <summary>
	/// A frame before each step and one after the last.
	/// </summary>
	static void Steps(params Action[] steps)
	{
		// Input that a step sets is read by the next frame's Update and cleared at the end of that
		// frame, so the trailing frame is what lets the last step's touch or key be seen; the
		// leading frame lets new behaviours run Start before the first step.
		foreach (Action step in steps)
		{
			Engine.Frame(frame);
			step();
		}
		Engine.Frame(frame);
	}

	static void Touch(TouchPhase phase, Rect at)
	{
		// One touch at the rect's centre, well inside the half-open area that Rect.Contains tests;
		// Rect(200, 0, 100, 50) gives (250, 25).
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(at.x + at.width / 2, at.y + at.height / 2) } };
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Find skips inactive objects, so a command naming a hidden or missing object gets null
		// here and throws when it uses target.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		switch (words.Length > 0 ? words[0] : "")
		{
		case "click":
			Steps(() => target.SendMessage("OnMouseEnter"), () => target.SendMessage("OnMouseUp"), () => target.SendMessage("OnMouseExit"));
			break;
		case "touch":
			Rect at = target.GetComponent<GUITexture>().pixelInset;
			Steps(() => Touch(TouchPhase.Began, at), () => Touch(TouchPhase.Ended, at));
			break;
		case "key":
			Steps(() => Input.keysDown = new[] { Enum.Parse<KeyCode>(words[1]) });
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "wait":
			// Seconds parse with the invariant culture and round to whole frames, so "wait 2.8"
			// runs 28 frames and "wait 0.04" runs none.
			for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frame); frames > 0; frames--)
			{
				Engine.Frame(frame);
			}
			break;
		case "android":
			Application.platform = RuntimePlatform.Android;
			break;
		case "call":
			Steps(() => target.SendMessage(words[2]));
			break;
		default:
			// Unknown commands and empty lines return here, before the runner line is logged.
			return;
		}
		// Every known command ends with this line, so Runner must exist and be active; the
		// position prints to two decimals, as "(1.00, 0.00, 0.00)".
		Debug.Log("runner at " + GameObject.Find("Runner").transform.position);
	}

	static void Main()
	{
		Build();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			Run(line);
		}
	}
}
