using UnityEngine;

// Holds what the game's contest server last answered.
public class LeaderboardContestManager : MonoBehaviour
{
	public class ContestInfo
	{
		public string leaderboardID, contestInfoMsg, winMsg, winnerID;
		public bool contestIsOn;
	}

	public ContestInfo contestInfo = new ContestInfo();
}
