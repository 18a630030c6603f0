/// <summary>
/// Nests the game type and scene enums; LoadLevel turns a scene value into its name with ToString.
/// </summary>
public class GameConsts
{
	public class Enums
	{
		public enum GameType { Arcade, Tournament }
		public enum Scenes { MainMenu }
	}
}
