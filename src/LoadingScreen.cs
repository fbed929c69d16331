using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {
	public static LoadingScreen Instance;
	public UILabel label;

	void Awake () {
		Instance = this;
	}

	public IEnumerator LabelUpdate () {
		string text = label.text;
		// The text at start is the base; dots cycle 0, 1, 2, 3, one step per frame, forever.
		for (int dots = 0; ; dots = (dots + 1) % 4) {
			label.text = text + new string('.', dots);
			yield return null;
		}
	}
}
