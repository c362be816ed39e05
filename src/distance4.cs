/*
 * Points the "police" object at a chosen dragon and plays its shoot animation while the dragon is
 * within 197 units, otherwise idle, and reports which of the two it is doing through the static
 * check1 flag.
 */
using UnityEngine;

public class distance4 : MonoBehaviour
{
	public float id;
	public GameObject[] dragons;
	public GameObject target;
	float distance;
	public static  bool check1;
	

	void Start () 
	{
		// The saved "dragon" index picks the target; any value other than 0, 1 or 2 leaves target
		// as it was set in the Inspector.
		id = PlayerPrefs.GetInt("dragon");
			
		if (id == 0) 
		{
			target =dragons[0];
		}

		if (id == 1) 
		{
			target =dragons[1];
		}

		if (id == 2) 
		{
			target =dragons[2];
		}
	}
	
	void Update () 
	{
	    		if(gameObject.name == "police" )
		{
						distance = Vector3.Distance (GameObject.Find("police").transform.position, target.transform.position);
				Debug.Log(distance);
				if(gameObject.name == "police" && distance <= 197 )
				{
						Quaternion rotation = Quaternion.LookRotation (target.transform.position -GameObject.Find ("police").transform.position);
						GameObject.Find ("police").transform.rotation = Quaternion.Slerp (GameObject.Find ("police").transform.rotation, rotation, Time.deltaTime * 6);
                        GameObject.Find("police").GetComponent<Animation>().Play("shoot");
						check1 = true;
				}

		}
		// This check runs on every object carrying the script and uses the last distance computed;
		// on objects not named "police", distance stays 0, so it never fires there.
		if(distance >= 197)
		{
			GameObject.Find("police").GetComponent<Animation>().Play("idle");
			check1 = false;
		}
	}
}
