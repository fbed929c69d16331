/*
 * Binds the sound and music volume sliders and mute toggles to the SoundPlayer and MusicPlayer
 * singletons, saving every change to PlayerPrefs. Awake wires the slider callbacks and Start
 * restores the saved mute state and volumes. The flag objects reflect the mute state.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public UISlider sfxVolumeSlider;
	public UISlider musicVolumeSlider;
	public GameObject soundFlag, musicFlag;
	public bool isSoundMuted, isMusicMuted;
	private MusicPlayer mp;
	private SoundPlayer sp;
	public string soundMuteKey = "SoundMute";
	public string musicMuteKey = "MusicMute";
	public string soundValueKey = "SoundValue";
	public string musicValueKey = "MusicValue";
	void Awake () {
		EventDelegate.Add (sfxVolumeSlider.onChange, UpdateSoundValue);
		EventDelegate.Add (musicVolumeSlider.onChange, UpdateMusicValue);
	}
	// Use this for initialization
	void Start () {
		mp = MusicPlayer.Instance;
		sp = SoundPlayer.Instance;		
		
		// Mute flags are stored inverted: 1, the default, means audible and 0 means muted, so a
		// fresh install starts unmuted.
		isSoundMuted = PlayerPrefs.GetInt(soundMuteKey, 1) != 1;
		isMusicMuted = PlayerPrefs.GetInt(musicMuteKey, 1) != 1;
		
		sp.MuteSounds(isSoundMuted);
		mp.MuteMusic(isMusicMuted);
		
		// The chained assignment pushes the saved volume into both the player and the slider. The
		// defaults are 1.0 for effects and 0.5 for music.
		sfxVolumeSlider.value = sp.Volume = PlayerPrefs.GetFloat(soundValueKey, 1.0f);
		musicVolumeSlider.value = mp.Volume = PlayerPrefs.GetFloat(musicValueKey, 0.5f);
		
		UpdateUI();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateSoundValue() {
		sp.Volume = sfxVolumeSlider.value;	
		PlayerPrefs.SetFloat(soundValueKey, sp.Volume);
		PlayerPrefs.Save();
	}
	
	public void UpdateMusicValue() {
		mp.Volume = musicVolumeSlider.value;
		PlayerPrefs.SetFloat(musicValueKey, mp.Volume);
		PlayerPrefs.Save();
	}
	
	public void MuteSounds() {
		isSoundMuted = !isSoundMuted;
		sp.MuteSounds(isSoundMuted);
		UpdateUI();
		PlayerPrefs.SetInt(soundMuteKey, isSoundMuted ? 0 : 1);
		PlayerPrefs.Save();
	}
	
	public void MuteMusic() {
		isMusicMuted = !isMusicMuted;
		mp.MuteMusic(isMusicMuted);
		UpdateUI();
		PlayerPrefs.SetInt(musicMuteKey, isMusicMuted ? 0 : 1);
		PlayerPrefs.Save();
	}
	
	private void UpdateUI() {
		// Each flag is shown while its channel is audible and hidden while muted; a flag left
		// unassigned is skipped.
		if (soundFlag) soundFlag.SetActive(isSoundMuted == false);
		if (musicFlag) musicFlag.SetActive(isMusicMuted == false);

	}
}
