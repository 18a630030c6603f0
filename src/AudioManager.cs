/*
 * Plays a clip through an AudioSource on the given transform, adding that source on first use;
 * stopping acts only while the source still holds the same clip.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public void Play(AudioClip clip, Transform at)
	{
		AudioSource source = at.GetComponent<AudioSource>();
		if (source == null)
			source = at.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
	}

	public void StopAudioClip(AudioClip clip, Transform at)
	{
		AudioSource source = at.GetComponent<AudioSource>();
		if (source != null && source.clip == clip)
			source.Stop();
	}
}
