using UnityEngine;

public class MusicPlayer : MonoBehaviour {
	public static MusicPlayer Instance;
	private AudioSource music;

	void Awake () {
		Instance = this;
		// Needs an AudioSource on the same object, or Volume and MuteMusic fail.
		music = GetComponent<AudioSource>();
	}

	public float Volume {
		get { return music.volume; }
		set { music.volume = value; }
	}

	public void MuteMusic (bool mute) {
		music.mute = mute;
	}
}
