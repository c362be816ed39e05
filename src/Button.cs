using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives the fuel gauge per level: OnPress* set a flag, Update grows or shrinks the gauge each
/// frame until a threshold, then a coroutine moves the truck on or ends the level.
/// </summary>
public class Button : MonoBehaviour {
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

	bool c ;
	bool check1 ;


	bool p ;
	bool q ;
	bool s ; 

	// instructions 
	public GameObject  controls ;
	public GameObject[] controls1 ;
	public GameObject oil_particles ;
	public GameObject truck_park ;
	bool stop ;
	 int i ;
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
	bool b ;
	public GameObject pos2;
	int v ;
	bool d ;
	bool stopm1;
	bool one ;
	public GameObject truck_park3;

	public GameObject earning ;


	public GameObject sale1 ;
	public GameObject sale2 ;

	/// <summary>
	/// Starting fill width for the refuel gauge; it grows by 0.001 per frame, so reaching 0.97
	/// takes about 956 frames and depends on frame rate.
	/// </summary>
	float speed = 0.01425929f ;
	/// <summary>
	/// Shared by every draining branch, so a second drain in the same level starts from where the
	/// first stopped.
	/// </summary>
	public float speed1 = 0.98f ;
	public float speed3 = 0.55f ;

	void Start(){

	}


	// Update is called once per frame
	void Update () {
		// Levels 3, 6 and 7 fill the gauge first; level 6 and 7 then reuse p, b and d to drain the
		// second gauge.
		if (Application.loadedLevel == 3 || Application.loadedLevel == 6 || Application.loadedLevel == 7) {
			if (c) {
				speed = speed+0.001f ;
				health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed,1f,38.79047f);
				Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x);
				if(health.GetComponent<RectTransform>().transform.localScale.x >= 0.97f) 
				{
					Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x);
					helathMain.SetActive(false);
					oil_particles.SetActive(false);
					fuel_btn.SetActive(false);

					
					c=false;
					// c is cleared before starting the coroutine so it starts only once.
					StartCoroutine("continue1");
				}
			}
		}

		if (Application.loadedLevel == 4) {
			if(p)
			{
				speed1 = speed1-0.001f;
				
				health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
				{
					helathMain.SetActive(false);
					fuel_btn.SetActive(false);
					
					p =false;
					
					StartCoroutine("continue1");
				}
			}
		}
		// Level 5 drains in two stages: q stops at 0.55, then i becomes 1 so OnPress3 arms s to
		// drain the rest down to 0.1.
		if (Application.loadedLevel == 5) {
			if(q)
			{
				if(!stop)
				{
					speed1 = speed1-0.0009f;
				}
				
				health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.55f) 
				{
					q =false;
					fuel_btn.SetActive(false);
					stop =true;
					// i is read by OnPress3 to pick the second stage; it is never reset, so a
					// third press arms s again.
					i++;
					StartCoroutine("Wait");
				}
			}
		}
		// 2nd Move 
		
		if(s)
		{
			speed1 = speed1-0.001f;
			
			health.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
			if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
			{
				helathMain.SetActive(false);
				fuel_btn.SetActive(false);
				
				s =false;
				
				StartCoroutine("continue1");
			}
		}

		// In level 6, p both here and in the level 4 branch would act, but level 4 is a different
		// scene so only this one runs.
		if (Application.loadedLevel == 6) 
		{
			// p is shared with OnPress2 and OnPress4, so either button drains the second gauge in
			// level 6.
			if(p)
			{
				speed1 = speed1-0.001f;
				
				healthB2.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
				{
					healthMain2.SetActive(false);
					fuel_btn2.SetActive(false);
					
					p =false;
					
					StartCoroutine("levelcomp");
				}
			}
		}
		
		// levels 7 
		
		
		if (Application.loadedLevel == 7) {
			// Level 7 mirrors level 5 on the second gauge: b stops at 0.55, v becomes 1, and
			// OnPress5 then arms d.
			if(b)
			{
				if(!stopm1)
				{
					speed1 = speed1-0.0009f;
				}
				
				healthB2.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
				
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.55f) 
				{
					fuel_btn2.SetActive(false);
					v++;
					
					StartCoroutine("Wait1");
					
					// stopm1 freezes speed1 at the 0.55 point so the second stage continues from
					// there.
					stopm1 =true;
					b=false;
				}
			}
		}
		// 2nd Move 
		
		if(d)
		{
			speed1 = speed1-0.001f;
			
			healthB2.GetComponent<RectTransform>().transform.localScale = new Vector3(speed1,1f,38.79047f);
			if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f) 
			{
				healthMain2.SetActive(false);
				fuel_btn2.SetActive(false);
				
				d =false;
				
				StartCoroutine("continue3");
			}
		}
		
		
		// Level 7 end 
		
		
	}
	
	IEnumerator continue3()
	{
		earning.SetActive(true);
		yield return new WaitForSeconds(4f);
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		// Pausing time also halts WaitForSeconds coroutines, so nothing after this runs until
		// timeScale is restored.
		Time.timeScale = 0;
	}
	
	public void OnPress(){
		c = true;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		oil_particles.SetActive(true);
	}
	public void OnPress2()
	{
		p = true;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
	}
	public void OnPress3()
	{
		// Separate ifs: with i at 0 only q is set, since i changes only later in Update.
		if(i==0)
		{
			q =true;
		}
		if(i==1)
		{
			s= true;
		}
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		
	}
	
	
	public void OnPress4()
	{
		p =true;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
	}
	public void OnPress5()
	{
		if(v==0)
		{
			b =true;
		}
		if(v==1)
		{
			d =true;
		}
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
	}
	public void OnButtonPressed()
	{
		if(ispressed == false) {
			
			// Assumes newcamera holds at least two entries; only indexes 0 and 1 are toggled.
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
	
	
	/// <summary>
	/// Shared end step for the fill and drain stages; levels 6 and 7 hand control back to the
	/// truck, the others finish with the success dialog.
	/// </summary>
	IEnumerator continue1()
	{
		// In level 7 move keeps the move-ahead prompt from showing a second time.
		if(Application.loadedLevel == 6 || (Application.loadedLevel == 7 && !move))
		{
			move_Ahead.SetActive(true);
			move =true;
		}
		if (Application.loadedLevel == 3) 
		{
			if(!check1)
			{
				fuel_filled.SetActive(true);
				check1 =true;
				Debug.Log("if");
			}

			
		}
		
		// The prompt stays up for five seconds; if Time.timeScale is 0 this wait does not end.
		yield return new WaitForSeconds (5f);
		Debug.Log("else");
		fuel_filled.SetActive (false);
		
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7) {
			move_Ahead.SetActive (false);
		
		}
		
		if(Application.loadedLevel == 6 || Application.loadedLevel == 7)
		{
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

		// Levels 3, 4 and 5 end here; only 4 and 5 show earnings.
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
		if (!one) {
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
			one =true;
			
			position.SetActive(true);
		}
	}
	
	IEnumerator levelcomp()
	{
		// end is set but not read here, so the completion sequence runs on every call.
		if(!end)
		{   
			end =true;
		}
		
		
		yield return new WaitForSeconds (5f);
		earning.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		Time.timeScale = 0;
	}
	
}
