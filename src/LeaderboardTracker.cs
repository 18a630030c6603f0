/*
 * Reports a score to the given leaderboard through Social and ignores whether the report
 * succeeded.
 */
using UnityEngine;

public class LeaderboardTracker : MonoBehaviour
{
	public void TrackContestLeaderboard(string leaderboardID, int score)
	{
		Social.ReportScore(score, leaderboardID, success => { });
	}
}
