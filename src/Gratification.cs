using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Gratification : MonoBehaviour
{
	static Gratification _instance;
	public static Gratification Instance { get { return _instance; } }

	void Awake()
	{
		_instance = this;
	}

	// Counts the text from one score to another, at least 1 a frame, and ends on the last.
	public IEnumerator ScoreTicker(int from, int to, Text text, int speed)
	{
		int step = Math.Max(speed, 1);
		int score = from;
		text.text = score.ToString();
		while (score != to)
		{
			yield return null;
			score = from < to ? Math.Min(score + step, to) : Math.Max(score - step, to);
			text.text = score.ToString();
		}
	}
}
