using UnityEngine;


public class VehicleController : MonoBehaviour {
	
	public GameObject excavator1;// gameObject means it is a reference for Excavator1 game Object
	public GameObject dumper1;
	public GameObject dumper2;
	public GameObject dumper;
	public GameObject[] exc;
	
	/// <summary>
	/// The dumper stays kinematic, unmoved by physics, until ChangeCar hands control to it.
	/// </summary>
	void Start () {
		dumper.rigidbody.isKinematic = true;
		ActiveExc ();
		GetComponent<AudioListener> ().enabled= true;
	}

	public void ActiveExc()
	{
		// Keeps only the excavator whose index matches the saved "choice"; the others are hidden.
		for(var i=0;i<exc.Length;i++)
		{
			if (i != PlayerPrefs.GetInt ("choice")) {
				exc[i].SetActive(false);				
			}
			else
			{
			}
		}
	}
	void Update () {

	}
	
	public void ChangeCar () { //changing control from Excavator to Truck Dumber:
		
		// Physics must be turned on before the controller drives it, or the body would not
		// respond.
		dumper.rigidbody.isKinematic = false;  
		dumper.GetComponent<CarController> ().enabled = true;//enabling CarController script
		// Default is called after enabling, so its state is reset once the controller is active.
		dumper.GetComponent<CarController> ().Default ();
		dumper.GetComponent<Rotation> ().enabled = true;//changing the rotation control
    } 

	public void SecondCar () { //changing control from Excavator to Truck Dumber:
		dumper1.rigidbody.isKinematic = false;  
		dumper1.GetComponent<CarController> ().enabled = true;//enabling CarController script
		dumper1.GetComponent<CarController> ().Default ();
		dumper1.GetComponent<Rotation> ().enabled = true;//changing the rotation control

    } 
	public void finalCar () { //changing control from Excavator to Truck Dumber:
		
		dumper2.rigidbody.isKinematic = false;  
		dumper2.GetComponent<CarController> ().enabled = true;//enabling CarController script
		dumper2.GetComponent<CarController> ().Default ();
		dumper2.GetComponent<Rotation> ().enabled = true;//changing the rotation control
    } 

	/// <summary>
	/// Parameter a is ignored; both vehicles receive the ApplyBreaks message without arguments.
	/// </summary>
	public void ApplyBreaks (bool a) {
		excavator1.SendMessage("ApplyBreaks");
		dumper.SendMessage("ApplyBreaks");

	} 
}
