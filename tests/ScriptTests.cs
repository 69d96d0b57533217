/*
 * Drives the example host through its command strings and checks both the log it prints and the
 * engine's static state: PlayerPrefs, the loaded level name, the time scale and which objects Find
 * returns. The constructor points Console at a buffer before it builds the scene, so everything
 * Debug.Log writes lands there. Run then clears the buffer, feeds each line to Host.Run and
 * returns only that text. An assertion on two log lines joined by a newline checks their order as
 * well as their presence.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the scripts do, each on a fresh scene of the example host. The engine's
/// state is static, so these run one at a time (one class).
/// </summary>
public class ScriptTests
{
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts on a fresh scene; static
	/// fields of the scripts, such as mainmenu.is_btn_press, are not cleared by Engine.Reset and
	/// carry over.
	/// </summary>
	public ScriptTests()
	{
		Console.SetOut(output);
		Host.Build();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	string Run(params string[] lines)
	{
		// Build's own log lines and those of earlier commands are dropped, so the result holds
		// only these commands' output.
		output.GetStringBuilder().Clear();
		Array.ForEach(lines, Host.Run);
		return output.ToString();
	}

	/// <summary>
	/// GetInt gives 0 for a missing key, so this cannot tell an absent key from zero; the first-run
	/// test uses HasKey for that.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	[Fact]
	public void SplashLoadsMainMenu()
	{
		Run("wait 0.1");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuStartWritesDefaultsOnFirstRunOnly()
	{
		// Set by hand because it survives Build; the test expects the menu's Start to clear it.
		mainmenu.is_btn_press = true;
		Run("wait 0.1");
		Assert.False(mainmenu.is_btn_press);
		Assert.Equal((0, 2, 1, 1), (Pref("flag_player_no"), Pref("flag_oplayer_no"), Pref("sound"), Pref("is_match_start")));
		Host.Build();
		// pref commands run no frame, so these keys exist before the menu's Start first runs
		// during the wait.
		Run("pref flag_player_no 3", "pref sound 0", "wait 0.1");
		Assert.Equal((3, 0), (Pref("flag_player_no"), Pref("sound")));
		Assert.False(PlayerPrefs.HasKey("flag_oplayer_no"));
	}

	[Fact]
	public void ButtonsShowSelectionAndSound()
	{
		string shown = Run("click Rating");
		// Consecutive lines: the selected texture must be logged right before the sound, and the
		// normal texture comes back later in the same command.
		Assert.Contains("Rating texture selected\nRating sound plays", shown);
		Assert.Contains("Rating texture normal", shown);
		shown = Run("touch Resume");
		Assert.Contains("Resume texture selected\nResume sound plays", shown);
		Assert.Contains("Resume texture normal", shown);
		Assert.DoesNotContain("sound plays", Run("pref sound 0", "click Rating"));
		Assert.DoesNotContain("Rating", Run("android", "click Rating"));
	}

	[Fact]
	public void QuickMatch()
	{
		string shown = Run("click Quick_Match");
		Assert.Contains("interstitial asked", shown);
		Assert.Contains("Loading shown", shown);
		Assert.True(mainmenu.is_btn_press);
		Assert.Equal(("Quickplay", 1), (Application.loadedLevelName, Pref("is_Quickmatch")));
		// Cleared by hand because a set lock keeps other buttons from acting, as
		// PressLockHoldsUntilReset shows.
		mainmenu.is_btn_press = false;
		Run("pref is_Quickmatch 0", "pref is_match_start 0", "touch Play_quick_match");
		Assert.Equal(("Football_Match 6", 1, 1), (Application.loadedLevelName, Pref("is_Quickmatch"), Pref("is_match_start")));
	}

	[Fact]
	public void TournamentPicksItsLevel()
	{
		string shown = Run("pref is_Quickmatch 1", "click Play_tounament");
		Assert.Contains("interstitial asked", shown);
		Assert.Contains("Loading shown", shown);
		Assert.True(mainmenu.is_btn_press);
		Assert.Equal(("tounament_1", 0), (Application.loadedLevelName, Pref("is_Quickmatch")));
		mainmenu.is_btn_press = false;
		Run("pref is_tounament_team_set 1", "touch Tournament");
		Assert.Equal("tounament_2", Application.loadedLevelName);
	}

	[Fact]
	public void Navigation()
	{
		Run("wait 0.1");
		Assert.Contains("Loading shown\nloads mainmenu", Run("click Back"));
		Assert.False(mainmenu.is_btn_press);
		Run("click Setting");
		Assert.Equal("setting", Application.loadedLevelName);
		Assert.True(mainmenu.is_btn_press);
		mainmenu.is_btn_press = false;
		// The touch command runs three frames and wait 0.5 five more, with no load yet; after six
		// more frames shop_football is loaded, so the delayed load falls between those counts.
		Run("touch New_tounament", "wait 0.5");
		Assert.True(mainmenu.is_btn_press);
		Assert.Equal("setting", Application.loadedLevelName);
		Run("wait 0.6");
		Assert.Equal("shop_football", Application.loadedLevelName);
	}

	[Fact]
	public void StoreLinksAndQuit()
	{
		string shown = Run("click Rating", "click MoreGames", "click AdFree", "key Escape");
		Assert.Contains("opens https://play.google.com/store/apps/details?id=com.example.futsal.game", shown);
		Assert.Contains("opens https://play.google.com/store/apps/developer?id=Example+Game+Studio", shown);
		Assert.Contains("opens https://play.google.com/store/apps/details?id=com.example.futsalgame.pro", shown);
		Assert.Contains("quit", shown);
		Assert.False(mainmenu.is_btn_press);
	}

	[Fact]
	public void HelpShowsItsWindow()
	{
		Assert.Contains("Help shown", Run("click Helps"));
		Assert.True(mainmenu.is_btn_press);
	}

	[Fact]
	public void GroundChoicePausesMusic()
	{
		string shown = Run("click Ground_1");
		Assert.Contains("Music sound paused", shown);
		Assert.Contains("Loading shown", shown);
		Assert.Equal(("Football_Match 2", 0), (Application.loadedLevelName, Pref("levelname")));
		Run("touch Ground_2");
		Assert.Equal(("Football_Match 6", 1), (Application.loadedLevelName, Pref("levelname")));
	}

	[Fact]
	public void PressLockHoldsUntilReset()
	{
		Run("click Helps");
		Assert.DoesNotContain("loads setting", Run("click Setting"));
		// call runs one frame after sending reset and wait 0.3 three more, four frames with the
		// lock still set; two frames later it is clear.
		Run("call Helps reset", "wait 0.3");
		Assert.True(mainmenu.is_btn_press);
		Run("wait 0.2");
		Assert.False(mainmenu.is_btn_press);
	}

	[Fact]
	public void OutAnimationsOnlyForTheirButtons()
	{
		Assert.DoesNotContain("plays out_", Run("call Back btn_animtions"));
		string shown = Run("call Setting btn_animtions");
		foreach (string played in new[] { "abtn_QuickPlay plays out_quickplay", "abtn_tournament plays out_tournametn", "abtn_setting plays out_setting", "abtn_hellp plays out_help", "abtn_more plays out_more" })
		{
			Assert.Contains(played, shown);
		}
	}

	[Fact]
	public void PauseAndResume()
	{
		Assert.DoesNotContain("PauseWindow shown", Run("pref is_game_over 1", "click Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("PauseWindow shown", Run("pref is_game_over 0", "click Pause"));
		// With timeScale 0, deltaTime and coroutine time stop, but Engine.Frame still calls Update
		// every frame, so the next touch is still delivered.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("PauseWindow hidden", Run("touch Resume"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LeavingTheMatch()
	{
		Run("pref is_game_over 1", "click Pause", "click Next_half");
		Assert.Equal((1f, 0, 0), (Time.timeScale, Pref("is_game_over"), Pref("is_match_start")));
		Assert.Equal("Football_Match 6", Application.loadedLevelName);
		Run("click Next");
		Assert.Equal(("tounament_2", 1), (Application.loadedLevelName, Pref("is_match_start")));
		Assert.Contains("loads mainmenu", Run("click Mainmenu"));
		Assert.Contains("loads Football_Match 6\nstart ad asked", Run("pref is_Quickmatch 1", "click Replay"));
		Assert.Contains("loads tounament_1\nstart ad asked", Run("pref is_Quickmatch 0", "click Replay"));
	}

	[Fact]
	public void RunnerRunsToTheBall()
	{
		// wait 1 is ten frames; the runner starts at the origin facing the ball at x 5, and
		// MoveTowards then stops it exactly on the ball, never past it.
		Assert.Contains("Runner plays corriendo", Run("wait 1"));
		Transform runner = GameObject.Find("Runner").transform;
		Assert.Equal(1f, runner.position.x, 3);
		Assert.Equal(1f, runner.forward.x, 3);
		Run("wait 10");
		Assert.Equal(5f, runner.position.x);
	}

	[Fact]
	public void PlayerPlacesTheBallThenIdles()
	{
		Assert.Contains("Player plays colocar_balon\nRunner plays corriendo\nfunnywalk is playing.", Run("wait 0.1"));
		string shown = Run("wait 1");
		Assert.Contains("Player plays reposo", shown);
		Assert.DoesNotContain("playing", shown.Substring(shown.IndexOf("reposo")));
	}

	[Fact]
	public void CutsceneEndsTwoSecondsAfterTheCamera()
	{
		// 28 frames leave the camera in place; the four changes appear within the next four
		// frames.
		Run("wait 2.8");
		Assert.False(GameObject.Find("CutsceneCamera") == null);
		string shown = Run("wait 0.4");
		foreach (string done in new[] { "Gameplay shown", "ActionMode destroyed", "MainCamera shown", "CutsceneCamera destroyed" })
		{
			Assert.Contains(done, shown);
		}
	}

	[Fact]
	public void TimedDestruction()
	{
		// Timed is still there after nine frames and gone after twelve; Destroy takes children
		// along, so the surviving TimedDetachChild shows it was detached before its parent was
		// destroyed.
		Run("wait 0.9");
		Assert.NotNull(GameObject.Find("Timed"));
		Run("wait 0.3");
		Assert.Null(GameObject.Find("Timed"));
		Assert.Null(GameObject.Find("TimedChild"));
		Assert.Null(GameObject.Find("TimedDetach"));
		Assert.NotNull(GameObject.Find("TimedDetachChild"));
	}
}
