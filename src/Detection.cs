/*
 * Drives a vehicle through scripted stops. Each frame a downward ray looks for Parking1 and, once,
 * snaps the vehicle onto parkingRef and opens the success dialog after a delay. Trigger entries
 * start traffic-light stops: red signals, tweened traffic, a kinematic body and
 * TimeController.isGamePaused set. Each stop is released by a coroutine that shows green signals
 * and a later one that hides them. In levels 4 and 6 a petrol alert and a station snap also run,
 * and every stop has its own bool so it fires once.
 */
using UnityEngine;
using System.Collections;

public class Detection : MonoBehaviour {
	
	RaycastHit hit;
	public GameObject back;
	public GameObject ApplyBrakes;
	public GameObject traffic1;
	public GameObject traffic2;
	public GameObject GuiObjects;
	public GameObject traffic3;
	public GameObject traffic4;
	public GameObject parking;
	public GameObject parkingRef;
	bool parked;
	bool parked1;
	public GameObject[] signal;
	public GameObject green_signal;
	public GameObject[] green_signal2;
	public GameObject[] new_green2;
	public GameObject TRAFFIC6;
	public GameObject TRAFFIC7;
	public GameObject station_parking;
	public GameObject ref_parking_station;
	public GameObject front_park1;
	public GameObject back_park1;
	bool park3;
	bool park2;
	bool park41;
	bool park6;
	Camera cam;	
	bool stationParked;
	public GameObject[] new_signals;
	public GameObject alert;
	public GameObject fuel_btn;
	public GameObject health1;
	public GameObject arrow_truck;
	// Use this for initialization
	void Start () {
		// Needs an object tagged MainCamera when Start runs; Delay reads GameDialogs from it.
		cam=GameObject.FindWithTag("MainCamera").camera;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// Local up in world space, so the 20-unit ray follows the vehicle's tilt rather than world
		// down.
		Vector3 up= transform.TransformDirection(Vector3.up);
		if (Physics.Raycast (transform.position, -up, out hit, 20))
			{
			Debug.Log(hit.collider.name);
			if(hit.collider.name=="Parking1" && parked==false){
				rigidbody.isKinematic=true;
				// Keeps the current height and takes only x and z from parkingRef.
				transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
				transform.rotation=parkingRef.transform.rotation;
				parked=true;
				parking.SetActive(true);
				// Started by name, so the string must match Delay; the 2 becomes t.
				StartCoroutine("Delay",2);
		
					}
			}
	}
	/// <summary>
	/// Pauses at once and leaves isGamePaused set; after t seconds only the success dialog follows.
	/// </summary>
	IEnumerator Delay(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled=false;
		TimeController.isGamePaused=true;
		yield return new WaitForSeconds(t);

		cam.GetComponent<GameDialogs>().Dia_Success();
		
	}
	public void OnTriggerEnter(Collider col)
	{
		Debug.Log(col.collider.name);
			// The flag is set first, so later entries while the stop runs do nothing.
			if(col.collider.name=="DelayforTraffic" && parked1==false){
			parked1=true;
				
			traffic1.GetComponent<TweenPosition>().enabled=true;
		
			traffic2.GetComponent<TweenPosition>().enabled=true;
				GuiObjects.SetActive(false);
				ApplyBrakes.SetActive(true);
				rigidbody.isKinematic=true;
				
				// signal entries 0 and 1 belong to this stop and entries 2 and 3 to the second, so
				// signal needs four entries.
				for(int i=0; i<=1;i++){
					signal[i].SetActive(true);
				}

				TimeController.isGamePaused=true;
				// Timeline: red and paused on entry, green and unpaused 8 seconds later, and green
				// hidden by st0p 5 seconds after that.
				StartCoroutine("DelayforTraffic",8);


			}
		if(Application.loadedLevel==4 || Application.loadedLevel==6){
			if(col.collider.name=="Stationparking" && stationParked==false){
				
				Debug.Log("Staion Parking");
				rigidbody.isKinematic=true;
				transform.position=front_park1.transform.position;
				transform.rotation=front_park1.transform.rotation;
				
				back.transform.position=back_park1.transform.position;
				back.transform.rotation=back_park1.transform.rotation;
				station_parking.SetActive(false);
				// Always true here, because the enclosing test already checks the same levels.
				if(Application.loadedLevel==4 || Application.loadedLevel==6)
				{
					// Needs an object tagged truck with at least six children.
					GameObject.FindWithTag("truck").transform.GetChild(5).gameObject.SetActive(false);
				}
				fuel_btn.SetActive(true);
				GuiObjects.SetActive(false);
				GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=false;
				GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic=true;
				stationParked=true;
				
			}
		}
		
		
		// Unlike the third stop, this one is not limited by level and leaves its trigger active.
		if(col.collider.name=="DelayforTraffic2" && park2==false){
			
				traffic3.GetComponent<TweenPosition>().enabled=true;
				traffic4.GetComponent<TweenPosition>().enabled=true;
			GuiObjects.SetActive(false);
			ApplyBrakes.SetActive(true);
			rigidbody.isKinematic=true;

			for(int i=2; i<=3;i++){
				signal[i].SetActive(true);
			}
			TimeController.isGamePaused=true;
			park2=true;
			StartCoroutine("DelayforTraffic2",8);

		}
		if(Application.loadedLevel==3 || Application.loadedLevel==4){
			if(col.collider.name=="DelayforTraffic3" && park3==false){
				
				col.collider.gameObject.SetActive(false);
				TRAFFIC6.GetComponent<TweenPosition>().enabled=true;
				TRAFFIC7.GetComponent<TweenPosition>().enabled=true;
				GuiObjects.SetActive(false);
				ApplyBrakes.SetActive(true);
				rigidbody.isKinematic=true;


				// Covers the whole array, so an empty new_signals shows no red signals.
				for(int i=0; i<=new_signals.Length-1;i++){
					new_signals[i].SetActive(true);
				}


				TimeController.isGamePaused=true;
				park3=true;
				StartCoroutine("DelayforTraffic3",8);
				
			}
		}
		
		
		if(Application.loadedLevel==4 || Application.loadedLevel==6){
			
			if(col.collider.name=="petrol_signal" && park41==false)
			{
				Debug.Log("petrol_signal");
				col.collider.gameObject.SetActive(false);
				transform.rigidbody.isKinematic=true;
				GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=false;
				GuiObjects.SetActive(false);
				park41=true;
				alert.SetActive(true)	;
				// The station parking is shown here and hidden again when Stationparking is
				// entered.
				station_parking.SetActive(true);
				TimeController.isGamePaused=true;
				StartCoroutine("delay6");
				
			}
			
		}

		
		
	}
	/// <summary>
	/// After 6 seconds, restores control and the GUI and calls back_station on the arrow's
	/// TargetPod.
	/// </summary>
	IEnumerator delay6()
	{
		yield return new WaitForSeconds(6);
		alert.SetActive(false);
		health1.SetActive(true);
		transform.rigidbody.isKinematic=false;
		GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=true;
		
		GuiObjects.SetActive(true);
		arrow_truck.GetComponent<TargetPod>().back_station();
		TimeController.isGamePaused=false;
	}
	
		IEnumerator DelayforTraffic2(float t)
		{
		
		yield return new WaitForSeconds(t);
		
		GuiObjects.SetActive(true);
		ApplyBrakes.SetActive(false);
		rigidbody.isKinematic=false;
		for(int i=2; i<=3;i++){
			signal[i].SetActive(false);
		}
		for(int i=0; i<=green_signal2.Length-1 ;i++){
			green_signal2[i].SetActive(true);
		}
		StartCoroutine("st0p1");
		
		
		TimeController.isGamePaused=false;
	}
	
		IEnumerator DelayforTraffic3(float t)
		{
		
		yield return new WaitForSeconds(t);
		
		GuiObjects.SetActive(true);
		ApplyBrakes.SetActive(false);
		rigidbody.isKinematic=false;
		for(int i=0; i<=new_signals.Length-1;i++){
			new_signals[i].SetActive(false);
		}
		for(int i=0; i<=new_green2.Length-1;i++){
			new_green2[i].SetActive(true);
		}
		
		StartCoroutine("st0p2");
		
		
		TimeController.isGamePaused=false;
	}
	
	IEnumerator DelayforTraffic(float t) //delay to traffic light 1
	{
		
		yield return new WaitForSeconds(t);
		
		GuiObjects.SetActive(true);
		ApplyBrakes.SetActive(false);
		rigidbody.isKinematic=false;
		for(int i=0; i<=1;i++){
				signal[i].SetActive(false);
		}

		green_signal.SetActive(true);
		StartCoroutine("st0p");
	
		TimeController.isGamePaused=false;
	}
	/// <summary>
	/// Not called from this class.
	/// </summary>
	public void stopTraffic2()
	{
		traffic2.SetActive(false);

	}
	public void stopTraffic1()
	{
		traffic1.SetActive(false);

	}
	IEnumerator st0p()
	{
		yield return new WaitForSeconds(5);
		green_signal.SetActive(false);
		
	}
	IEnumerator st0p1()
	{
		yield return new WaitForSeconds(5);
		
		for(int i=0; i<=green_signal2.Length-1 ;i++){
			green_signal2[i].SetActive(false);
		}
		
	}
	IEnumerator st0p2()
	{
		yield return new WaitForSeconds(5);
		
		for(int i=0; i<=new_green2.Length-1 ;i++){
			new_green2[i].SetActive(false);
		}
		// The third stop also hides its traffic once the green phase ends.
		TRAFFIC6.SetActive(false);
		TRAFFIC7.SetActive(false);
	}
}
