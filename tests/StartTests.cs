using UnityEngine;
using Xunit;

public class StartTests : Scene {
	[Fact]
	public void StartScreenSkipsToCarsWhenSignedInAndButtonsLoadScenes () {
		PlayerPrefs.SetInt("auth", 1);
		Host.Add<StartSceneScript>("Start");
		Host.Frame();
		Assert.Equal("SelectCarScene", Application.levelToLoad);

		Host.Reset();
		StartSceneScript start = Host.Add<StartSceneScript>("Start");
		Host.Frame();
		Assert.Null(Application.levelToLoad);
		start.BtnLogin();
		Assert.Equal("LoginScene", Application.levelToLoad);
		start.BtnRegister();
		Assert.Equal("RegisterScene", Application.levelToLoad);
		start.BtnExit();
		Assert.True(Application.quitRequested);
	}
}
