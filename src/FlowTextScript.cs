using UnityEngine;

public class FlowTextScript : MonoBehaviour {
	void Start () {
		// Removes itself one second after its first frame.
		Destroy(gameObject, 1);
	}

	public void SetToTargetPosition (Transform target) {
		transform.position = target.position;
	}

	public void SetText (string text, Color color) {
		// Needs a UILabel on the same object.
		UILabel label = GetComponent<UILabel>();
		label.text = text;
		label.color = color;
	}
}
