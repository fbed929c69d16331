/*
 * Tests the start, name-entry and registration scripts by adding them to Host, calling their
 * button methods, and checking the requested level, the quit flag and the text shown. The
 * registration test routes HttpClient through a local RegistrationServer proxy.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Scene {
	[Fact]
	public void StartScreenSkipsToCarsWhenSignedInAndButtonsLoadScenes () {
		StartSceneScript start = Host.Add<StartSceneScript>("Start");
		Host.Frame();
		Assert.Null(Application.levelToLoad);
		start.BtnLogin();
		Assert.Equal("LoginScene", Application.levelToLoad);
		start.BtnRegister();
		Assert.Equal("RegisterScene", Application.levelToLoad);
		start.BtnExit();
		Assert.True(Application.quitRequested);
		// With "auth" set, a newly added start script is expected to jump straight to
		// SelectCarScene after one frame.
		PlayerPrefs.SetInt("auth", 1);
		Host.Add<StartSceneScript>("SignedIn");
		Host.Frame();
		Assert.Equal("SelectCarScene", Application.levelToLoad);
	}

	[Fact]
	public void NameScreenLogsInWithTheUserNameAndRefusesAnEmptyOne () {
		InputField field = Host.Add<InputField>("InputFieldName");
		StartSceneScript1 start = Host.Add<StartSceneScript1>("Start");
		// The name field is filled with the OS user name as soon as the script is added, before
		// any frame runs.
		Assert.Equal(Environment.UserName, field.text);
		field.text = "";
		start.BtnLogin();
		Assert.Null(Application.levelToLoad);
		field.text = "ann";
		Host.Frame();
		start.BtnLogin();
		start.BtnExit();
		// Expected: the player name "ann", level index 1, and a quit request.
		Assert.Equal(Of("ann", 1, true), Of(PhotonNetwork.playerName, Application.levelToLoad, Application.quitRequested));
	}

	static string Register (string name, string email) {
		// Each call starts from a reset Host, so the fields and the text label belong to this
		// attempt only.
		Host.Reset();
		Host.Add<InputField>("InputFieldName").text = name;
		Host.Add<InputField>("InputFieldEmail").text = email;
		Host.Add<InputField>("InputFieldPassword").text = "pw";
		Text shown = Host.Add<Text>("TextRegister");
		Host.Add<RegisterSceneScript>("Register");
		Host.Frame();
		GameObject.Find("Register").SendMessage("BtnRegister");
		// Frames are pumped until the label leaves "loading..." or 5000 ms pass, so a stalled
		// request returns "loading...".
		SpinWait.SpinUntil(() => { Host.Frame(); return shown.text != "loading..."; }, 5000);
		return shown.text;
	}

	[Fact]
	public void RegistrationAsksTheServerAndShowsItsAnswer () {
		HttpClient.DefaultProxy = new WebProxy("127.0.0.1", new RegistrationServer().Port);
		Assert.Equal("fields are empty", Register("tom", ""));
		Assert.Equal("user created LoginScene", Of(Register("tom", "t@mail.test"), Application.levelToLoad));
		// The same server instance handles every call, so the second registration of "tom" is
		// refused.
		Assert.Equal("name already exists", Register("tom", "t@mail.test"));
		GameObject.Find("Register").SendMessage("BtnBack");
		Assert.Equal("StartScene", Application.levelToLoad);
		// A proxy on port 1 makes the request fail, and the label is expected to read "error".
		HttpClient.DefaultProxy = new WebProxy("127.0.0.1", 1);
		Assert.Equal("error", Register("jerry", "j@mail.test"));
	}
}
