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

	[Fact]
	public void NameScreenLogsInWithTheUserNameAndRefusesAnEmptyOne () {
		InputField field = Host.Add<InputField>("InputFieldName");
		StartSceneScript1 start = Host.Add<StartSceneScript1>("Start");
		Host.Frame();
		Assert.Equal(Environment.UserName, field.text);
		field.text = "";
		Assert.Contains("Enter name", Logged(start.BtnLogin));
		Assert.Null(Application.levelToLoad);
		Host.Frame();
		start.BtnLogin();
		Assert.Equal(Environment.UserName, PhotonNetwork.playerName);
		Assert.Equal("1", Application.levelToLoad);
		Assert.Contains("register", Logged(start.BtnRegister));
		Assert.Contains("exit", Logged(start.BtnExit));
		Assert.True(Application.quitRequested);
	}

	static string Register (string name, string email, string password) {
		Host.Reset();
		Host.Add<InputField>("InputFieldName").text = name;
		Host.Add<InputField>("InputFieldEmail").text = email;
		Host.Add<InputField>("InputFieldPassword").text = password;
		Text shown = Host.Add<Text>("TextRegister");
		RegisterSceneScript register = Host.Add<RegisterSceneScript>("Register");
		Host.Frame();
		register.BtnRegister();
		for (int i = 0; i < 500 && shown.text == "loading..."; i++) {
			Thread.Sleep(10);
			Host.Frame();
		}
		return shown.text;
	}

	[Fact]
	public void RegistrationAsksTheServerWithEscapedFields () {
		HttpClient.DefaultProxy = new WebProxy("127.0.0.1", new RegistrationServer().Port);
		Assert.Equal("fields are empty", Register("tom", "", "pw"));
		Assert.Equal("user created", Register("tom&jerry", "t@mail.test", "pw"));
		Assert.Equal("LoginScene", Application.levelToLoad);
		Assert.Equal("user created", Register("tom", "t@mail.test", "pw"));
		Assert.Equal("name already exists", Register("tom", "t@mail.test", "pw"));
		Assert.Null(Application.levelToLoad);
		GameObject.Find("Register").GetComponent<RegisterSceneScript>().BtnBack();
		Assert.Equal("StartScene", Application.levelToLoad);

		HttpClient.DefaultProxy = new WebProxy("127.0.0.1", 1);
		Assert.Equal("error", Register("jerry", "j@mail.test", "pw"));
	}
}
