/*
 * Holds the HUD description popups; Close hides all of them, and IsAnyPopUpActive is false for an
 * empty array.
 */
using System;
using UnityEngine;

public class HudUIDescription : MonoBehaviour
{
	public GameObject[] popUps = new GameObject[0];

	public bool IsAnyPopUpActive()
	{
		return Array.Exists(popUps, p => p.activeSelf);
	}

	public void Close()
	{
		foreach (GameObject p in popUps)
			p.SetActive(false);
	}
}
