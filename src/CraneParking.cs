using UnityEngine;

/// <summary>
/// Snaps the crane to parkingRef on "Parking" and back to mainref on "Back_Parking". parked and
/// backParked alternate, so each trigger fires once before the other one re-arms it.
/// </summary>
public class CraneParking : MonoBehaviour {
	RaycastHit hit;
	public GameObject parking;
	public GameObject parkingRef;
	public GameObject loaderarrow;
	public GameObject gamecontrol;
	Camera cam;
	public GameObject main;
	public GameObject mainref;
	public GameObject Craneplayer;
	public GameObject Mainpositionplayer;
	SmoothFollow smoothFollowScript;
	bool parked;
	bool  backParked;
	int trips;
	public bool end;	
	// Use this for initialization
	void Start () {
		trips=0;
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider col)
	{
			// parked starts false, so the first Parking hit is accepted; backParked also starts
			// false, so Back_Parking is accepted even before any Parking hit.
			if(col.collider.name=="Parking" && parked==false){
			
			// The parking trigger is switched off so it cannot fire again.
			col.collider.gameObject.SetActive(false);
			transform.rigidbody.isKinematic=true;
			loaderarrow.SetActive(false);
			transform.gameObject.GetComponent<Rotation>().enabled=false;
			gamecontrol.SetActive(false);

			// Only x and z come from the reference, so the crane keeps its own height.
			transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			transform.rotation=parkingRef.transform.rotation;
			
				
			// The camera target is refreshed before Craneplayer is activated.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			 Craneplayer.SetActive(true);
				
			parked=true;
			backParked=false;
			
			}
		 if(col.collider.name=="Back_Parking" && backParked==false)
			{
				
				
				// SetTar is sent both before and after the snap.
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
				col.collider.gameObject.SetActive(false);
			transform.rigidbody.isKinematic=true;
			loaderarrow.SetActive(false);
			transform.gameObject.GetComponent<Rotation>().enabled=false;
			gamecontrol.SetActive(false);
				transform.position=new Vector3(mainref.transform.position.x,transform.position.y,mainref.transform.position.z);
			transform.rotation=mainref.transform.rotation;
				
				
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			 Mainpositionplayer.SetActive(true);
				backParked=true;
				parked=false;
				// trips counts completed return trips and is not read anywhere in this class.
				trips++;
				
			
			}
		 


	}

}
