/*
 * A UIScreen that stores its latest Awake instance statically; showing and hiding it toggles its
 * own GameObject, which IsCreditsActive reads back.
 */
namespace Privador.UI
{
	public class CreditsScreen : UIScreen
	{
		static CreditsScreen _instance;
		public static CreditsScreen Instance { get { return _instance; } }

		public bool IsCreditsActive { get { return gameObject.activeSelf; } }

		public override void Awake()
		{
			base.Awake();
			_instance = this;
		}

		public void EnableScreen(bool enable)
		{
			gameObject.SetActive(enable);
		}
	}
}
