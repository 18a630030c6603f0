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
		Frames();
	}

	static void Frames()
	{
		for (int i = 0; i < 60; i++)
			Engine.Frame();
	}

	[Fact]
	public void MenuLoadSeedsSaveDefaultsOnlyWhenMissing()
	{
		Load("MainMenu");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("1_1_0_0", PlayerPrefs.GetString("PowerUpCount"));
		foreach (string key in new[] { "ArcadePlayed", "TournamentPlayed", "ArcadeWon", "TournamentWon", "ContestArcadeWins", "ContestInfoShown", "ContestWinnerShown" })
			Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);
		PlayerPrefs.SetInt("TotalCoins", 350);
		Load("MainMenu");
		Assert.Equal(350, PlayerPrefs.GetInt("TotalCoins"));
	}
}
