/*
 * Each frame casts a short forward ray from a raised point and sets front_park once it hits a
 * collider tagged front_collider.
 */
using UnityEngine;

public class TrafficCollision : MonoBehaviour {


	RaycastHit hit;
	public float pivot;
	public float length;
	Vector3 fwd;

	public bool front_park;

	// Use this for initialization
	void Start () {
	
	}
	void Update(){
		fwd = transform.TransformDirection(Vector3.forward);

		Debug.DrawRay(transform.position + transform.up * pivot, fwd * length, Color.red);

		// Hit range is fixed at 1.5, so length only changes the drawn debug ray; nothing here
		// resets front_park.
		if (Physics.Raycast(transform.position + transform.up * pivot, fwd * length, out hit, 1.5f)) {
			if (hit.collider.tag == "front_collider") {
				Debug.Log ("front parking");
				front_park = true;
			}
		}
	}
}
