using UnityEngine;

public class Health : MonoBehaviour {
	public float health = 100;

	[RPC]
	public void TakeDamage (float damage, int attackerViewId) {
		// Nothing clamps health, so it can go below zero.
		health -= damage;
	}
}
