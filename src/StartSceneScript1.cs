/*
 * Start menu that pre-fills the name field with the operating-system user name. On login with a
 * non-empty name it sets that name as the Photon player name and loads build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StartSceneScript1 : MonoBehaviour {
	private InputField nameField;
	private string userName;
	void OnEnable () {
		nameField = GameObject.Find("InputFieldName").GetComponent<InputField>();
		userName = Environment.UserName;
		nameField.text = userName;
	}

	void Update(){
	}

	public void BtnLogin(){
		if (string.IsNullOrEmpty (nameField.text)) {
			Debug.Log(" Enter name !!");
		}else {
			PhotonNetwork.playerName = nameField.text;
			Application.LoadLevel(1);
			Debug.Log("login" + nameField.text);
		}


	}
	public void BtnRegister(){
		Debug.Log("register");
	}


	public void BtnExit(){
		Debug.Log("exit");
		Application.Quit();
	}
}
