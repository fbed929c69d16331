/*
 * Drives the in-game UI through a static Instance set in Awake: the stats panel, round timer,
 * nested pause menus, floating money or point text, and the end-of-round screen. Pausing and
 * ending both freeze time through Time.timeScale, disable the joystick collider and silence audio.
 * When an AdMob instance exists, pausing shows its banner. Ending applies rewards, adds play time
 * and saves progress before showing the result. Start caches GameController and AdMob, which
 * ShowEndGameMenu relies on.
 */
using UnityEngine;
using System.Collections;

public class UIControllerGame : MonoBehaviour {
	public static UIControllerGame Instance;
	public GameObject pauseContainer;
	public GameObject pauseMenu;
	public GameObject pauseSettings;
	public GameObject pauseControls;
	public GameObject pauseSounds;
	public GameObject statsObject;
	public UILabel roundTimeLabel;
	public Collider joystickCollider;

	public GameObject endGameContainer;
	public GameObject victorySprite;
	public GameObject defeatSprite;
	public AudioClip endGameSound;
	public Transform uiMessageContainer;
	public GameObject floatTextPrefab;
	private GameController gc;
	private bool endGameShowed;
	private AdMob ad;

	void Awake () {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		gc = GameController.Instance;
		ad = AdMob.Instance;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ToggleStats(){
		statsObject.SetActive (!statsObject.activeSelf);
	}

	public void HideRoundTimer(){
		if (roundTimeLabel)
			roundTimeLabel.gameObject.SetActive (false);
	}

	public void UpdateRoundTime(float value){
		if (roundTimeLabel) {
			roundTimeLabel.text = SecondsToTime (value);
		}
	}

	public void TogglePauseGame(){
		pauseContainer.SetActive (!pauseContainer.activeSelf);
		// After the toggle, an active container means the game has just been paused.
		if (pauseContainer.activeSelf) {	
			if (ad) ad.BannerShow();
			joystickCollider.enabled = false;
			Time.timeScale = 0.0f;
			MusicPlayer.Instance.MuteMusic(true);
			SoundPlayer.Instance.MuteSounds(true);
		} else {
			if (ad) ad.BannerHide();
			joystickCollider.enabled = true;
			Time.timeScale = 1.0f;
			MusicPlayer.Instance.MuteMusic(false);
			SoundPlayer.Instance.MuteSounds(false);
			// Unpausing closes every sub-menu and reopens the main pause menu, so the next pause
			// starts at the top level.
			if (pauseSettings.activeSelf)
				pauseSettings.SetActive(false);
			if (pauseControls.activeSelf)
				pauseControls.SetActive(false);
			if (pauseSounds.activeSelf)
				pauseSounds.SetActive(false);
			if (pauseMenu.activeSelf == false)
				pauseMenu.SetActive(true);
		}
	}

	public void ToggleSettingsMenu(){
		// Each toggle swaps two panels and assumes one is visible and the other hidden. The path
		// runs from the pause menu to settings, then to controls or sounds.
		pauseMenu.SetActive (!pauseMenu.activeSelf);
		pauseSettings.SetActive (!pauseSettings.activeSelf);
	}

	public void ToggleControlsMenu(){
		pauseSettings.SetActive (!pauseSettings.activeSelf);
		pauseControls.SetActive (!pauseControls.activeSelf);
	}
	public void ToggleSoundsMenu(){
		pauseSettings.SetActive (!pauseSettings.activeSelf);
		pauseSounds.SetActive (!pauseSounds.activeSelf);
	}

	public void ReloadLevel(){
		StartCoroutine (LoadNewLevel (Application.loadedLevelName));
	}

	private IEnumerator LoadNewLevel(string levelName)
	{		
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		
		// The coroutine waits on the load only when a LoadingScreen exists; otherwise it ends at
		// once while the load carries on.
		if (LoadingScreen.Instance) {
			StartCoroutine(LoadingScreen.Instance.LabelUpdate());
			yield return async;
		}
	}

	public void ShowFloatText(FloatTextMode mode, float value, CarSettings targetSettings){
		GameObject clone = Instantiate(floatTextPrefab) as GameObject;		

		FlowTextScript floatText = clone.GetComponent<FlowTextScript> ();
		floatText.SetToTargetPosition (targetSettings.transform);

		// Money shows a signed currency amount, red for losses and green for gains. The value is
		// truncated after its sign is removed, so -12.7 shows as 12.
		if (mode == FloatTextMode.Money) {
			if (value < 0) {
				floatText.SetText ("-С$" + ((int)-value).ToString (), Color.red);
			} else {
				floatText.SetText ("+С$" + ((int)value).ToString (), Color.green);
			}
		} else if (mode == FloatTextMode.Point) {
			// Negative points are red for the player's car and white for others, and positive
			// points get a "+" in green. The cast truncates toward zero, so -3.6 shows as -3.
			if (value < 0) {
				if (targetSettings.controls == VehicleControls.Player)
				{
					floatText.SetText( ((int)value).ToString (), Color.red);
				}
				else { 
					floatText.SetText( ((int)value).ToString (), Color.white);	
				}		
			} else {
				floatText.SetText ("+" + ((int)value).ToString (), Color.green);
			}
		}
	}
	// Show end game results
	public void ShowEndGameMenu(EndGameStatus status) {
		// endGameShowed latches, so rewards, play time and saving happen only once even if this is
		// called again.
		if (endGameShowed == false) {
			// Show banner
			if (ad) {
				ad.BannerShow(); 
				ad.ShowInterstitialBanner();
			}
				
			endGameShowed = true;			
			// Apply rewards
			gc.ApplyRoundPlayerReward();
			// Save new playerTime
			gc.IncreasePlayerTotalPlayTime();
			// Save game progress
			if (GameSettings.Instance) {
				GameSettings.Instance.SaveProgress();
			}

			Time.timeScale = 0.0f;
			joystickCollider.enabled = false;
			
			if (status == EndGameStatus.Win) {				
				victorySprite.SetActive (true);
			} else if (status == EndGameStatus.Loose) {
				defeatSprite.SetActive (true);					
			}
			endGameContainer.SetActive (true);			
			// Turn off all active audio sourses
			SoundPlayer.Instance.CleanSources();
			// Fade off music	
			MusicPlayer.Instance.MuteMusic(true);		
			// Play final game theme
			SoundPlayer.Instance.PlayLoopSound(endGameSound, 0.0f, string.Empty);
			// The end theme starts first and the sound volume is then set to 0.5.
			SoundPlayer.Instance.Volume = 0.5f;
		}
	}

	private string SecondsToTime(float seconds){
		// For example, 125.9 seconds truncates to 125, which gives 2 minutes and 5 seconds,
		// formatted as "2:05".
		int roundTimeSeconds = (int)seconds % 60;
		int roundTimeMinutes = (int)seconds / 60;
		return string.Format("{0:0}:{1:00}", roundTimeMinutes, roundTimeSeconds);
	}
}
