/*
 * Returns a random clip from one of two assigned clip lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayRandomSound : MonoBehaviour {
	
	public List<AudioClip> ListWaveSounds;
	
	public List<AudioClip> ListStandSounds;
	
	public AudioClip GetRandomWaveSound () {
		// The integer maximum is exclusive: Count 3 gives index 0 to 2.
		int index = Random.Range(0, ListWaveSounds.Count);
		return ListWaveSounds[index];
	}
	
	public AudioClip GetStandSound()
	{
		int index = Random.Range(0, ListStandSounds.Count);
		return ListStandSounds[index];
	}
}
