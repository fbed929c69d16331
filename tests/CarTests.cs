using UnityEngine;
using Xunit;

public class CarTests : Scene {
	readonly Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };

	public CarTests () {
		Host.Add<GameSettings>("GameSettings");
		Host.Add<Camera>("Camera").gameObject.tag = "MainCamera";
		// Cars stand at x 0, 10, 20, 30, so car 1 is at x 10.
		for (int i = 0; i < 4; i++) new GameObject("c" + i).transform.position = new Vector3(10 * i, 0, 0);
	}

	SelectCarSceneScript Player () {
		return Host.Add<SelectCarSceneScript>("Select", s => { s.carPropertiesSprite = Host.Add<UI2DSprite>("Properties"); s.carProperties = sprites; });
	}

	[Fact]
	public void CarChoiceWrapsAndTheCameraGlidesToTheCar () {
		SelectCarSceneScript select = Player();
		// Left from car 0 wraps to 3; two rights wrap to 0, then reach 1.
		select.BtnLeft();
		select.BtnRight();
		select.BtnRight();
		Assert.Equal("1 True", Of(GameSettings.Instance.userCar, select.carPropertiesSprite.sprite2D == sprites[1]));
		Host.Frame();
		// After one frame the camera is only part way there.
		Assert.InRange(Camera.main.transform.position.x, 0.1f, 9.9f);
		for (int i = 0; i < 100; i++) Host.Frame();
		Assert.InRange(Camera.main.transform.position.x, 9.99f, 10.01f);
	}

	[Fact]
	public void PlayJoinsARoomWithSpaceOrCreatesOne () {
		PlayerPrefs.SetString("playerName", "ann");
		Player().BtnPlay();
		RoomInfo room = PhotonNetwork.GetRoomList()[0];
		Assert.Equal(new object[] { "ann", "0", 10, "Level_1" }, new object[] { PhotonNetwork.playerName, room.name, room.maxPlayers, Application.levelToLoad });
		Player().BtnPlay();
		Assert.Equal(2, room.playerCount);
		// A full room (10 of 10) is passed over, so room "1" is made.
		room.playerCount = 10;
		Player().BtnPlay();
		Assert.Equal("1", PhotonNetwork.GetRoomList()[1].name);
	}
}
