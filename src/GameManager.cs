/*
 * Holds match-wide state shared through SingleTon: the game state, the game type, a screen to open
 * on the next menu load and the power-up switches. Pause ties the state to the time scale, with 0
 * when paused and 1 when playing. LoadLevel resets the time scale to 1 before loading, so frozen
 * time is not carried into the next scene.
 */
using System;
using UnityEngine;
using Privador;
using Privador.UI;

public class GameManager : MonoBehaviour
{
	public enum GameState { Menu, Playing, Paused }

	public GameState gameState;
	public GameConsts.Enums.GameType gameType;
	public UIEnums.UIScreenID screenToStart = UIEnums.UIScreenID.NONE;
	// The four power-ups of the saved "PowerUpCount", in its order, that are switched on in the match.
	public bool[] powerUps = new bool[4];

	bool _isContestMsgShown;

	public bool IsContestMsgShown { get { return _isContestMsgShown; } set { _isContestMsgShown = value; } }

	public void SetGameState(GameState state)
	{
		gameState = state;
	}

	public void Pause(bool pause)
	{
		SetGameState(pause ? GameState.Paused : GameState.Playing);
		Time.timeScale = pause ? 0f : 1f;
	}

	public void DisableAllPowerups()
	{
		// Sets every switch back to false; the array keeps its length of 4.
		Array.Clear(powerUps, 0, powerUps.Length);
	}

	public int GetAvailableCoins()
	{
		// A missing key reads as 0 coins.
		return SaveManager.GetInt("TotalCoins");
	}

	public void LoadLevel(GameConsts.Enums.Scenes scene)
	{
		Time.timeScale = 1f;
		Application.LoadLevel(scene.ToString());
	}

	public void RestartLevel()
	{
		Pause(false);
		// Reloads the current scene under the name that Application.LoadLevel recorded last.
		Application.LoadLevel(Application.loadedLevelName);
	}
}
