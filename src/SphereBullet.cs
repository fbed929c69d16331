/*
 * Resolves a shot at once with a 100-unit raycast against layer mask 1 (the Default layer only).
 * It pushes any hit rigidbody not tagged "Player" or "Fire", spawns sparks that match the surface
 * it hit, and destroys itself in the same frame.
 */
using UnityEngine;

public class SphereBullet : MonoBehaviour {
	private RaycastHit hit;
	public GameObject sparksMinigunPrefab;
	public GameObject sparksGroundPrefab;

	void Start () {
		if(Physics.Raycast(transform.position, transform.forward , out hit, 100, 1)){
			
			if(hit.transform.gameObject.tag!="Player" && hit.transform.gameObject.tag!="Fire" && hit.transform.GetComponent<Rigidbody>()){
				hit.transform.GetComponent<Rigidbody>().AddForceAtPosition(transform.forward * 100, hit.point);
			}
			
			if(hit.collider.gameObject.tag =="Fire"){
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal); 
		
			// The 0.001 offset along the normal lifts the sparks off the surface, and the rotation
			// aligns their up axis with the normal.
			Instantiate(sparksMinigunPrefab, hit.point + (hit.normal*0.001f), rotation);
			}
			
			if(hit.collider.gameObject.tag !="Fire"){
				Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				Instantiate(sparksGroundPrefab, hit.point + (hit.normal*0.001f), rotation);
			}
		}
		Destroy(gameObject);
	}
}
