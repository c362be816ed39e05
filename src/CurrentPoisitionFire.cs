/*
 * Each frame, in scene index 5 or 4, turns off the box colliders of the first two or three barrels
 * while any of the three dragons reports check as true, and turns them back on otherwise; in other
 * scenes nothing changes. dragons needs three entries that have ground_detection, and barrels
 * needs two or three entries that have a BoxCollider.
 */
using UnityEngine;

public class CurrentPoisitionFire : MonoBehaviour {
public GameObject j;
public GameObject[]barrels;
public GameObject[] dragons;
public float id;
bool a;
bool b;
bool  c;
	// Use this for initialization
	void Start () {
		// The saved dragon number is stored as a float and is not read elsewhere in this class.
		id=PlayerPrefs.GetInt("dragon");
	}
	
	// Update is called once per frame
	void Update () {
		switch(Application.loadedLevel)
		{
		
		case 5 :
			{
				if(dragons[0].GetComponent<ground_detection>().check==true || dragons[1].GetComponent<ground_detection>().check==true ||dragons[2].GetComponent<ground_detection>().check==true )
				{
				
					barrels[0].GetComponent<BoxCollider>().enabled=false;
					barrels[1].GetComponent<BoxCollider>().enabled=false;
				
				}
				else if(dragons[0].GetComponent<ground_detection>().check==false ||dragons[1].GetComponent<ground_detection>().check==false ||dragons[2].GetComponent<ground_detection>().check==false )
				{
					// Reached only when all three checks are false, because the any-true test
					// above has already failed.
					barrels[0].GetComponent<BoxCollider>().enabled=true;
					barrels[1].GetComponent<BoxCollider>().enabled=true;

				}

			}

			break;
		
		case 4:
						{
							
							if(dragons[0].GetComponent<ground_detection>().check==true || dragons[1].GetComponent<ground_detection>().check==true ||dragons[2].GetComponent<ground_detection>().check==true )
							{
								
								barrels[0].GetComponent<BoxCollider>().enabled=false;
								barrels[1].GetComponent<BoxCollider>().enabled=false;
								barrels[2].GetComponent<BoxCollider>().enabled=false;
									}
							else if(dragons[0].GetComponent<ground_detection>().check==false ||dragons[1].GetComponent<ground_detection>().check==false ||dragons[2].GetComponent<ground_detection>().check==false )
							{
								barrels[0].GetComponent<BoxCollider>().enabled=true;
								barrels[1].GetComponent<BoxCollider>().enabled=true;
								barrels[2].GetComponent<BoxCollider>().enabled=true;
								
							}

						}

			break;

default:	
	            break;

}

}
}
