/*
 * Screen IDs; the menu tabs use the values 1 to 4, Arcade through Credits, and NONE means no
 * screen.
 */
namespace Privador.UI
{
	public class UIEnums
	{
		public enum UIScreenID { NONE, Arcade, Tournament, Store, Credits, HUD }
	}
}
