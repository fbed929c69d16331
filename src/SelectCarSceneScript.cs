/*
 * Lets the player cycle through four cars, found as "c0" to "c3", easing the main camera toward
 * the selected one and showing its properties sprite. On Play it joins or creates a Photon room of
 * up to ten players. Awake connects to Photon when the game type needs it. Creating a room leads
 * to OnCreatedRoom, which loads the level through PhotonNetwork with scene syncing enabled.
 */
using UnityEngine;

public class SelectCarSceneScript : MonoBehaviour {
	private string roomName = string.Empty;
	private int roomCount;
	private Transform myCameraTransform;
	private Vector3 cameraTarget= Vector3.zero;
	private int currentCar;
	public UI2DSprite carPropertiesSprite;
	public Sprite[] carProperties;

	public void Awake(){
		if (GameSettings.Instance.gameType == GameType.PhotonNet) {
			PhotonNetwork.logLevel = PhotonLogLevel.Full;
			PhotonNetwork.automaticallySyncScene = true;
			// Connects only while the peer is still in its initial PeerCreated state, so an
			// existing connection is not restarted when this scene opens again.
			if (PhotonNetwork.connectionStateDetailed == PeerState.PeerCreated) {
				//Connect to the photon master-server. We use the settings saved in PhotonServerSettings (a .asset file in this project)
				PhotonNetwork.ConnectUsingSettings("11");
			}
		}
	}

	void OnEnable(){
		myCameraTransform = Camera.main.transform;

		// currentCar starts at 0, so the camera first targets "c0".
		cameraTarget = GameObject.Find ("c" + currentCar).transform.position;
		UpdateCarProperties ();
	}

	void Update(){
		// Slerp by deltaTime*5 covers a fraction of the remaining distance each frame, so the
		// camera eases in rather than moving at a fixed speed.
		myCameraTransform.position = Vector3.Slerp(myCameraTransform.position,
		                                           cameraTarget,
		                                           Time.deltaTime * 5);

	}

	public void BtnPlay(){
		PlayerPrefs.SetInt ("currentCar", currentCar);
		if (GameSettings.Instance.gameType == GameType.PhotonNet) {
			if (PhotonNetwork.connectedAndReady) {
				PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");

				if (PhotonNetwork.GetRoomList ().Length == 0) {
					CreateCarRoom ();
				} else {
					// Joins the first listed room holding fewer than ten players. roomCount only
					// records that a join was attempted; if no room qualifies, a new one is
					// created.
					foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
						if (game.playerCount < 10) {
							roomCount++;
							PhotonNetwork.JoinRoom (game.name);
							break;
						}
					}
					if (roomCount == 0) {
						CreateCarRoom ();
					}
				}
			}
		}
	}

	public void BtnRight(){
		// Wraps from 3 back to 0, matching the four cars c0 to c3 and the indices into
		// carProperties.
		if (currentCar < 3) {
			currentCar += 1;
		} else {
			currentCar = 0;
		}
		cameraTarget = GameObject.Find ("c" + currentCar).transform.position;
		GameSettings.Instance.SetUserCar (currentCar);
		UpdateCarProperties ();
	}
	public void BtnLeft(){
		if (currentCar > 0) {
			currentCar -= 1;
		} else {
			currentCar = 3;
		}
		cameraTarget = GameObject.Find ("c" + currentCar).transform.position;
		GameSettings.Instance.SetUserCar (currentCar);
		UpdateCarProperties ();
	}

	private void UpdateCarProperties(){
		carPropertiesSprite.sprite2D = carProperties [currentCar];
	}

	public void BtnBack(){		
		if (GameSettings.Instance.gameType == GameType.PhotonNet) {
		}
		Application.LoadLevel ("StartScene");
	}
	public void BtnRating(){
	}
	void CreateCarRoom ()
	{	
		if (GameSettings.Instance.gameType == GameType.PhotonNet) {
			// The room is named after the current room count, e.g. "2" when two rooms are listed.
			this.roomName = PhotonNetwork.GetRoomList ().Length.ToString ();		
			PhotonNetwork.CreateRoom (roomName, new RoomOptions () { maxPlayers = 10 }, null);
		}
	}

	public void OnJoinedRoom ()
	{	
		Debug.Log ("OnJoinedRoom");
	}
	
	public void OnCreatedRoom ()
	{
		if (GameSettings.Instance.gameType == GameType.PhotonNet) {
			Debug.Log ("OnCreatedRoom");
			PhotonNetwork.LoadLevel("Level_1");
		}
	}
}
