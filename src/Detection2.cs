using UnityEngine;

/// <summary>
/// Spawns a flame effect on hitting ground, the finish, or one of the named vehicles. Hitting one
/// of the named vehicles also removes the controls.
/// </summary>
public class Detection2 : MonoBehaviour {
	public GameObject controls;
public GameObject falmes_pref;
public GameObject speed;
GameObject flames;
public int i;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col)
	{
	
		if(col.collider.tag== "Finish" || col.collider.tag=="ground" ||col.gameObject.name=="tank" || col.gameObject.name=="tank1" ||col.gameObject.name=="helinew" || col.gameObject.name=="ArmyHeli")
		{
			// The template is activated only for the copy to start active; the clone is removed
			// after 2.3 seconds.
			falmes_pref.gameObject.transform.position = transform.position;
			falmes_pref.gameObject.SetActive(true);
			flames = Instantiate(falmes_pref,transform.position, transform.rotation)as GameObject;
			falmes_pref.gameObject.SetActive(false);
			Destroy (flames,2.30f);
		}

		// Matches by object name, so renaming tank, tank1, helinew or ArmyHeli in the scene stops
		// this branch from firing.
		if(col.gameObject.name=="ArmyHeli" || col.gameObject.name=="helinew" || col.gameObject.name=="tank"||col.gameObject.name=="tank1")
		{

			Destroy(controls.gameObject);
		}
		
	}
}
