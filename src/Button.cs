/*
 * Drives a fuel gauge that is filled or drained in several scenes, chosen by
 * Application.loadedLevel. The button handlers (OnPress through OnPress5) only raise flags and
 * retarget the main camera. Update then changes the x scale of the health or healthB2 gauge a
 * little every frame until it crosses a threshold, clears the flag and starts a coroutine. That
 * coroutine either hands driving back to the truck and shows its controls, or shows the earnings
 * and success dialog and pauses the game by setting Time.timeScale to 0. speed1 is the one running
 * gauge value shared by every draining path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Button : MonoBehaviour {
	/// <summary>
	/// OnButtonPressed toggles only elements 0 and 1, so the array needs at least two entries.
	/// </summary>
	public GameObject[] newcamera;
	public bool ispressed;
	public GameObject truck;  

	public GameObject health ;
	public GameObject helathMain  ;
	public GameObject fuel_filled;
	public GameObject fuel_btn;


	// complete gas 2 
	public GameObject healthMain2 ;
	public GameObject healthB2 ;
	public GameObject fuel_btn2 ;

	/// <summary>
	/// The OnPress handlers set these flags, and Update clears each one once its gauge crosses the
	/// threshold.
	/// </summary>
	bool filling ;
	bool filledShown ;


	bool draining ;
	bool drainingToHalf ;
	bool drainingRest ; 

	// instructions 
	public GameObject  controls ;
	public GameObject[] controls1 ;
	public GameObject oil_particles ;
	public GameObject truck_park ;
	bool stop ;
	 int stage ;
	public Transform truck_pos;

	// instructions 
	public GameObject position ;

	public GameObject move_Ahead ;

	public GameObject oil_cmp ;

	public GameObject start6 ;
	public GameObject start7 ;
	bool move ;
	// level 6 
	bool end;

	// LEVEL 7
	bool drainingToHalf2 ;
	public GameObject pos2;
	int stage2 ;
	bool drainingRest2 ;
	bool stop2;
	bool secondMoveDone ;
	public GameObject truck_park3;

	public GameObject earning ;


	public GameObject sale1 ;
	public GameObject sale2 ;

	/// <summary>
	/// This is the gauge's starting x scale while filling. Update adds 0.001 per frame, so reaching
	/// 0.97 from here takes about 956 frames.
	/// </summary>
	float fillWidth = 0.01425929f ;
	/// <summary>
	/// This is the gauge's x scale while draining, and every drain path subtracts from it, so a
	/// second stage resumes where the first stopped. At 0.001 per frame, going from 0.98 to 0.1
	/// takes about 880 frames.
	/// </summary>
	public float speed1 = 0.98f ;
	public float speed3 = 0.55f ;

	void Start(){

	}


	// Update is called once per frame
	void Update () {
		// Levels 3, 6 and 7 fill the gauge first; level 6 and 7 then reuse draining, drainingToHalf2
		// and drainingRest2 to drain the second gauge.
		if (Application.loadedLevel == 3 || Application.loadedLevel == 6 || Application.loadedLevel == 7) {
			if (filling) {
				fillWidth = fillWidth+0.001f ;
				// Only x is animated; y and z are rewritten with fixed values every frame.
				health.GetComponent<RectTransform>().transform.localScale = new Vector3(fillWidth,1f,38.79047f);
				Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x);
				// Filling ends at 0.97. The gauge, particles and button hidden below must be
				// assigned in every level that takes this branch.
				if(health.GetComponent<RectTransform>().transform.localScale.x >= 0.97f) 
				{
					Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x);
					helathMain.SetActive(false);
					oil_particles.SetActive(false);
					fuel_btn.SetActive(false);

					
					filling=false;
					// filling is cleared before starting the coroutine so it starts only once.
					StartCoroutine("continue1");
				}
			}
		}

		if (Application.loadedLevel == 4) {
			if(draining)
			{
				// The step is a fixed amount per frame, not scaled by Time.deltaTime, so the drain
				// time follows the frame rate.
				speed1 = speed1-0.001f;
				
				health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
				{
					helathMain.SetActive(false);
					fuel_btn.SetActive(false);
					
					draining =false;
					
					StartCoroutine("continue1");
				}
			}
		}
		// Level 5 drains in two stages: drainingToHalf stops at 0.55, then stage becomes 1 so OnPress3
		// arms drainingRest to drain the rest down to 0.1.
		if (Application.loadedLevel == 5) {
			if(drainingToHalf)
			{
				if(!stop)
				{
					// At 0.0009 per frame, 0.98 reaches 0.55 after about 478 frames.
					speed1 = speed1-0.0009f;
				}
				
				health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.55f) 
				{
					drainingToHalf =false;
					fuel_btn.SetActive(false);
					stop =true;
					// stage is read by OnPress3 to pick the second stage; it is never reset, so a
					// third press arms drainingRest again.
					stage++;
					StartCoroutine("Wait");
				}
			}
		}
		// 2nd Move 
		
		if(drainingRest)
		{
			// This check is not limited to one level, so it runs wherever OnPress3 has armed it.
			// It continues from the 0.55 left by the first stage and takes about 450 frames to
			// reach 0.1.
			speed1 = speed1-0.001f;
			
			health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
			if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
			{
				helathMain.SetActive(false);
				fuel_btn.SetActive(false);
				
				drainingRest =false;
				
				StartCoroutine("continue1");
			}
		}

		// In level 6, draining both here and in the level 4 branch would act, but level 4 is a
		// different scene so only this one runs.
		if (Application.loadedLevel == 6) 
		{
			// draining is shared with OnPress2 and OnPress4, so either button drains the second gauge
			// in level 6.
			if(draining)
			{
				speed1 = speed1-0.001f;
				
				// In level 6 the fill path advances fillWidth, not speed1, so this drain of the
				// second gauge starts from speed1's current value, which is 0.98 by default.
				healthB2.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
				{
					healthMain2.SetActive(false);
					fuel_btn2.SetActive(false);
					
					draining =false;
					
					StartCoroutine("levelcomp");
				}
			}
		}
		
		// levels 7 
		
		
		if (Application.loadedLevel == 7) {
			// Level 7 mirrors level 5 on the second gauge: drainingToHalf2 stops at 0.55, stage2
			// becomes 1, and OnPress5 then arms drainingRest2.
			if(drainingToHalf2)
			{
				if(!stop2)
				{
					speed1 = speed1-0.0009f;
				}
				
				healthB2.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.55f) 
				{
					fuel_btn2.SetActive(false);
					stage2++;
					
					StartCoroutine("Wait1");
					
					// stop2 freezes speed1 at the 0.55 point so the second stage continues from
					// there.
					stop2 =true;
					drainingToHalf2=false;
				}
			}
		}
		// 2nd Move 
		
		if(drainingRest2)
		{
			// Like drainingRest, this runs in any scene once OnPress5 arms it, resuming from the
			// 0.55 point where the first stage stopped.
			speed1 = speed1-0.001f;
			
			healthB2.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
			if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
			{
				healthMain2.SetActive(false);
				fuel_btn2.SetActive(false);
				
				drainingRest2 =false;
				
				StartCoroutine("continue3");
			}
		}
		
		
		// Level 7 end 
		
		
	}
	
	IEnumerator continue3()
	{
		// Earnings appear first and the success dialog four seconds later. Setting Time.timeScale
		// to 0 then freezes all time-scaled updates.
		earning.SetActive(true);
		yield return new WaitForSeconds(4f);
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		Time.timeScale = 0;
	}
	
	public void OnPress(){
		filling = true;
		// SendMessageUpwards calls ChangeTarget0 on the camera object's components and on those of
		// its parents.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		oil_particles.SetActive(true);
	}
	public void OnPress2()
	{
		draining = true;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
	}
	public void OnPress3()
	{
		// Separate ifs: with stage at 0 only drainingToHalf is set, since stage changes only later in
		// Update.
		if(stage==0)
		{
			drainingToHalf =true;
		}
		if(stage==1)
		{
			drainingRest= true;
		}
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		
	}
	
	
	public void OnPress4()
	{
		draining =true;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
	}
	public void OnPress5()
	{
		if(stage2==0)
		{
			drainingToHalf2 =true;
		}
		if(stage2==1)
		{
			drainingRest2 =true;
		}
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
	}
	public void OnButtonPressed()
	{
		// Each press flips between two states: the extra cameras shown with Rotation3 active, or
		// the cameras hidden with Rotation active.
		if(ispressed == false) {
			
			for (int i=0; i<=1; i++)
				newcamera[i].gameObject.SetActive(true);
			
			truck.GetComponent<Rotation>().enabled= false;
			truck.GetComponent<Rotation3>().enabled=true;
			
			ispressed = true;
		} 
		else if (ispressed == true) 
		{
			
			for (int i=0; i<=1; i++)
			{
				newcamera[i].gameObject.SetActive(false);
				ispressed=false;
			}
			
			truck.GetComponent<Rotation>().enabled= true;
			truck.GetComponent<Rotation3>().enabled=false;
		}
		
	}
	
	
	IEnumerator continue1()
	{
		// In level 7, move_Ahead is shown only the first time continue1 runs; level 6 shows it on
		// every run.
		if(Application.loadedLevel == 6 || (Application.loadedLevel == 7 && !move))
		{
			move_Ahead.SetActive(true);
			move =true;
		}
		if (Application.loadedLevel == 3) 
		{
			if(!filledShown)
			{
				fuel_filled.SetActive(true);
				filledShown =true;
				Debug.Log("if");
			}

			
		}
		
		// WaitForSeconds counts scaled time, so this wait would stall if Time.timeScale were
		// already 0.
		yield return new WaitForSeconds (5f);
		Debug.Log("else");
		// fuel_filled is hidden after the wait in every level, so it must be assigned even in
		// levels where it is never shown.
		fuel_filled.SetActive (false);
		
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7) {
			move_Ahead.SetActive (false);
		
		}
		
		if(Application.loadedLevel == 6 || Application.loadedLevel == 7)
		{
			// Making both rigidbodies non-kinematic and re-enabling CarController hands the truck
			// back to physics and to player control.
			GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic=false;
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=true;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled =true;
			GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic=false;
			GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled =true;
			
			
			for(int i=0 ; i<= controls1.Length-1 ; i++)
			{
				controls1[i].SetActive(true);
			}
			
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
			truck_park.SetActive(true);
			start6.SetActive(true);
			start7.SetActive(true);
			
			Debug.Log(Application.loadedLevel);
		}

		// Levels other than 6 and 7 end here. Levels 4 and 5 also show earnings before the success
		// dialog pauses the game.
		if (Application.loadedLevel != 7 && Application.loadedLevel!=6 ) {
			Debug.Log("hello");

			if(Application.loadedLevel == 4 || Application.loadedLevel == 5)
			{
			earning.SetActive(true);
			}
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
			Time.timeScale = 0;
			
		}
	}
	
	IEnumerator Wait ()
	{
		// After four seconds the truck is unfrozen as in continue1, but engine power is set to 50
		// and the position marker is shown instead of the start prompts.
		yield return new WaitForSeconds (4f);                    
		GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic=false;
		GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=true;
		GameObject.FindWithTag("truck").GetComponent<CarController>().enabled =true;
		GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic=false;
		GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled =true;
		for(int i=0 ; i<= controls1.Length-1 ; i++)
		{
			controls1[i].SetActive(true);
		}
		
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		truck_park.SetActive(true);
		GameObject.FindWithTag("truck").GetComponent<CarController>().enginePower =50f;
		
		position.SetActive(true);
	}
	
	
	IEnumerator Wait1 ()
	{
		
		// For Second time 
		if (!secondMoveDone) {
			yield return new WaitForSeconds (4f); 
			GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic=false;
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled=true;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled =true;
			GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic=false;
			GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled =true;
			
			for(int i=0 ; i<= controls1.Length-1 ; i++)
			{
				controls1[i].SetActive(true);
			}
			
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
			GameObject.FindWithTag("truck").GetComponent<CarController>().enginePower =50f;
			
			
			truck_park3.SetActive(true);
			secondMoveDone =true;
			
			position.SetActive(true);
		}
	}
	
	IEnumerator levelcomp()
	{
		if(!end)
		{   
			end =true;
		}
		
		
		// After five seconds this ends the level: earnings, then the success dialog, then the
		// pause.
		yield return new WaitForSeconds (5f);
		earning.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		Time.timeScale = 0;
	}
	
}
