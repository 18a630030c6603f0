/*
 * Drives the main menu screen: it seeds default save values, routes every child button click to
 * one name-based dispatcher, and keeps the highlighted menu tab in sync with the screen being
 * shown. Awake runs first and records the singleton, the contest manager and the click listeners.
 * Start then needs menuButtons to be assigned, because it caches their Text and Shadow components,
 * which buttonClicked later reads by index. Contest popups, leaderboard tracking and the winner
 * message run as coroutines that poll LeaderboardContestManager data until it arrives. Update
 * handles the back key, the sign-in label and the late appearance of the contest button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using PrivadorPlugin;
using Privador.UI;
using Privador;

public class MainMenu : MonoBehaviour {
	public GameObject dailyQuest;
	/// <summary>
	/// Slide positions for the daily quest panel, set in OnEnable and used by DisplayQuest.
	/// </summary>
	Vector3 fromPos;
	Vector3 toPos;
	public Image ShiftImage;
	public Button[] menuButtons;
	

	public Button m_ContestInfoBtn;
	private bool shiftOn = true;

	public Sprite highlightSprite, normalSprite;
	/// <summary>
	/// Filled in Start from the menuButtons entries, so index i matches menuButtons[i].
	/// </summary>
	Text[] buttonText = new Text[4];

	public Text googleText;
	Shadow[] buttonTextShadow = new Shadow[4];
	public List<Text> scoreTexts = new List<Text>();
	int contestArcadeWins;

	LeaderboardContestManager contestMgr;
	UIEnums.UIScreenID screenName;
	Text displayText;
	float time2;
	/// <summary>
	/// Set in Awake, so the last MainMenu to wake is the one Instance returns.
	/// </summary>
	static MainMenu _instance = null;
	public static MainMenu Instance { get { return _instance; } }

	int _arcadePlayer1Index;

	public int ArcadePlayer1Index { get{ return _arcadePlayer1Index; } set{ _arcadePlayer1Index = value; } }

	int _arcadePlayer2Index=1;

	public int ArcadePlayer2Index { get{ return _arcadePlayer2Index; } set{ _arcadePlayer2Index = value; } }


	void OnEnable()
	{
		isDisplayed=false;
		// fromPos keeps the panel's current position and toPos keeps the same y with x set to 30;
		// for example (-300, 50) gives a target of (30, 50).
		fromPos = dailyQuest.transform.GetComponent<RectTransform>().anchoredPosition;
		toPos = dailyQuest.transform.GetComponent<RectTransform>().anchoredPosition;
		toPos.x = 30;
	}
	void Awake()
	{
		contestMgr = SingleTon<LeaderboardContestManager>.Instance;	
		
		_instance = this;

		_arcadePlayer1Index =0;

		_arcadePlayer2Index=1;


		// Passing true also collects buttons on inactive children, so buttons enabled later still
		// reach OnClick.
		Button[] allButtons = GetComponentsInChildren<Button>(true);
		foreach (Button b in allButtons)
		{
			// Each listener passes its own button, and OnClick dispatches on the button's
			// GameObject name.
			b.onClick.AddListener(()=>OnClick(b));
		}

		// Every default below is written only when its key is missing, so values already in a save
		// are never overwritten.
		if(! SaveManager.HasKey("ContestInfoShown"))
		{
			SaveManager.SetBool("ContestInfoShown", false);
		}

		if(! SaveManager.HasKey("ContestWinnerShown"))
		{
			SaveManager.SetBool("ContestWinnerShown", false);
		}

		if(!SaveManager.HasKey("PowerUpCount"))
        {
			SaveManager.SetString("PowerUpCount","1_1_0_0");
		}
		if(!SaveManager.HasKey("TotalCoins"))
		{
			SaveManager.SetInt("TotalCoins",200);
		}
		if (!SaveManager.HasKey("ArcadePlayed"))
		{
			SaveManager.SetInt ("ArcadePlayed", 0);
		}
		if (!SaveManager.HasKey("TournamentPlayed"))
		{
			SaveManager.SetInt ("TournamentPlayed", 0);
		}
		if (!SaveManager.HasKey("ArcadeWon"))
		{
			SaveManager.SetInt ("ArcadeWon", 0);
		}
		if (!SaveManager.HasKey("TournamentWon"))
		{
			SaveManager.SetInt ("TournamentWon", 0);
		} 
		if (!SaveManager.HasKey("ContestArcadeWins"))
		{
			SaveManager.SetInt("ContestArcadeWins", 0);
		}
	}

	IEnumerator TrackLeaderboard() 
	{
		// The win count is read when the coroutine starts, so it reflects the saved value at menu
		// start.
		contestArcadeWins = SaveManager.GetInt("ContestArcadeWins");

		if(contestMgr)
		{
			// When no leaderboard ID is present yet, the coroutine waits one frame and then ends
			// without tracking anything.
			if (string.IsNullOrEmpty (contestMgr.contestInfo.leaderboardID))
			{
				yield return null;
			}
			else
			{
				SingleTon<LeaderboardTracker>.Instance.TrackContestLeaderboard (contestMgr.contestInfo.leaderboardID, contestArcadeWins);
			}
		}
	}

	IEnumerator ShowContestInfo() 
	{
		if(contestMgr)
		{
			// Polls once per frame until the contest message is non-empty, so the popup shows as
			// soon as the data arrives.
			while (string.IsNullOrEmpty (contestMgr.contestInfo.contestInfoMsg))
			{
				yield return null;
			}

			UIPopUpManager.Instance.ShowPopup(contestMgr.contestInfo.contestInfoMsg, LeaderboardInfoClose);
			SaveManager.SetBool("ContestInfoShown", true);
		}
	}

	IEnumerator ShowWinnerMsg()
	{
		// The winner check runs only once, when the coroutine starts. The saved ContestWinnerShown
		// flag limits the message to one showing per save.
		if(contestMgr && PrivadorGPGS.GetInstance().GetUserId() == contestMgr.contestInfo.winnerID && !SaveManager.GetBool("ContestWinnerShown"))
		{
			while (string.IsNullOrEmpty (contestMgr.contestInfo.winMsg))
			{
				yield return null;
			}

			UIPopUpManager.Instance.ShowPopup(contestMgr.contestInfo.winMsg, null);
			SaveManager.SetBool("ContestWinnerShown", true);
		}
	}
	
	void Start () 
	{
		StartCoroutine(TrackLeaderboard());

		// The GameManager flag outlives this screen, so the contest info popup opens automatically
		// only the first time the menu starts in a session.
		if(!SingleTon<GameManager>.Instance.IsContestMsgShown)
		{
			StartCoroutine(ShowContestInfo());
			SingleTon<GameManager>.Instance.IsContestMsgShown = true;
		}

		toPos = Vector3.Lerp(fromPos, toPos, 1);
		
		PrivadorAnalytics.GetInstance().LogEvent("Current Screen Visited : " + "Main Menu");
		
		PrivadorAds.GetInstance().ShowBanner ();
		PrivadorGPGS.GetInstance ().Activate ();

		for(int i = 0; i < menuButtons.Length; i++)
		{
			buttonText[i] = menuButtons[i].transform.FindChild("Text").GetComponent<Text>();
			buttonTextShadow[i] = menuButtons[i].transform.FindChild("Text").GetComponent<Shadow>();
		}
		// A pending screenToStart highlights tab 2, which is the Store slot in buttonClicked, and
		// is then reset to NONE so it only applies once.
		if(SingleTon<GameManager>.Instance.screenToStart != UIEnums.UIScreenID.NONE)
		{
			menuButtons[2].GetComponent<Image>().sprite = highlightSprite;
			buttonText[2].color = new Color(255,255,255);
			buttonTextShadow[2].effectColor = new Color(255,255,255, 0.501f);
			SingleTon<GameManager>.Instance.screenToStart = UIEnums.UIScreenID.NONE;
		}
		else
		{
			menuButtons[0].GetComponent<Image>().sprite = highlightSprite;
			buttonText[0].color = new Color(255,255,255);
			buttonTextShadow[0].effectColor = new Color(255,255,255, 0.501f);
		}

		SingleTon<GameManager>.Instance.SetGameState(GameManager.GameState.Menu);
		SingleTon<GameManager>.Instance.DisableAllPowerups();

		StartCoroutine(ShowWinnerMsg());

	}

	private void LeaderboardInfoClose()
	{

	}

	bool isDisplayed;
	void Update () 
	{
		if(SingleTon<QuestManager>.Instance.IsQuestDataAvailable && !isDisplayed)
		{
			isDisplayed = true;
		}

		// The back key closes the credits screen when it is open; otherwise it asks for
		// confirmation before quitting.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(CreditsScreen.Instance.IsCreditsActive)
			{
				CreditsScreen.Instance.EnableScreen(false);
			}
			else
			{
				UIPopUpManager.Instance.ShowPopup("Would you like to quit the game?", QuitYesEvent, null);
			}
		}

		// Refreshed every frame, and OnClick decides between signing in and signing out by
		// comparing this label.
		SetGPGSButtnText ();

		// The activeSelf check limits this block to the frame the contest turns on, so the message
		// text is not reassigned every frame.
		if(contestMgr.contestInfo.contestIsOn && !m_ContestInfoBtn.gameObject.activeSelf)
		{
			Debug.Log("isContestOn in update == " + contestMgr.contestInfo.contestIsOn);
			m_ContestInfoBtn.gameObject.SetActive(true);
			GameObject msgObj = GlobalHelper.FindChildGameObject(m_ContestInfoBtn.transform, "ContestMsgTxt", true);
			msgObj.GetComponent<Text>().text = contestMgr.contestInfo.contestInfoMsg;
		}
	}

	void QuitYesEvent()
	{
		if(PrivadorAds.GetInstance())
		{
			PrivadorAds.GetInstance().ShowInterstitialAtExit();
		}
		Application.Quit();
	}
	
	IEnumerator DisplayQuest(float duration)
	{
		Debug.Log("Display Quest Called");
		// Slides in, holds for duration seconds, then slides back to the position recorded in
		// OnEnable.
		yield return StartCoroutine(LerpTo(0.5f, toPos));
		yield return new WaitForSeconds(duration);
		yield return StartCoroutine(LerpTo(0.5f, fromPos));
	}
	
	IEnumerator LerpTo (float duration, Vector3 toPos)
	{
		// The toPos parameter hides the field of the same name; the start point is wherever the
		// panel currently sits.
		Vector3 fromPos = dailyQuest.transform.GetComponent<RectTransform>().anchoredPosition;

		displayText.text = SingleTon<QuestManager>.Instance.GetCurrentQuestDescription();
		
		float t = 0.0f;
		// With duration 0.5, rate is 2, so at 60 fps t rises about 0.033 per frame and reaches 1
		// after roughly 30 frames.
		float rate = 1.0f/duration;
		while (t < 1.0f) 
		{
			t += Time.deltaTime * rate;
			dailyQuest.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.Lerp(fromPos, toPos, t);
			yield return null;
		}
		
		// Snaps to the exact target, since t usually passes 1 on the last step.
		dailyQuest.transform.GetComponent<RectTransform>().anchoredPosition = toPos;
	}
	
	public void SetCoinsText(int scoreToShow)
	{
		foreach(Text t  in scoreTexts)
		{
			int scr = SingleTon<GameManager>.Instance.GetAvailableCoins();
			// Each text ticks from the current coin count to scoreToShow. The last argument is 3%
			// of the gap, truncated: going from 200 to 500 gives (int)9.
			StartCoroutine(Gratification.Instance.ScoreTicker (scr, scoreToShow, t, (int) Mathf.Abs ((scoreToShow - scr) * 0.03f)));
		}
	}

	public void OnClick(Button button)
	{
		SingleTon<AudioManager>.Instance.Play(SingleTon<LevelAudioHolder>.Instance.buttonClick,button.gameObject.transform);
		// Matching is by GameObject name, so renaming a button in the scene silently drops it from
		// this switch.
		switch(button.name)
		{
			case "Btn_Arcade":
				UIScreenManager.Instance.GoToScreen(UIEnums.UIScreenID.Arcade, true);
				HighLightButton(button);
				break;

			case "Btn_Tournament":
				UIScreenManager.Instance.GoToScreen(UIEnums.UIScreenID.Tournament, true);
				HighLightButton(button);
				break;

			case "Btn_Achievements":
				StartCoroutine(PrivadorGPGS.GetInstance().ShowAchievements());
				break;
			
			case "Btn_Store":
				UIScreenManager.Instance.GoToScreen(UIEnums.UIScreenID.Store, true);
				HighLightButton(button);
				break;

			case "Btn_Leaderboard":
				StartCoroutine(PrivadorGPGS.GetInstance().ShowLeaderBoards());
				break;
			
			case "Btn_ContestMsg":
				StartCoroutine(ShowContestInfo());
				break;
			
			case "Btn_ContestOk":
				// Hides the message background, the message text and this OK button, all found
				// under the button's parent.
				Transform parent = button.transform.parent;
				GameObject msgbgObj = GlobalHelper.FindChildGameObject(parent.transform, "ContestMsgBG", true);
				msgbgObj.SetActive(false);
				GameObject msgObj = GlobalHelper.FindChildGameObject(parent.transform, "ContestMsgTxt", true);
				msgObj.SetActive(false);
				GameObject okObj = GlobalHelper.FindChildGameObject(parent.transform, "Btn_ContestOk", true);
				okObj.SetActive(false);
				break;
			
			case "Btn_Credits":
				UIScreenManager.Instance.GoToScreen(UIEnums.UIScreenID.Credits, true);
				HighLightButton(button);
				break;

			// These names are matched but take no action.
			case "LeaderBoards":
				break;

			case "Facebook":
				break;

			case "Twitter":
				break;

			case "GoogleSignIn":
				PrivadorGPGS.GetInstance().actionToPerform = PrivadorGPGS.ActionToPerform.None;
				Debug.Log("worked");
				// Acts on the label that SetGPGSButtnText sets from the authentication state, so
				// no other label text triggers anything.
				if(googleText.text == "Sign In")
				{
					PrivadorGPGS.GetInstance().Activate();
				}
				else if(googleText.text == "Sign Out")
				{
					PrivadorGPGS.GetInstance().SignOut();
				}
				break;
		}
	}
	public void SetGPGSButtnText()
	{

		googleText.text = Social.Active.localUser.authenticated ? "Sign Out" : "Sign In";
	}

	/// <summary>
	/// Resets every tab to the normal look, then highlights the slot for the screen: Arcade 0,
	/// Tournament 1, Store 2, Credits 3. It relies on the arrays Start fills.
	/// </summary>
	public void buttonClicked(UIEnums.UIScreenID screenName)
	{
		for (int i = 0; i < menuButtons.Length; i++)
		{
			menuButtons[i].GetComponent<Image>().sprite = normalSprite;
			buttonText[i].color = new Color(36f/255f,30f/255f,32f/255f);
			buttonTextShadow[i].effectColor = new Color(36/255f,30/255f,32/255f, 0.5019608f);
		}
		
		if(screenName == UIEnums.UIScreenID.Arcade)
		{
			menuButtons[0].GetComponent<Image>().sprite = highlightSprite;
			buttonText[0].color = new Color(255,255,255);
			buttonTextShadow[0].effectColor = new Color(255,255,255, 0.501f);
		}
		if(screenName == UIEnums.UIScreenID.Tournament) 
		{
			menuButtons[1].GetComponent<Image>().sprite = highlightSprite;
			buttonText[1].color = new Color(255,255,255);
			buttonTextShadow[1].effectColor = new Color(255,255,255, 0.501f);
		}
		if(screenName == UIEnums.UIScreenID.Store) 
		{
			menuButtons[2].GetComponent<Image>().sprite = highlightSprite;
			buttonText[2].color = new Color(255,255,255);
			buttonTextShadow[2].effectColor = new Color(255,255,255, 0.501f);
		}
		if(screenName == UIEnums.UIScreenID.Credits) 
		{
			menuButtons[3].GetComponent<Image>().sprite = highlightSprite;
			buttonText[3].color = new Color(255,255,255);
			buttonTextShadow[3].effectColor = new Color(255,255,255, 0.501f);
		}
	}
	
	/// <summary>
	/// Highlights only the menuButtons entry that is the clicked button; buttons outside the array
	/// leave every tab unhighlighted.
	/// </summary>
	private void HighLightButton(Button b)
	{
		for(int i = 0; i < menuButtons.Length; i++)
		{
			HighLight(menuButtons[i], (menuButtons[i] == b));
		}
	}
	
	private void HighLight(Button b, bool val)
	{
		b.image.sprite = ((val)? highlightSprite: normalSprite);
		b.GetComponentInChildren<Text>().color = ((val)? new Color(255,255,255) : new Color(36f/255f,30f/255f,32f/255f));
		b.GetComponentInChildren<Shadow>().effectColor = ((val)? new Color(255,255,255, 0.501f) : new Color(36/255f,30/255f,32/255f, 0.5019608f));
		// Stops the click sound that OnClick started on this button's transform.
		SingleTon<AudioManager>.Instance.StopAudioClip(SingleTon<LevelAudioHolder>.Instance.buttonClick,b.gameObject.transform);
	}

	void OnSelectYes()
	{
		Debug.Log("YES Selected");
	}

	
	void OnSelectNo()
	{
		Debug.Log("NO selected");
	}

	 void OnSelectCancel()
	{
		Debug.Log("Cancel Selected");
	}
}
