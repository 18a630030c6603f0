/*
 * Base class for screens. Awake hooks every Button below the screen, inactive ones included, to
 * OnClick, which plays the click sound on the pressed button. Subclasses extend OnClick and may
 * set onEscape.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Privador.UI
{
	public class UIScreen : MonoBehaviour
	{
		public UIEnums.UIScreenID screenID;
		public UnityAction onEscape;

		public virtual void Awake()
		{
			// Only buttons that exist at Awake get the hook; buttons added later do not.
			foreach (Button b in GetComponentsInChildren<Button>(true))
				b.onClick.AddListener(() => OnClick(b));
		}

		public virtual void OnClick(Button button)
		{
			SingleTon<AudioManager>.Instance.Play(SingleTon<LevelAudioHolder>.Instance.buttonClick, button.transform);
		}
	}
}
