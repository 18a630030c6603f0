/*
 * Runs one shared yes/no popup. ShowPopup stores the message and both actions and then shows the
 * panel. The inherited button hook then closes the panel and runs the action that matches the
 * pressed button's name.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Privador.UI
{
	public class UIPopUpManager : UIScreen
	{
		static UIPopUpManager _instance;
		public static UIPopUpManager Instance { get { return _instance; } }

		public GameObject popup;
		public Text message;
		public GameObject noButton;
		UnityAction yesAction, noAction;

		public bool IsAnyPopupActive { get { return popup.activeSelf; } }

		public override void Awake()
		{
			base.Awake();
			_instance = this;
		}

		public void ShowPopup(string msg, UnityAction yes)
		{
			// The three-argument form always turns NO on, so the NO button can only be hidden
			// after that call.
			ShowPopup(msg, yes, null);
			noButton.SetActive(false);
		}

		public void ShowPopup(string msg, UnityAction yes, UnityAction no)
		{
			message.text = msg;
			yesAction = yes;
			noAction = no;
			noButton.SetActive(true);
			popup.SetActive(true);
		}

		// The popup's buttons are YES and NO; either closes it before its action runs.
		public override void OnClick(Button button)
		{
			base.OnClick(button);
			// Any button not named YES, NO included, picks the no action; a null action just
			// closes the popup.
			UnityAction action = button.name == "YES" ? yesAction : noAction;
			// The panel is hidden before the action runs, so an action that opens a new popup
			// leaves it showing.
			popup.SetActive(false);
			if (action != null)
				action();
		}
	}
}
