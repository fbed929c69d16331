// Plays the engine's part in a run of the game: builds each scene's objects, adds the game's scripts,
// presses their buttons, runs frames and prints what the player sees.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	static void Main (string[] args) {
		RegistrationServer server = new RegistrationServer();
		HttpClient.DefaultProxy = new WebProxy("127.0.0.1", server.Port);

		StartSceneScript start = Host.Add<StartSceneScript>("StartScene");
		Host.Frame();
		start.BtnRegister();
		Console.WriteLine("StartScene: Register -> " + Application.levelToLoad);

		Host.Reset();
		string[] fields = { "InputFieldName", "InputFieldEmail", "InputFieldPassword" };
		for (int i = 0; i < 3; i++) Host.Add<InputField>(fields[i]).text = args[i];
		Text shown = Host.Add<Text>("TextRegister");
		RegisterSceneScript register = Host.Add<RegisterSceneScript>("RegisterScene");
		Host.Frame();
		register.BtnRegister();
		for (int i = 0; i < 500 && shown.text == "loading..."; i++) {
			Thread.Sleep(10);
			Host.Frame();
		}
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
			s.carProperties = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		});
		Host.Frame();
		select.BtnRight();
		for (int i = 0; i < 100; i++) Host.Frame();
		select.BtnPlay();
		RoomInfo room = PhotonNetwork.GetRoomList()[0];
		Console.WriteLine("SelectCarScene: car " + PlayerPrefs.GetInt("currentCar") + ", camera at x " + Camera.main.transform.position.x
			+ ", room " + room.name + " with " + room.playerCount + " player(s) -> " + Application.levelToLoad);
	}
}
