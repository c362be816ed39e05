using UnityEngine;

/// <summary>
/// Holds a tower list for scene wiring; it runs no logic.
/// </summary>
public class collision_detect : MonoBehaviour {

	public GameObject[] towers;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
