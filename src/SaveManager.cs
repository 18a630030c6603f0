/*
 * Wraps PlayerPrefs for the game's save keys. Booleans are stored as ints, 1 for true and 0 for
 * false.
 */
using UnityEngine;

namespace Privador
{
	public static class SaveManager
	{
		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public static bool GetBool(string key)
		{
			// Any stored value other than 1 gives false, and so does a missing key, which reads as
			// 0.
			return PlayerPrefs.GetInt(key) == 1;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}
	}
}
