/*
 * Within 161 units of the dragon chosen by the saved "dragon" index, the guard turns toward it and
 * plays its shoot animation; farther away it plays idle. The static check flag records which state
 * holds.
 */
using UnityEngine;

public class distance : MonoBehaviour {
	float dragonDistance;
	public	GameObject target;
	public GameObject guard1;
	public Rigidbody bulletPrefab;
	public float id;
	public static bool check;
	public GameObject[] dragons;
	bool one;
	bool two;

	// Use this for initialization
	void Start () {

		id = PlayerPrefs.GetInt("dragon");
		if (id == 0)
		{
			target = dragons[0];
		}
		if (id == 1)
		{
			target = dragons[1];
		}
		if (id == 2)
		{
			target = dragons[2];
		}
	
	}
	
	// Update is called once per frame
	void Update () {

					
				dragonDistance = Vector3.Distance (transform.position, target.transform.position);
		
		if (dragonDistance<=161)
		{


						Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
						// Slerp by deltaTime·6 turns part of the remaining gap each frame, for
						// example 0.1 of it at 60 fps.
						transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 6);
				
						guard1.GetComponent<Animation>().Play("shoot");
						check=true;
              
				}
				// At exactly 161 both branches run and idle wins, leaving check false.
				if ( dragonDistance >= 161)
				{
				
						guard1.GetComponent<Animation>().Play("idle");
						check=false;
				
				}		
		
	}
}
