/*
 * Picks the dragon by the saved "dragon" index. Within 150 units the guard turns toward it, its
 * hoMove is paused and shoot plays; beyond that, walk plays and hoMove resumes. check1 is static,
 * so every instance writes the same flag.
 */
using UnityEngine;

public class distance2 : MonoBehaviour {
	float dragonDistance;
	
	public	GameObject target;
	public GameObject guard1;
	public Rigidbody bulletPrefab;
	public GameObject Start_target;
	public float id;
	public static bool check1;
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
			Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			// With deltaTime·6 as the factor, about 0.1 of the remaining turn is covered per frame
			// at 60 fps.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 6);
			guard1.GetComponent<hoMove>().Pause();
			guard1.GetComponent<Animation>().Play("shoot");
			check1=true;	          
		}
		// At exactly 150 both branches run, so the guard ends up walking with check1 false.
		if ( dragonDistance >= 150)
		{
				
			guard1.GetComponent<Animation>().Play ("walk");
			guard1.GetComponent<hoMove>().Resume();
			check1=false;
				
		}
						
		
		
		
		
		
		
	}
}
