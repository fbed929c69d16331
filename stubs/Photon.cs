// Stand-in for Photon networking and its cloud: this process is the whole network.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour { }
}

public enum PhotonLogLevel { Full }

public enum PeerState { PeerCreated, JoinedLobby }

public enum PhotonTargets { AllBuffered }

public class RoomOptions { public int maxPlayers; }

public class RoomInfo {
	public string name;
	public int playerCount, maxPlayers;
}

public class PhotonMessageInfo { }

public class PhotonStream {
	internal Queue<object> data = new Queue<object>();
	public bool isWriting;
	public void SendNext (object obj) { data.Enqueue(obj); }
	public object ReceiveNext () { return data.Dequeue(); }
}

public static class PhotonNetwork {
	public static PhotonLogLevel logLevel;
	public static bool automaticallySyncScene;
	public static PeerState connectionStateDetailed;
	public static string playerName = "";
	static List<RoomInfo> rooms = new List<RoomInfo>();

	public static bool connectedAndReady { get { return connectionStateDetailed == PeerState.JoinedLobby; } }

	/// <summary>
	/// Joins the lobby at once; Photon connects over later frames.
	/// </summary>
	public static void ConnectUsingSettings (string gameVersion) { connectionStateDetailed = PeerState.JoinedLobby; }

	public static RoomInfo[] GetRoomList () { return rooms.ToArray(); }

	public static void JoinRoom (string roomName) {
		rooms.First(r => r.name == roomName).playerCount++;
		SendToScene("OnJoinedRoom");
	}

	public static void CreateRoom (string roomName, RoomOptions roomOptions, object typedLobby) {
		rooms.Add(new RoomInfo { name = roomName, playerCount = 1, maxPlayers = roomOptions.maxPlayers });
		SendToScene("OnCreatedRoom");
		SendToScene("OnJoinedRoom");
	}

	public static void LoadLevel (string levelName) { Application.LoadLevel(levelName); }

	static void SendToScene (string message) {
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform))) t.gameObject.SendMessage(message);
	}

	internal static void Reset () {
		rooms.Clear();
		connectionStateDetailed = PeerState.PeerCreated;
	}
}

public class PhotonView : Photon.MonoBehaviour {
	public bool isMine;
	public int viewID;

	/// <summary>
	/// Calls only this object's copy, whatever the target; Photon reaches every client.
	/// </summary>
	public void RPC (string methodName, PhotonTargets target, params object[] parameters) {
		gameObject.Call(methodName, parameters);
	}

	// Serializes to the other views of this viewID
	void Update () {
		if (!isMine) return;
		PhotonStream sent = new PhotonStream { isWriting = true };
		gameObject.Call("OnPhotonSerializeView", sent, new PhotonMessageInfo());
		foreach (PhotonView other in FindObjectsOfType(typeof(PhotonView)))
			if (other.viewID == viewID && other != this)
				other.gameObject.Call("OnPhotonSerializeView", new PhotonStream { data = new Queue<object>(sent.data) }, new PhotonMessageInfo());
	}
}
