using System.Linq;
using UnityEngine;
using Xunit;

public class GameUITests : Scene {
	readonly UIControllerGame ui;
	readonly AudioSource music;

	public GameUITests () {
		Host.Add<GameSettings>("GameSettings");
		Host.Add<GameController>("GameController");
		Host.Add<AdMob>("AdMob");
		music = Host.Add<AudioSource>("Music");
		music.gameObject.AddComponent<MusicPlayer>();
		// The loop sound gives SoundPlayer's object an AudioSource, whose mute Playing reads.
		Host.Add<SoundPlayer>("Sounds").PlayLoopSound(new AudioClip(), 0, "");
		ui = Host.Add<UIControllerGame>("UI", u => {
			u.pauseContainer = Hidden("Pause");
			u.pauseMenu = new GameObject("PauseMenu");
			u.pauseSettings = Hidden("PauseSettings");
			u.pauseControls = Hidden("PauseControls");
			u.pauseSounds = Hidden("PauseSounds");
			u.statsObject = Hidden("Stats");
			u.endGameContainer = Hidden("End");
			u.victorySprite = Hidden("Victory");
			u.defeatSprite = Hidden("Defeat");
			u.joystickCollider = Host.Add<Collider>("Joystick");
			u.roundTimeLabel = Host.Add<UILabel>("RoundTime");
			u.endGameSound = new AudioClip();
			u.floatTextPrefab = Host.Prefab("FloatText");
			u.floatTextPrefab.AddComponent<UILabel>();
			u.floatTextPrefab.AddComponent<FlowTextScript>();
		});
		Host.Frame();
	}

	string Playing () {
		// Order: banner shown, joystick enabled, timeScale, music mute, sounds mute.
		return Of(AdMob.Instance.bannerShown, ui.joystickCollider.enabled, Time.timeScale, music.mute, SoundPlayer.Instance.GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void SoundSettingsLoadSaveAndToggle () {
		PlayerPrefs.SetInt("SoundMute", 0);
		PlayerPrefs.SetFloat("MusicValue", 0.2f);
		SoundController c = Host.Add<SoundController>("Settings", s => {
			s.sfxVolumeSlider = Host.Add<UISlider>("Sfx");
			s.musicVolumeSlider = Host.Add<UISlider>("MusicVolume");
			s.soundFlag = new GameObject("SoundFlag");
			s.musicFlag = new GameObject("MusicFlag");
		});
		Host.Frame();
		// With no MusicMute key the music flag is shown; SoundMute 0 hides the sound flag; the sfx
		// slider starts at 1.
		Assert.Equal("False True 1 0.2 0.2", Of(c.soundFlag.activeSelf, c.musicFlag.activeSelf, c.sfxVolumeSlider.value, c.musicVolumeSlider.value, music.volume));
		// Setting the slider runs onChange, which stores 0.3 on the music and in MusicValue.
		c.musicVolumeSlider.value = 0.3f;
		c.MuteMusic();
		// Muted: flag hidden, MusicMute 0; unmuted again: flag shown, MusicMute 1.
		string muted = Of(music.mute, c.musicFlag.activeSelf, PlayerPrefs.GetInt("MusicMute"));
		c.MuteMusic();
		Assert.Equal("0.3 0.3 True False 0 False True 1", Of(music.volume, PlayerPrefs.GetFloat("MusicValue"), muted, music.mute, c.musicFlag.activeSelf, PlayerPrefs.GetInt("MusicMute")));
	}

	[Fact]
	public void StatsRowShowsTheCarInItsColour () {
		UILabel[] labels = Enumerable.Range(0, 4).Select(i => Host.Add<UILabel>("Label" + i)).ToArray();
		StatItem row = Host.Add<StatItem>("Row", r => { r.nameLabel = labels[0]; r.killsLabel = labels[1]; r.deathsLabel = labels[2]; r.rewardLabel = labels[3]; });
		CarSettings car = Host.Add<CarSettings>("Red", c => c.roundStats = new RoundStats { Kill = 2, Death = 1, Reward = 300 });
		Host.Frame();
		row.UpdateLabels(car);
		Assert.Equal("Red 2 1 300", Of(labels.Select(l => l.text).ToArray()));
		Assert.All(labels, l => Assert.Equal(Color.red, l.color));
		car.controls = VehicleControls.AI;
		row.UpdateLabels(car);
		Assert.All(labels, l => Assert.Equal(Color.white, l.color));
	}

	[Fact]
	public void PauseStopsTheGameAndResumeClosesSubmenus () {
		ui.TogglePauseGame();
		Assert.Equal("True False 0 True True", Playing());
		ui.ToggleSettingsMenu();
		ui.ToggleSoundsMenu();
		// Opening one submenu hides the others and the main pause menu.
		Assert.True(ui.pauseSounds.activeSelf && !ui.pauseSettings.activeSelf && !ui.pauseMenu.activeSelf);
		ui.TogglePauseGame();
		// Resuming hides every panel but restores the main menu for the next pause.
		Assert.Equal("False True 1 False False False False True", Of(Playing(), ui.pauseContainer.activeSelf, ui.pauseSounds.activeSelf, ui.pauseMenu.activeSelf));
	}

	[Fact]
	public void RoundDisplayTogglesStatsAndShowsTime () {
		ui.ToggleStats();
		ui.UpdateRoundTime(125.7f);
		ui.HideRoundTimer();
		// 125.7 s shows as 2:05: whole seconds, padded to two digits.
		Assert.Equal("True 2:05 False", Of(ui.statsObject.activeSelf, ui.roundTimeLabel.text, ui.roundTimeLabel.gameObject.activeSelf));
	}

	[Fact]
	public void FloatTextShowsAtTheCarByModeAndSign () {
		CarSettings player = Host.Add<CarSettings>("Player"), ai = Host.Add<CarSettings>("AI", c => c.controls = VehicleControls.AI);
		player.transform.position = new Vector3(1, 2, 3);
		(string, Color) Float (FloatTextMode mode, float value, CarSettings car) {
			ui.ShowFloatText(mode, value, car);
			UILabel label = (UILabel)Object.FindObjectsOfType(typeof(UILabel)).Last();
			Assert.Equal(car.transform.position, label.transform.position);
			return (label.text, label.color);
		}
		// Player +50 money is green with a plus; AI -20 money is red; -5 points are red for the
		// player, white for AI.
		Assert.Equal(("+С$50", Color.green), Float(FloatTextMode.Money, 50, player));
		Assert.Equal(Color.red, Float(FloatTextMode.Money, -20, ai).Item2);
		Assert.Equal(("-5", Color.red), Float(FloatTextMode.Point, -5, player));
		Assert.Equal(("-5", Color.white), Float(FloatTextMode.Point, -5, ai));
	}

	[Fact]
	public void EndOfRoundRewardsSavesAndShowsTheResultOnce () {
		GameSettings.Instance.money = 100;
		Host.Add<CarSettings>("Player").roundStats.Reward = 250;
		Host.Add<CarSettings>("AI", c => c.controls = VehicleControls.AI).roundStats.Reward = 999;
		while (Time.time < 1) Host.Frame();
		ui.ShowEndGameMenu(EndGameStatus.Win);
		// Ignored: the defeat sprite stays hidden after the earlier Win.
		ui.ShowEndGameMenu(EndGameStatus.Loose);
		Host.Frame();
		AudioSource theme = SoundPlayer.Instance.GetComponent<AudioSource>();
		// Banner up, joystick off, time stopped, music muted, but sounds left on for the end
		// sound.
		Assert.Equal("True False 0 True False", Playing());
		// Money is 100 + 250 = 350 (the AI's 999 is ignored), play time 1 s, end sound at 0.5, and
		// two sources left.
		Assert.Equal("True 350 1 True False True True 0.5 2", Of(AdMob.Instance.interstitialShown, PlayerPrefs.GetInt("Money"), System.Math.Round(PlayerPrefs.GetFloat("TotalPlayTime"), 1), ui.victorySprite.activeSelf,
			ui.defeatSprite.activeSelf, ui.endGameContainer.activeSelf, theme.isPlaying && theme.clip == ui.endGameSound, theme.volume, Object.FindObjectsOfType(typeof(AudioSource)).Length));
	}

	[Fact]
	public void LevelReloadsWhileTheLoadingLabelAnimates () {
		UILabel label = Host.Add<UILabel>("Loading");
		label.text = "LOADING";
		Host.Add<LoadingScreen>("LoadingScreen", s => s.label = label);
		Application.loadedLevelName = "Level_1";
		ui.ReloadLevel();
		Host.Frame();
		Assert.Equal("Level_1 LOADING.", Of(Application.levelToLoad, label.text));
	}
}
