using UnityEngine;
using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour {
	public static SoundPlayer Instance;
	private List<AudioSource> sources = new List<AudioSource>();
	private float volume = 1.0f;
	/// <summary>
	/// Kept so sources added later start with the current volume and mute.
	/// </summary>
	private bool muted;

	void Awake () {
		Instance = this;
	}

	public float Volume {
		get { return volume; }
		set {
			volume = value;
			foreach (AudioSource source in sources) source.volume = value;
		}
	}

	public void MuteSounds (bool mute) {
		muted = mute;
		foreach (AudioSource source in sources) source.mute = mute;
	}

	public void PlayLoopSound (AudioClip clip, float delay, string key) {
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		// Loops until CleanSources stops it.
		source.loop = true;
		source.volume = volume;
		source.mute = muted;
		source.PlayDelayed(delay);
		// Only sources made here follow Volume and MuteSounds and are removed by CleanSources.
		sources.Add(source);
	}

	public void CleanSources () {
		foreach (AudioSource source in sources) {
			source.Stop();
			Destroy(source);
		}
		sources.Clear();
	}
}
