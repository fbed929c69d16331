/*
 * Hides this object's mesh at start while the object itself stays in place.
 */
using UnityEngine;

public class RespawnScript : MonoBehaviour {
	void Start () {
		gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
}
