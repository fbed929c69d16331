/*
 * Tests the menu controller by wiring every field it reads to fresh objects in the constructor,
 * then calling its public methods and comparing one space-joined string of observed state. xUnit
 * builds a new instance for each test, and the Scene base constructor resets Host before this
 * wiring runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuUITests : Scene {
	readonly UIControllerMenu menu;

	public MenuUITests () {
		Host.Add<GameSettings>("GameSettings");
		menu = Host.Add<UIControllerMenu>("Menu", m => {
			m.selectCarContainer = new GameObject("Cars");
			m.selectGameModeContainer = new GameObject("Modes");
			m.selectMapContainer = new GameObject("Maps");
			// Success and fail start inactive, so the later True values show that the show calls
			// switched them on.
			m.successContainer = Hidden("Success");
			m.failContainer = Hidden("Fail");
			m.gameModeScrollView = Host.Add<UIScrollView>("ModeView");
			m.gameModeScrollViewItems = new[] { new GameObject("Mode0").transform, new GameObject("Mode1").transform };
			m.gameModePointerSprites = new[] { Host.Add<UI2DSprite>("Pointer0"), Host.Add<UI2DSprite>("Pointer1") };
			m.gameModeOptionsLabel = Host.Add<UILabel>("Title");
			m.mapScrollView = Host.Add<UIScrollView>("MapView");
			m.mapShopController = Host.Add<ShopController>("Shop");
			// Each map item's sceneName equals its object name, so loading the centred item 1 is
			// expected to set levelToLoad to "Map1".
			m.mapScrollViewItems = new[] { "Map0", "Map1" }.Select(n => Host.Add<MapItem>(n, i => i.mapData = new MapData { sceneName = n }).transform).ToArray();
		});
		Host.Frame();
	}

	[Fact]
	public void CentredModeShowsItsPointerAndCentredMapLoads () {
		menu.UpdateScrollViewTarget(menu.gameModeScrollViewItems[0], menu.gameModeScrollView);
		// Mode 0 is centred and then mode 1, so only the last centred mode's pointer is expected
		// to be Sliced, while the other stays Invisible.
		menu.UpdateScrollViewTarget(menu.gameModeScrollViewItems[1], menu.gameModeScrollView);
		menu.UpdateScrollViewTarget(menu.mapScrollViewItems[1], menu.mapScrollView);
		menu.LoadLevel();
		menu.SlideRight(menu.mapScrollView);
		Assert.Equal("Invisible Sliced 1 Map1 1", Of(menu.gameModePointerSprites[0].centerType, menu.gameModePointerSprites[1].centerType, menu.mapShopController.currentItem, Application.levelToLoad, menu.mapScrollView.dragX));
	}

	[Fact]
	public void PanelsShowAndHideAsWritten () {
		string Shown () {
			return Of(menu.selectCarContainer.activeSelf, menu.selectGameModeContainer.activeSelf, menu.selectMapContainer.activeSelf, menu.failContainer.activeSelf, menu.successContainer.activeSelf);
		}
		menu.ShowSelectMode();
		Assert.Equal("False True False False False", Shown());
		menu.ShowSelectCar();
		// Set before ShowSelectMap, because the expected label "SURVIVAL OPTIONS" follows from
		// this mode.
		GameSettings.Instance.userMapSettings.gameMode = GameMode.SurvivalMode;
		menu.ShowSelectMap();
		menu.ShowFailWindow();
		menu.ShowSuccessWindow();
		// ShowSelectMap leaves the car panel shown and ShowSelectCar hides the mode panel.
		Assert.Equal("True False True True True SURVIVAL OPTIONS", Of(Shown(), menu.gameModeOptionsLabel.text));
		// Only the fail and success panels are expected to go inactive.
		menu.CloseHelpWindows();
		Assert.Equal("True False True False False", Shown());
	}

	[Fact]
	public void LeaderboardOpensOnlyWithItsPlugIn () {
		// No GPlayUI exists yet, so this call must not throw.
		menu.ShowLeaderboard();
		GPlayUI leaderboard = Host.Add<GPlayUI>("GPlay");
		menu.ShowLeaderboard();
		Assert.True(leaderboard.leaderboardShown);
	}
}
