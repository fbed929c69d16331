/*
 * Main menu that goes straight to car selection when the stored "auth" flag is 1; otherwise it
 * offers login, registration and exit.
 */
using UnityEngine;

public class StartSceneScript : MonoBehaviour {
	void Start () {
		int auth = PlayerPrefs.GetInt ("auth",0);

		if(auth == 1){
			Application.LoadLevel("SelectCarScene");
		}
	}

	public void BtnLogin(){
		Application.LoadLevel("LoginScene");
	}
	
	public void BtnRegister(){
		Application.LoadLevel("RegisterScene");
	}

	public void BtnExit(){
		Application.Quit();
	}

}
