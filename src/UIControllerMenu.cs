/*
 * Runs the menu flow from car to game mode to map selection, then loads the chosen map's scene.
 * When an item is targeted, the game-mode view highlights that item's pointer sprite and the map
 * view passes that map to the shop. AwakeInit pairs inspector arrays by index:
 * gameModePointerSprites must be at least as long as gameModeScrollViewItems, and gameModeNames no
 * longer than gameModes. GetTitle reads the chosen mode from GameSettings, which is cached in
 * Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIControllerMenu : MonoBehaviour {
	public static UIControllerMenu Instance;
	public GameObject selectCarContainer;
	public GameObject selectGameModeContainer;
	public GameObject selectMapContainer;
	public GameObject successContainer;
	public GameObject failContainer;

	public UIScrollView gameModeScrollView;
	public Transform[] gameModeScrollViewItems;

	public UI2DSprite[] gameModePointerSprites;
	private Dictionary<Transform, UI2DSprite> gameModePointersList = new Dictionary<Transform, UI2DSprite>();

	public UILabel gameModeOptionsLabel;
	public string optionsLabelPostfix = " OPTIONS";

	public UIScrollView mapScrollView;

	public ShopController mapShopController;

	public Transform[] mapScrollViewItems;
	private Dictionary<Transform, int> mapList = new Dictionary<Transform, int>();
	private Transform lastTarget;

	private MapItem lastTargetMapItem;

	public string[] gameModeNames = {"FREE STYLE", "SURVIVAL", "TIME CHALLANGE", "DEATHMATCH"};
	private Dictionary<GameMode, string> gameModeNamesList = new Dictionary<GameMode, string>();
	private GameMode[] gameModes = {GameMode.FreestyleMode, GameMode.SurvivalMode, GameMode.TimeMode, GameMode.DeathmatchMode,GameMode.CrazyCrushMode};
	private GameSettings gs;

	void Awake () {
		Instance = this;
		AwakeInit ();
	}

	// Use this for initialization
	void Start () {
		gs = GameSettings.Instance;
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void AwakeInit(){
		int index = 0;
		foreach (Transform t in gameModeScrollViewItems) {
			// Pointer sprite i belongs to scroll item i, and a repeated Transform throws on Add.
			gameModePointersList.Add(t, gameModePointerSprites[index]);
			index++;
		} 

		index = 0;
		foreach (Transform t in mapScrollViewItems) {
			mapList.Add(t, index);
			index++;
		}

		index = 0;
		foreach (string t in gameModeNames) {
			// Names are matched to modes by position, so the fifth mode gets a title only if
			// gameModeNames has five entries.
			gameModeNamesList.Add(gameModes[index], t);
			index++;
		}
	}

	public void UpdateScrollViewTarget(Transform target, UIScrollView scrollView){
		if (scrollView == gameModeScrollView) {
			if (gameModePointersList.Count > 0) {
				// The previous pointer's centre is hidden and the new one is shown. Both are
				// marked changed so they redraw, and lastTarget tracks the single highlighted
				// item.
				if (lastTarget) {
					gameModePointersList [lastTarget].centerType = UIBasicSprite.AdvancedType.Invisible;
					gameModePointersList [lastTarget].MarkAsChanged ();
				}
				
				gameModePointersList [target].centerType = UIBasicSprite.AdvancedType.Sliced;
				gameModePointersList [target].MarkAsChanged ();			
				lastTarget = target;
			}
		} else if (scrollView == mapScrollView) {		
			// The map's index in mapScrollViewItems selects the shop item, and its MapItem is kept
			// for LoadLevel.
			mapShopController.ItemByIndex(mapList[target]);	
			lastTargetMapItem = target.GetComponent<MapItem>();
		}
	}

	public void SlideLeft(UIScrollView scrollView){
		// A drag amount of 0 jumps to the left end and 1 to the right end; Press(false) ends any
		// drag in progress before the reset.
		scrollView.SetDragAmount (0.0f, 0, false);
		scrollView.Press (false);
		scrollView.ResetPosition();		
	}

	public void SlideRight(UIScrollView scrollView){
		scrollView.SetDragAmount (1.0f, 0, false);
		scrollView.Press (false);
		scrollView.ResetPosition();
	}

	public void ShowSelectCar() {
		selectCarContainer.SetActive (true);
		selectGameModeContainer.SetActive (false);
	}

	public void ShowSelectMode() {
		selectGameModeContainer.SetActive (true);
		selectCarContainer.SetActive (false);
		selectMapContainer.SetActive (false);
	}

	public void ShowSelectMap() {
		selectMapContainer.SetActive (true);
		selectGameModeContainer.SetActive (false);
		UpdateTitleLabel();
	}

	public void LoadLevel(){	
		// A map must have been targeted first, because lastTargetMapItem starts out null.
		StartCoroutine (LoadNewLevel (lastTargetMapItem.mapData.sceneName));
	}

	private IEnumerator LoadNewLevel(string levelName)
	{		
		AsyncOperation async = Application.LoadLevelAsync(levelName);

		// The scene load proceeds whether or not a LoadingScreen exists; only the wait depends on
		// it.
		if (LoadingScreen.Instance) {
			StartCoroutine(LoadingScreen.Instance.LabelUpdate());
			yield return async;
		}
	}

	private void UpdateTitleLabel(){
		gameModeOptionsLabel.text = GetTitle()+optionsLabelPostfix;
	}

	private string GetTitle(){		
		// Throws KeyNotFoundException if the current mode has no name entry.
		return gameModeNamesList [gs.userMapSettings.gameMode];
	}

	public void ShowFailWindow(){
		failContainer.SetActive (true);
	}
	
	public void ShowSuccessWindow(){
		successContainer.SetActive (true);
	}
	
	public void CloseHelpWindows(){
		failContainer.SetActive (false);
		successContainer.SetActive (false);
	}

	public void ShowLeaderboard(){
		if (GPlayUI.Instance) GPlayUI.Instance.ShowLeaderboardUI ();
	}

}
