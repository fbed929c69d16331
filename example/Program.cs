// The engine's part: builds each scene, adds the game's scripts, presses their buttons, runs frames.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	static void Main (string[] args) {
		// Set first, so HttpClient requests, WWW's included, go through the local
		// RegistrationServer as proxy, whatever host the URL names.
		HttpClient.DefaultProxy = new WebProxy("127.0.0.1", new RegistrationServer().Port);
		Host.Add<StartSceneScript>("StartScene").BtnRegister();
		Console.WriteLine("StartScene: Register -> " + Application.levelToLoad);

		Host.Reset();
		string[] fields = { "InputFieldName", "InputFieldEmail", "InputFieldPassword" };
		// args must hold name, email and password, in that order.
		for (int i = 0; i < 3; i++) Host.Add<InputField>(fields[i]).text = args[i];
		Text shown = Host.Add<Text>("TextRegister");
		RegisterSceneScript register = Host.Add<RegisterSceneScript>("RegisterScene");
		// One frame runs Start before the button is pressed.
		Host.Frame();
		register.BtnRegister();
		// The WWW reply lands on another thread, so frames run until the label leaves "loading..."
		// or 5000 ms pass.
		SpinWait.SpinUntil(() => { Host.Frame(); return shown.text != "loading..."; }, 5000);
		Console.WriteLine("RegisterScene: " + shown.text + " -> " + Application.levelToLoad);

		Host.Reset();
		InputField nameField = Host.Add<InputField>("InputFieldName");
		StartSceneScript1 login = Host.Add<StartSceneScript1>("NameStartScene");
		Host.Frame();
		login.BtnLogin();
		Console.WriteLine("Name start scene: " + nameField.text + " -> level " + Application.levelToLoad);

		Host.Reset();
		Host.Add<GameSettings>("GameSettings");
		Host.Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
		for (int i = 0; i < 4; i++) new GameObject("c" + i).transform.position = new Vector3(i * 5, 0, 0);
		UI2DSprite properties = Host.Add<UI2DSprite>("CarProperties");
		SelectCarSceneScript select = Host.Add<SelectCarSceneScript>("SelectCarScene", s => {
			s.carPropertiesSprite = properties;
			s.carProperties = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		});
		select.BtnRight();
		select.BtnPlay();
		Console.WriteLine("SelectCarScene: car " + GameSettings.Instance.userCar + ", room " + PhotonNetwork.GetRoomList()[0].name + " -> " + Application.levelToLoad);
	}
}
