/*
 * Keeps a kill and death count for each player and syncs it to other clients through Photon
 * serialization. Only the locally owned copy loads these counts from PlayerPrefs, keyed by player
 * name, and saves them back. Remote copies take their name from the GameObject and receive their
 * counts from the stream.
 */
using UnityEngine;

public class Scores : Photon.MonoBehaviour {
	
	private PhotonView pv;
	
	public int playerK;
	public int playerD;
	public string cName;
	
	private bool flag;
	private float timer;
	
	public string s;
	
	void Start () {
		pv = gameObject.GetComponent<PhotonView>();
		if(pv.isMine){
			cName = PhotonNetwork.playerName;
			playerK = PlayerPrefs.GetInt(cName+"K", 0);
			playerD = PlayerPrefs.GetInt(cName+"D", 0);
		}
		else{
			cName = gameObject.name;
		}
	}

	public void ShowCarScores(){
		foreach(Scores b in FindObjectsOfType(typeof(Scores))) {
			// s is never cleared here, so repeated calls keep appending "name - kills - deaths"
			// lines.
			s += b.cName + " - " + b.playerK.ToString() + " - "+ b.playerD.ToString() + "\n";
		}
	}
	
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// The read order must match the write order: kills, then deaths, then name.
		if(stream.isWriting){
			stream.SendNext(playerK);
			stream.SendNext(playerD);
			stream.SendNext(cName);
		}else{
			playerK = (int)stream.ReceiveNext();
			playerD = (int)stream.ReceiveNext();
			cName = (string)stream.ReceiveNext();
		}
		
	}
	
	[RPC]
	public void AddK(bool _a){
		if(_a){
			playerK = playerK + 1;
			if(pv.isMine){
				PlayerPrefs.SetInt(cName+"K", playerK);
			}
		}
	}
	
	public void AddD(){
		playerD = playerD + 1;
		if(pv.isMine){
			PlayerPrefs.SetInt(cName+"D", playerD);
		}
	}
}
