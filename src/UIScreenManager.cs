/*
 * Manages the screens below it. GoToScreen shows the screen with a given ID and can hide all the
 * others. In each frame where Escape goes down, Update runs the onEscape handler of every active
 * screen below it.
 */
using UnityEngine;

namespace Privador.UI
{
	public class UIScreenManager : MonoBehaviour
	{
		static UIScreenManager _instance;
		public static UIScreenManager Instance { get { return _instance; } }

		void Awake()
		{
			_instance = this;
		}

		public void GoToScreen(UIEnums.UIScreenID id, bool hideOthers)
		{
			// Inactive screens are included here so that a hidden target can be found and shown.
			foreach (UIScreen screen in GetComponentsInChildren<UIScreen>(true))
			{
				if (screen.screenID == id)
					screen.gameObject.SetActive(true);
				else if (hideOthers)
					screen.gameObject.SetActive(false);
			}
		}

		void Update()
		{
			if (!Input.GetKeyDown(KeyCode.Escape))
				return;
			// Only active screens are searched here, so a hidden screen's handler never runs.
			foreach (UIScreen screen in GetComponentsInChildren<UIScreen>(false))
			{
				if (screen.onEscape != null)
					screen.onEscape();
			}
		}
	}
}
