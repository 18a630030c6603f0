/*
 * Holds the button click clip that UIScreen.OnClick plays.
 */
using UnityEngine;

public class LevelAudioHolder : MonoBehaviour
{
	public AudioClip buttonClick;
}
