/*
 * Switches a flying creature between ground and air states on collision, and fails the level if it
 * hits a "Finish" object while airborne. Touching "ground" frees its rigidbody and plays idle, and
 * leaving it freezes all constraints and plays fly; check records which state applies.
 */
using UnityEngine;
using System.Collections;

public class ground_detection : MonoBehaviour
{
	private Camera cam;
	public bool check;

	void Start () 
	{
		cam = GameObject.FindWithTag ("MainCamera").camera;

	}

	void Update () 
	{

	}

	public void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "ground") 
		{
			transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			transform.GetComponent<Animation>().Play("idle");
			check=true;

		}


		// check is true only while the creature is grounded, so a Finish hit while standing is
		// ignored.
		if(col.collider.tag == "Finish" && !check)
		{
			transform.GetComponent<Animation>().Stop();
			transform.GetComponent<Animation>().Play("flydeath");
			StartCoroutine ("success");
		}
	}

	IEnumerator success()
	{
			
		// Waits in scaled time, so the death animation plays out before timeScale is set to 0 at
		// the end.
		yield return new WaitForSeconds(2.7f);
		cam.GetComponent<GameDialogs>().Dia_Failed();
		GameObject.Find("pause").SetActive(false);
			// Scene 5 also shows a health bar, which is hidden along with the pause button.
			if(Application.loadedLevel==5)
			{
			GameObject.Find("health").SetActive(false);

			}
		Time.timeScale = 0 ;
	
	}

	public void OnCollisionExit(Collision col)
	{
		if (col.collider.tag == "ground") 
		{
			transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			transform.GetComponent<Animation>().Play("fly");

				check = false;
		}
	}
}
