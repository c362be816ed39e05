using UnityEngine;

public class mode_selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void war_ftn(){
		Application.LoadLevel("LevelSelection");
	}
	public void survival(){
		// Index 9 is the survival scene that distance_helicopter checks for.
		Application.LoadLevel(9);
	}
}
