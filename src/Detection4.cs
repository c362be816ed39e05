/*
 * Handles the bus's crash sound and its parking bays. Entering a trigger named Parking0 to
 * Parking3 freezes the body, snaps it onto that bay's reference point and lights bay markers. A
 * delay coroutine then pauses the car for three seconds before the main camera is told to switch
 * vehicles, or, for Parking3, before the success dialog opens. OnCollisionEnter and
 * OnCollisionExit share isCollided, so one contact plays one crash sound.
 */
using UnityEngine;
using System.Collections;

public class Detection4 : MonoBehaviour {
	
	RaycastHit hit;
	private int life=150;
	public GameObject parking0;
	public GameObject parkingRef0;
	public GameObject parking1;
	public GameObject parkingRef1;
	public GameObject parking;
	public GameObject parkingRef;
	public GameObject greenparking;
	public GameObject greenparkingRef;
	public GameObject rod1;
	public GameObject rod2;
	
	private bool parked2=false;
	private bool parked1=false;
	private bool parked0=false;
	private Camera cam;
	private AudioClip crash;
	public int lifeCount;
	private bool isCollided=false;
	void Start()
	{
		cam=GameObject.FindWithTag("MainCamera").camera;
		// Loaded by name from a Resources folder, and Resources.Load returns null when no asset
		// named collides is found there.
		crash=(AudioClip)Resources.Load("collides");
	}
	
	void Update () {
	
	}
	/// <summary>
	/// The four Delay coroutines share one shape: they stop CarController and Rotation at once and
	/// wait t seconds. Three of them then message the main camera and its parents through
	/// SendMessageUpwards and call a VehicleController method to move on. Delaygreen opens the
	/// success dialog instead.
	/// </summary>
	IEnumerator Delay(float t) 
	{
		
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled = false;
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget");
		GameObject.FindWithTag ("MainCamera").GetComponent<VehicleController>().ChangeCar();
	}
	IEnumerator Delay0(float t) 
	{
		
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled = false;
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
		GameObject.FindWithTag ("MainCamera").GetComponent<VehicleController>().finalCar();
	}
	IEnumerator Delay1(float t) 
	{
		
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled = false;
		yield return new WaitForSeconds(t);
		// After Parking1, the rods are swapped before the camera moves on.
		rod1.SetActive(false);
		rod2.SetActive(true);
		
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget1");
		GameObject.FindWithTag ("MainCamera").GetComponent<VehicleController>().SecondCar();
	}
	IEnumerator Delaygreen(float t) 
	{
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled = false;
		TimeController.isGamePaused = true;
		yield return new WaitForSeconds(t);
		
		cam.GetComponent<GameDialogs>().Dia_Success();
		GetComponent<CarController> ().Pause (true);
		GetComponent<Rotation> ().enabled = false;
	}

	void OnCollisionEnter(Collision col)
	{	
		// Ground and parkref contacts are ignored. isCollided keeps a long contact from replaying
		// the clip until OnCollisionExit clears it on any contact that is not ground.
		if(col.collider.tag != "ground" && col.collider.tag != "parkref"  && !isCollided)
		{
			audio.PlayOneShot(crash);
			Debug.Log ("Bus Takra with Cone "+ life);
			isCollided = true;
		}
	}

	void OnCollisionExit(Collision col){
		if(col.collider.tag != "ground"){
			isCollided = false;
		}
	}

	
	void OnTriggerEnter(Collider col)
	{
		
		Debug.Log(col.collider.name);
		// Parking0 is guarded by parked0, which is never set, so this bay can fire again.
		// Parking1 checks parked1, which Parking0 sets.
		if(col.collider.name=="Parking0" && !parked0)
		{
			
			
			// The body is made kinematic first so physics forces no longer move it. The snap then
			// keeps the bus's own Y, takes only X and Z from the reference and copies the
			// reference rotation.
			rigidbody.isKinematic = true;
			transform.position=new Vector3(parkingRef0.transform.position.x,transform.position.y,parkingRef0.transform.position.z);
			transform.rotation=parkingRef0.transform.rotation;
			parked1=true;
			parking0.SetActive(true);
			parking1.SetActive(true);
			StartCoroutine("Delay0",3);
			
		}
		
		if(col.collider.name=="Parking1" && !parked1)
		{
			
			
			rigidbody.isKinematic = true;
			transform.position=new Vector3(parkingRef1.transform.position.x,transform.position.y,parkingRef1.transform.position.z);
			transform.rotation=parkingRef1.transform.rotation;
			parked1=true;
			parking1.SetActive(true);
			parking.SetActive(true);
			StartCoroutine("Delay1",3);
			
		}
		
		
		if(col.collider.name=="Parking2" && !parked2)
		{
			
			rigidbody.isKinematic = true;
			transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			transform.rotation=parkingRef.transform.rotation;
			parked2=true;
			parking.SetActive(true);
			greenparking.SetActive(true);
			StartCoroutine("Delay",3);
			
		}
		
		
		// Parking3 has no guard flag, so each entry snaps the bus and starts Delaygreen again. It
		// sets parked2, which also blocks Parking2 afterwards.
		if(col.collider.name=="Parking3")
		{
			
			rigidbody.isKinematic = true;
			transform.position=new Vector3(greenparkingRef.transform.position.x,transform.position.y,greenparkingRef.transform.position.z);
			transform.rotation=greenparkingRef.transform.rotation;
			parked2=true;
			greenparking.SetActive(true);
			StartCoroutine("Delaygreen",3);
		}
		
	}
	
	
}
