/*
 * Plays one random clip from hitSounds on the attached AudioSource, and skips the request while
 * that source is already playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class RicocherSoundScript : MonoBehaviour {
	public List<AudioClip> hitSounds;
	private AudioSource audio;

	void Awake () {

	}
	
	void Start () {
		audio = GetComponent <AudioSource>();
	}
	
	public void RicochetSound () {
		if (audio.isPlaying == false) {
			audio.PlayOneShot(hitSounds[Random.Range(0, hitSounds.Count)]);
		}
	}
	
}
