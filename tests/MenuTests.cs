/*
 * Tests the menu and match scenes that Scenes builds, driving them only through Engine frames.
 * Each test resets the shared state, loads a scene, clicks buttons by object name or presses
 * Escape, and then checks the popup, PlayerPrefs, Social scores and the captured console log.
 * Debug.Log writes to the console, so the log also holds the analytics, ads and Social lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Privador;
using Privador.UI;
using Xunit;

// One class, so the tests run one at a time over the engine's shared statics, reset here before each.
public class MenuTests
{
	readonly StringWriter log = new StringWriter();
	readonly GameManager game = SingleTon<GameManager>.Instance;

	/// <summary>
	/// Engine.Clear only empties the object and coroutine lists, so the singletons and PlayerPrefs
	/// outlive every scene load and are reset here; Pause(false) also sets Time.timeScale back to
	/// 1.
	/// </summary>
	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		Social.scores.Clear();
		SingleTon<LeaderboardContestManager>.Instance.contestInfo = new LeaderboardContestManager.ContestInfo();
		game.IsContestMsgShown = false;
		game.screenToStart = UIEnums.UIScreenID.NONE;
		game.DisableAllPowerups();
		game.Pause(false);
		Console.SetOut(log);
	}

	static void Load(string scene)
	{
		Scenes.Open(scene);
		// The 60 frames let Start, Update and any coroutines run before a test makes its checks.
		Frames();
	}

	static void Frames()
	{
		for (int i = 0; i < 60; i++)
			Engine.Frame();
	}

	static void Click(string name)
	{
		// Find matches only objects active in the hierarchy, so clicking a hidden button throws
		// NullReferenceException.
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
		Frames();
	}

	static void Back()
	{
		// The press lasts one frame, because Engine.Frame clears it at the end of the first frame.
		Input.pressed = KeyCode.Escape;
		Frames();
	}

	/// <summary>
	/// Null while the panel is hidden, otherwise the shown message.
	/// </summary>
	static string Popup { get { return UIPopUpManager.Instance.IsAnyPopupActive ? UIPopUpManager.Instance.message.text : null; } }
	static LeaderboardContestManager.ContestInfo Contest { get { return SingleTon<LeaderboardContestManager>.Instance.contestInfo; } }

	[Fact]
	public void MenuLoadSeedsSaveDefaultsOnlyWhenMissing()
	{
		Load("MainMenu");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("1_1_0_0", PlayerPrefs.GetString("PowerUpCount"));
		foreach (string key in new[] { "ArcadePlayed", "TournamentPlayed", "ArcadeWon", "TournamentWon", "ContestArcadeWins", "ContestInfoShown", "ContestWinnerShown" })
			Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);
		// The second load must keep this saved value instead of seeding 200 again.
		PlayerPrefs.SetInt("TotalCoins", 350);
		Load("MainMenu");
		Assert.Equal(350, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void StartReportsContestWinsOnlyToAKnownLeaderboard()
	{
		PlayerPrefs.SetInt("ContestArcadeWins", 3);
		Load("MainMenu");
		// With no leaderboard ID nothing is reported; after "lb1" is set, the saved 3 wins are
		// expected under it.
		Assert.Empty(Social.scores);
		Contest.leaderboardID = "lb1";
		Load("MainMenu");
		Assert.Equal(3, Social.scores["lb1"]);
	}

	[Fact]
	public void ContestNoticeShowsOncePerSessionAndFromItsButton()
	{
		Load("MainMenu");
		Assert.Null(Popup);
		Contest.contestInfoMsg = "Win 5 games";
		// The message is set after the load, and the test expects it to appear within the next 60
		// frames without a reload.
		Frames();
		Assert.Equal("Win 5 games", Popup);
		Assert.True(SaveManager.GetBool("ContestInfoShown"));
		Click("YES");
		Load("MainMenu");
		Assert.Null(Popup);
		Contest.contestIsOn = true;
		Frames();
		Assert.Equal("Win 5 games", GameObject.Find("ContestMsgTxt").GetComponent<Text>().text);
		Click("Btn_ContestMsg");
		Assert.Equal("Win 5 games", Popup);
		Click("Btn_ContestOk");
		// Find returns null for anything inactive in the hierarchy, so these checks pass whether
		// the children or their parent get hidden.
		foreach (string name in new[] { "ContestMsgBG", "ContestMsgTxt", "Btn_ContestOk" })
			Assert.Null(GameObject.Find(name));
	}

	[Fact]
	public void WinMessageShowsOnceAndOnlyToTheWinner()
	{
		Contest.winMsg = "You won";
		Contest.winnerID = "another player";
		Load("MainMenu");
		Assert.Null(Popup);
		// In this engine the local user's id is the environment's user name.
		Contest.winnerID = Social.Active.localUser.id;
		Load("MainMenu");
		Assert.Equal("You won", Popup);
		Click("YES");
		Load("MainMenu");
		Assert.Null(Popup);
	}

	static void AssertTab(int highlighted)
	{
		// Tab index i belongs to screen ID i+1; only the highlighted tab should have the highlight
		// sprite and a label colour of 255 in each channel, compared field by field.
		for (int i = 0; i < 4; i++)
		{
			Button tab = MainMenu.Instance.menuButtons[i];
			Assert.Equal(i == highlighted ? "highlight" : "normal", tab.image.sprite.name);
			Assert.Equal(i == highlighted ? new Color(255, 255, 255) : new Color(36f / 255f, 30f / 255f, 32f / 255f), tab.GetComponentInChildren<Text>().color);
		}
	}

	[Fact]
	public void TabsOpenTheirScreenAloneAndHighlight()
	{
		Load("MainMenu");
		AssertTab(0);
		MainMenu.Instance.buttonClicked(UIEnums.UIScreenID.Credits);
		AssertTab(3);
		foreach (UIEnums.UIScreenID id in new[] { UIEnums.UIScreenID.Tournament, UIEnums.UIScreenID.Store, UIEnums.UIScreenID.Credits })
		{
			Click("Btn_" + id);
			// For example, Tournament is 2, so tab 1 must be highlighted.
			AssertTab((int)id - 1);
			// Passing false lists only active screens, so exactly one screen may be open.
			Assert.Equal(id, Assert.Single(UIScreenManager.Instance.GetComponentsInChildren<UIScreen>(false)).screenID);
		}
		game.screenToStart = UIEnums.UIScreenID.Store;
		Load("MainMenu");
		AssertTab(2);
		// The menu is expected to use up screenToStart and set it back to NONE.
		Assert.Equal(UIEnums.UIScreenID.NONE, game.screenToStart);
	}

	[Fact]
	public void AchievementsAndLeaderboardsSignInFirst()
	{
		Load("MainMenu");
		// Signing out first shows that each button signs the player in again before opening its
		// view.
		PrivadorPlugin.PrivadorGPGS.GetInstance().SignOut();
		Click("Btn_Achievements");
		Assert.True(Social.Active.localUser.authenticated);
		PrivadorPlugin.PrivadorGPGS.GetInstance().SignOut();
		Click("Btn_Leaderboard");
		Assert.True(Social.Active.localUser.authenticated);
		Assert.Contains("achievements shown", log.ToString());
		Assert.Contains("leaderboards shown", log.ToString());
	}

	[Fact]
	public void SignInButtonSignsOutAndInAgain()
	{
		Load("MainMenu");
		Assert.Equal("Sign Out", MainMenu.Instance.googleText.text);
		Click("GoogleSignIn");
		Assert.Equal("Sign In", MainMenu.Instance.googleText.text);
		Click("GoogleSignIn");
		Assert.Equal("Sign Out", MainMenu.Instance.googleText.text);
	}

	[Fact]
	public void BackClosesCreditsElseAsksToQuit()
	{
		Load("MainMenu");
		Click("Btn_Credits");
		// The first Back only closes the credits; with no screen left to close, the second Back
		// asks to quit.
		Back();
		Assert.False(CreditsScreen.Instance.IsCreditsActive);
		Assert.Null(Popup);
		Back();
		Assert.Equal("Would you like to quit the game?", Popup);
		Click("NO");
		Assert.Null(Popup);
		Assert.DoesNotContain("Application.Quit", log.ToString());
		Back();
		Click("YES");
		// The exit interstitial must be logged directly before the quit line.
		Assert.Contains("Ads: exit interstitial" + Environment.NewLine + "Application.Quit", log.ToString());
	}

	[Fact]
	public void CoinsTickFromTheSavedCoinsToTheirTarget()
	{
		Load("MainMenu");
		Text coins = MainMenu.Instance.scoreTexts[0];
		MainMenu.Instance.SetCoinsText(500);
		// StartCoroutine runs the ticker's first step at once, so the text shows the saved 200
		// before any frame.
		Assert.Equal("200", coins.text);
		Engine.Frame();
		// After one frame the test expects a step of 9; the 291 still left then take 33 more
		// frames, well inside the next 60.
		Assert.Equal("209", coins.text);
		Frames();
		Assert.Equal("500", coins.text);
		MainMenu.Instance.SetCoinsText(210);
		Frames();
		Assert.Equal("210", coins.text);
	}

	[Fact]
	public void MenuStartLogsShowsBannerAndSetsTheMenuState()
	{
		// A power-up switched on before the load must be off once the menu starts.
		game.powerUps[2] = true;
		Load("MainMenu");
		Assert.Contains("Analytics: Current Screen Visited : Main Menu", log.ToString());
		Assert.Contains("Ads: banner", log.ToString());
		Assert.Equal(GameManager.GameState.Menu, game.gameState);
		Assert.DoesNotContain(true, game.powerUps);
	}

	static void AssertResumed()
	{
		Assert.NotNull(GameObject.Find("HUD"));
		Assert.Null(GameObject.Find("Pause"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseHoldsUntilResumeOrBack()
	{
		Load("Arcade");
		game.Pause(false);
		Frames();
		// The match scene opens on the pause screen, so time is expected to stop again after
		// Pause(false).
		Assert.Equal(0f, Time.timeScale);
		GameObject description = SingleTon<HudUIDescription>.Instance.popUps[0];
		description.SetActive(true);
		// With a description open, Back closes only the description and the pause screen stays.
		Back();
		Assert.False(description.activeSelf);
		Assert.NotNull(GameObject.Find("Pause"));
		Click("MAIN MENU");
		// While the leave confirmation is showing, Back must leave both the popup and the pause
		// screen open.
		Back();
		Assert.NotNull(GameObject.Find("Pause"));
		Assert.NotNull(Popup);
		Click("NO");
		Back();
		// After NO, Back resumes the match: the HUD shows, the pause screen hides and time runs.
		AssertResumed();
		Load("Arcade");
		Click("RESUME");
		AssertResumed();
	}

	[Fact]
	public void RestartReloadsTheMatchOutsideTournaments()
	{
		Load("Tournament");
		// A tournament's pause screen has no active RESTART.
		Assert.Null(GameObject.Find("RESTART"));
		Load("Arcade");
		GameObject pause = GameObject.Find("Pause");
		game.powerUps[0] = true;
		// This is invoked without Click's 60 frames, so the checks see the reloaded scene before
		// any frame can stop time again.
		GameObject.Find("RESTART").GetComponent<Button>().onClick.Invoke();
		// A different Pause object shows that the scene was rebuilt.
		Assert.NotSame(pause, GameObject.Find("Pause"));
		Assert.Equal("Arcade", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain(true, game.powerUps);
	}

	[Fact]
	public void MainMenuFromPauseAsksThenLeaves()
	{
		Load("Tournament");
		Click("MAIN MENU");
		Assert.Equal("ARE YOU SURE YOU WANT TO LEAVE TOURNAMENT?", Popup);
		Click("NO");
		Assert.Null(Popup);
		// Declining keeps the match paused.
		Assert.Equal(GameManager.GameState.Paused, game.gameState);
		Load("Arcade");
		Click("MAIN MENU");
		Assert.Equal("ARE YOU SURE YOU WANT TO QUIT?", Popup);
		Click("YES");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Leaving a match for the menu is expected to show an interstitial.
		Assert.Contains("Ads: interstitial", log.ToString());
	}
}
