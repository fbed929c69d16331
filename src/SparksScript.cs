/*
 * Removes this object one second after it starts.
 */
using UnityEngine;


public class SparksScript : MonoBehaviour {
	void Start () {
		Destroy(gameObject, 1);
	}
}
