/*
 * Holds the current quest text; quest data counts as available only when that text is neither null
 * nor empty.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour
{
	public string currentQuestDescription;

	public bool IsQuestDataAvailable { get { return !string.IsNullOrEmpty(currentQuestDescription); } }

	public string GetCurrentQuestDescription()
	{
		return currentQuestDescription;
	}
}
