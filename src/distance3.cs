/*
 * Chooses the dragon from the saved "dragon" index and switches the guard between two modes by
 * distance. Within 150 units it faces the dragon, pauses hoMove and shoots; otherwise it walks
 * with hoMove resumed. Static check3 exposes the current mode and is shared by all instances.
 */
using UnityEngine;

public class distance3 : MonoBehaviour {
	float dragonDistance;
	
	public	GameObject target;
	public GameObject guard1;
	public Rigidbody bulletPrefab;
	public GameObject Start_target;
	public float id;
	public static bool check3;
	public GameObject[] dragons;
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
		
		
		
		
		
		if (dragonDistance<=150)
		{
			// LookRotation needs a non-zero direction, and Slerp by deltaTime·6 turns gradually
			// rather than snapping.
			Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 6);
			guard1.GetComponent<hoMove>().Pause();
			guard1.GetComponent<Animation>().Play("shoot");
			check3=true;	          
		}
		// A distance of exactly 150 passes both tests, so walking wins and check3 ends false.
		if ( dragonDistance >= 150)
		{
			
			guard1.GetComponent<Animation>().Play ("walk");
			guard1.GetComponent<hoMove>().Resume();
			check3=false;
			
		}
		
		
		
		
		
		
		
	}
}
