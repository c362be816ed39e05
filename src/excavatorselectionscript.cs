/*
 * Runs a two-entry vehicle selection screen in which exnumber 1 is the free yellow excavator and 2
 * is the red one costing 5000. Each frame it writes exnumber-1 to the "choice" pref and shows the
 * matching models, price and buy button. It then handles clicks on named colliders for browsing,
 * buying and starting the level. Purchases read and write "Cash" and "redtruckstatus" in
 * PlayerPrefs.
 */
using UnityEngine;
public class excavatorselectionscript : MonoBehaviour
{

	private Ray ray;
	private RaycastHit hit;
	private int exnumber;
	public TextMesh price;
	public TextMesh cash;
	public GameObject red;
	public GameObject yellow;
	public GameObject buy;
	public GameObject cashdialog;
	public GameObject Okbutton;
	public GameObject yelowbusbar;
	public GameObject whitebusbar;


	void Start ()
	{
		exnumber = 1;
		Debug.Log (PlayerPrefs.GetInt ("Cash"));
		cash.text = PlayerPrefs.GetInt ("Cash") + "$";

	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape returns to the previous scene in build order.
			Application.LoadLevel (Application.loadedLevel - 1);	
		}



				// Stored every frame, so the next scene reads the entry shown last, 0 or 1.
				PlayerPrefs.SetInt ("choice", exnumber-1);

		if (exnumber == 1)
		{
			buy.SetActive(false);
			yellow.SetActive (true);
			yelowbusbar.SetActive(true);
			whitebusbar.SetActive(false);
			red.SetActive (false);
			price.text = "0$";

		}
		else if(exnumber == 2)
		{


			yellow.SetActive (false);
			yelowbusbar.SetActive(false);
			red.SetActive (true);
			whitebusbar.SetActive(true);
			price.text = "5000$";

			
			// The buy button shows only until the red vehicle is owned, which is status 1.
			if(PlayerPrefs.GetInt("redtruckstatus")==0)
			{
				
				buy.SetActive(true);
			}
			else
			{
				buy.SetActive(false);
			}
			

		}
		




		ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
			Debug.Log (hit.collider.name);

			// "left" steps forward and "right" steps back, and both are clamped to the range 1 to
			// 2.
			if (hit.collider.name == "left") {
				Debug.Log ("left click");
				if (exnumber < 2) {
					exnumber++;

				}

			}

			if (hit.collider.name == "right") {

				cashdialog.SetActive(false); 

				if (exnumber > 1) {
					Debug.Log("left click");
					exnumber--;
					
				}
				
			}

			if (hit.collider.name == "select") {

				cashdialog.SetActive(false);

				// The red entry starts the level only once bought; clicking select before that
				// does nothing.
				if (exnumber > 1) {


					if (exnumber == 2 && PlayerPrefs.GetInt ("redtruckstatus") == 1) {
						Application.LoadLevel (Application.loadedLevel + 1);
					

					} 



				}
				else
				{

					Application.LoadLevel (Application.loadedLevel + 1);
				}
				

			}

			if (hit.collider.name == "okbutton") {
				Debug.Log("clickitok");
				cashdialog.SetActive(false);
				
			}

				if (hit.collider.name == "buy" ) {
					if (exnumber > 1) {

					if (exnumber == 2 && PlayerPrefs.GetInt ("redtruckstatus") == 0) {
						// Example: with 7000 cash, buying sets the status to 1 and leaves 2000;
						// with 4000, the not-enough-cash dialog opens instead.
						if (PlayerPrefs.GetInt ("Cash") >= 5000) {
							PlayerPrefs.SetInt ("redtruckstatus", 1);
							PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - 5000);
							cash.text = PlayerPrefs.GetInt ("Cash") + "$";
						} else {
							cashdialog.SetActive (true);
						}

					}
				}
				}
			
		}




	}




		
	}
