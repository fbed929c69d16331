/*
 * Pushes itself forward once on spawn. On its first collision it spawns an effect, sends networked
 * damage to nearby colliders tagged "Fire", pushes nearby rigidbodies and then destroys itself.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {
	private Transform myTransform;
	public GameObject booEffectPrefab;
	private float damage = 35;
	private int radius = 15;
	// Use this for initialization
	void Start () {
		myTransform = transform;
		// Force is applied only here, so after launch the rocket moves under physics alone.
		gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 3500);
	}
	
	void OnCollisionEnter (Collision collision){
		GameObject effect = (GameObject)Instantiate(booEffectPrefab, myTransform.position, myTransform.rotation);

		Collider[] cols = Physics.OverlapSphere(myTransform.position, radius);
		foreach(Collider col in cols){
			if(col.gameObject.tag == "Fire"){
				float hitDamage = 0;
				// Distance is truncated to whole units. Within 10 units damage is 35 divided by
				// that distance: at 4.7 units dis is 4, giving 8.75. From 10 units out to the
				// 15-unit radius it is 0. Max(dis, 1) avoids division by zero and caps damage at
				// 35.
				int dis = (int)(Vector3.Distance(myTransform.position, col.transform.position));
				if(dis < 10){
					hitDamage = damage/System.Math.Max(dis, 1);
				}
				// Health is looked up two levels above the hit collider, so such colliders must
				// sit at least two levels deep.
				Health health = col.transform.parent.parent.GetComponent<Health>();
				
				if(health != null){
					PhotonView targetView = health.GetComponent<PhotonView>();
					if(targetView != null){
						int viewId = gameObject.GetComponent<PhotonView>().viewID;
						// AllBuffered also delivers the damage call to players who join later; the
						// rocket's own view ID is passed along with the amount.
						targetView.RPC("TakeDamage",PhotonTargets.AllBuffered, hitDamage, viewId);
					}
				}
			}
			
			if(col.GetComponent<Rigidbody>() ){
				col.transform.GetComponent<Rigidbody>().AddForceAtPosition(transform.forward.normalized * 100, col.transform.position);			
			}
		}
		
		Destroy(gameObject);
		Destroy(effect, 3);	
	}
}
