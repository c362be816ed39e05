/*
 * Keeps this object turned toward arrowTarget every frame. Each public method swaps arrowTarget
 * for one of the preset destination objects, so the object faces the new destination from the next
 * Update.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {
	

	public GameObject arrowTarget;
	public GameObject arrowmain;
	public GameObject first_Parking;
	public GameObject station;
	public GameObject truckparking;
	public GameObject crne_parkingFirst;
	public GameObject truck_parking_first;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// LookAt aims the forward axis at the target's current position, so a moving target is
		// followed.
		transform.LookAt(arrowTarget.transform);
		
	}
	public void BackTomain ()	
	{
		arrowTarget=arrowmain;
			
	}
	public void backToFirst_Parking ()	
	{
		arrowTarget=first_Parking;
			
	}
	public void back_station()
	{
		arrowTarget =station;

	}
	public void back_toTruckparking()
	{
		arrowTarget = truckparking;
	}
	public void backTOcrane_firstParking()
	{
		arrowTarget = crne_parkingFirst;
	}

	public void backto_truckfirst_parking()
	{
		arrowTarget = truck_parking_first;
	}
}
