/*
 * Chooses the target from dragons by the saved "dragon" index, then shows the instruction text
 * once the target comes within 216 units. Nothing here hides it again.
 */
using UnityEngine;

public class distace5 : MonoBehaviour {

	float distance;
	public GameObject[] dragons;
	public GameObject target;
	public float id;
	public TextMesh instruction;

	// Use this for initialization
	void Start () {
		
		id = PlayerPrefs.GetInt("dragon");
		// Any other stored value keeps the target assigned in the Inspector.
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


		distance = Vector3.Distance (transform.position, target.transform.position);
		
		if (this.distance <= 216) {

			instruction.gameObject.SetActive(true);
			instruction.text="Tap on the target guards";
			
		}
		
		
		
		
		
		
	}
}
