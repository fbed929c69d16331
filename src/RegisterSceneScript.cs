/*
 * Collects a user name, email and password from the scene's input fields, sends them as an escaped
 * query-string request and shows the outcome in a status text. Start must run before the buttons
 * are used so the field references exist. BtnRegister builds the request URL into a field that the
 * SendRegistration coroutine then reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RegisterSceneScript : MonoBehaviour {
	InputField inputFieldUserName;
	InputField inputFieldEmail;
	InputField inputFieldPassword;
	Text textRegister;
	string url = "http://registration.example/r.php";
	string requestUrl;

	void Start () {
		inputFieldUserName = GameObject.Find("InputFieldName").GetComponent<InputField>();
		inputFieldEmail = GameObject.Find("InputFieldEmail").GetComponent<InputField>();
		inputFieldPassword = GameObject.Find("InputFieldPassword").GetComponent<InputField>();
		textRegister = GameObject.Find("TextRegister").GetComponent<Text>();
	}

	public void BtnRegister(){
		Debug.Log("register");
		if(string.IsNullOrEmpty (inputFieldUserName.text) || 
		   string.IsNullOrEmpty (inputFieldEmail.text) || 
		   string.IsNullOrEmpty (inputFieldPassword.text)){
						textRegister.text = "fields are empty";
				}
		else{
			// Each value is URL-escaped so spaces or '&' in the input cannot break the query
			// string; the URL is kept in a field because the coroutine reads it.
			requestUrl = url+"?username="+WWW.EscapeURL(inputFieldUserName.text)+"&password="+WWW.EscapeURL(inputFieldPassword.text)+"&email="+WWW.EscapeURL(inputFieldEmail.text);
			StartCoroutine(SendRegistration());
		}
	}
	
	public void BtnBack(){
		Application.LoadLevel("StartScene");
	}

	IEnumerator SendRegistration(){
		textRegister.text = "loading...";
		// Запрос
		WWW request = new WWW( requestUrl );

		// Ответ
		yield return request;
		
		if( request.error != null ) {
			textRegister.text = "error";
		} else {
			// Only the first character of the reply is compared, since Remove(1) keeps just
			// character 0. A reply starting with "d" means the name is taken and any other reply
			// counts as success. A non-empty reply is assumed, because Remove(1) on an empty
			// string throws.
			if(request.text.Remove(1) == "d"){
				textRegister.text = "name already exists";
			} else {
				textRegister.text = "user created";
				Application.LoadLevel("LoginScene");
			}
		}
	}

	void Update () {
	
	}
}
