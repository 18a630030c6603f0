using System;
using UnityEngine;
using UnityEngine.UI;
using Privador;
using Privador.UI;

// Builds the scenes as the engine would load them: objects named as the scripts look them up, and
// each script added once its children exist.
public static class Scenes
{
	static readonly Sprite highlight = new Sprite { name = "highlight" }, normal = new Sprite { name = "normal" };

	// MainMenu, or the game scene of an Arcade or Tournament match, which starts it.
	public static void Open(string name)
	{
		Application.sceneLoader = Build;
		SingleTon<LevelAudioHolder>.Instance.buttonClick = new AudioClip { name = "click" };
		if (name != "MainMenu")
			SingleTon<GameManager>.Instance.gameType = Enum.Parse<GameConsts.Enums.GameType>(name);
		Application.LoadLevel(name);
	}

	static void Build(string name)
	{
		Engine.Clear();
		if (name == "MainMenu")
			BuildMenu();
		else
			BuildMatch();
		GameObject popupRoot = Add("PopUp", null);
		GameObject panel = Add("Panel", popupRoot.transform);
		panel.SetActive(false);
		Text message = Add("Message", panel.transform).AddComponent<Text>();
		AddButton("YES", panel.transform);
		Button no = AddButton("NO", panel.transform);
		UIPopUpManager popups = popupRoot.AddComponent<UIPopUpManager>();
		popups.popup = panel;
		popups.message = message;
		popups.noButton = no.gameObject;
	}

	static void BuildMenu()
	{
		// Hidden until its fields are set, as a scene load sets them before OnEnable.
		GameObject menu = Add("Menu", null);
		menu.SetActive(false);
		Button[] tabs = new Button[4];
		for (int i = 0; i < 4; i++)
		{
			tabs[i] = AddButton("Btn_" + (UIEnums.UIScreenID)(i + 1), menu.transform);
			tabs[i].image.sprite = normal;
			tabs[i].GetComponentInChildren<Text>().color = new Color(36f / 255f, 30f / 255f, 32f / 255f);
		}
		AddButton("Btn_Achievements", menu.transform);
		AddButton("Btn_Leaderboard", menu.transform);
		Button signIn = AddButton("GoogleSignIn", menu.transform);
		Button contest = AddButton("Btn_ContestMsg", menu.transform);
		contest.gameObject.SetActive(false);
		Add("ContestMsgBG", contest.transform).AddComponent<Image>();
		Add("ContestMsgTxt", contest.transform).AddComponent<Text>();
		AddButton("Btn_ContestOk", contest.transform);
		GameObject quest = Add("DailyQuest", menu.transform);
		Text coins = Add("Coins", menu.transform).AddComponent<Text>();

		GameObject screens = Add("Screens", null);
		for (int i = 1; i <= 3; i++)
			AddScreen<UIScreen>(screens, (UIEnums.UIScreenID)i).gameObject.SetActive(i == 1);
		AddScreen<CreditsScreen>(screens, UIEnums.UIScreenID.Credits).gameObject.SetActive(false);
		screens.AddComponent<UIScreenManager>();
		Add("Gratification", null).AddComponent<Gratification>();

		MainMenu main = menu.AddComponent<MainMenu>();
		main.menuButtons = tabs;
		main.m_ContestInfoBtn = contest;
		main.dailyQuest = quest;
		main.highlightSprite = highlight;
		main.normalSprite = normal;
		main.googleText = signIn.GetComponentInChildren<Text>();
		main.scoreTexts.Add(coins);
		menu.SetActive(true);
	}

	// Opened on the pause screen: the HUD's pause button is not part of this code.
	static void BuildMatch()
	{
		GameObject screens = Add("Screens", null);
		AddScreen<UIScreen>(screens, UIEnums.UIScreenID.HUD).gameObject.SetActive(false);
		GameObject pause = Add("Pause", screens.transform);
		AddButton("RESUME", pause.transform);
		AddButton("RESTART", pause.transform);
		AddButton("MAIN MENU", pause.transform);
		pause.AddComponent<PauseMenu>();
		screens.AddComponent<UIScreenManager>();
		GameObject description = Add("Description", Add("HudDescription", null).transform);
		description.SetActive(false);
		SingleTon<HudUIDescription>.Instance.popUps = new[] { description };
	}

	static GameObject Add(string name, Transform parent)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		return o;
	}

	static T AddScreen<T>(GameObject screens, UIEnums.UIScreenID id) where T : UIScreen, new()
	{
		T screen = Add(id.ToString(), screens.transform).AddComponent<T>();
		screen.screenID = id;
		return screen;
	}

	// A button with an image and a child "Text" holding its label and the label's shadow.
	static Button AddButton(string name, Transform parent)
	{
		GameObject o = Add(name, parent);
		o.AddComponent<Image>();
		GameObject label = Add("Text", o.transform);
		label.AddComponent<Text>().text = name;
		label.AddComponent<Shadow>();
		return o.AddComponent<Button>();
	}
}
