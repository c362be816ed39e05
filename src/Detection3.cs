/*
 * Drains a health bar, held as the X scale of health_bar, while flags on distance, distance2,
 * distance3 or distance4 are set, and cuts it on each collision with an object named missile. When
 * the X scale reaches zero by either path, the bar is hidden, the main camera's audio is switched
 * off and fail runs. fail shuts off the controls, waits two seconds, shows the failed dialog and
 * freezes time. FireBall clears some of these flags and disables this component when soldiers are
 * hit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Detection3 : MonoBehaviour {
	
	public AudioClip failSound1;
	public AudioClip crash; 
	public GameObject[] controls; // Movement,wheels,complete,gui,steering //
	public GameObject[] Ambulances;
	public GameObject[] arrows;
	public static float health1=1;
	private int lifeCount=5;
	public GameObject health_bar;
	private Camera cam;
	public GameObject gui;
	public float speed2;
	public static int pocket_money;
	private int id;
	public GameObject parkingArrow;
	
	/// <summary>
	/// Caches the main camera so fail can reach its GameDialogs later, so fail depends on Start
	/// having run first.
	/// </summary>
	void Start(){
		cam=GameObject.FindWithTag("MainCamera").camera;
	}
	void Update () {	

		// Each of the three flag blocks below drains on its own, so two flags set at once drain
		// twice as fast. With one flag, a bar at scale 1 empties after about 3704 frames (1 /
		// 0.00027), or about 11112 frames on level 9 (1 / 0.00009). The drain is per frame, not
		// per second, so its speed follows the frame rate.
		if(distance.check==true)
		{

			if(Application.loadedLevel!=9)
			{
		health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.00027f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
		}
			if(Application.loadedLevel==9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.00009f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
		
			// fail turns this script off, so these checks start it only once.
			if(health_bar.transform.localScale.x<=0)
			{
				health_bar.SetActive(false);
				Debug.Log("health bar value is ="+health_bar.transform.localScale.x);
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
				StartCoroutine("fail");
				}
	}



		if(distance2.check1==true || distance4.check1==true)
		{
			
			if(Application.loadedLevel!=9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.00027f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
			if(Application.loadedLevel==9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.00009f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
			
			if(health_bar.transform.localScale.x<=0)
			
			{
				health_bar.SetActive(false);
				Debug.Log("health bar value is ="+health_bar.transform.localScale.x);
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
				StartCoroutine("fail");
				
			}
		}



		if(distance3.check3==true)
		{
			
			if(Application.loadedLevel!=9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.00027f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
			if(Application.loadedLevel==9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.00009f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
			
			if(health_bar.transform.localScale.x<=0)
			{
				health_bar.SetActive(false);
				Debug.Log("health bar value is ="+health_bar.transform.localScale.x);
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
				StartCoroutine("fail");
				
			}
		}
	}
		
	IEnumerator fail()
	{
		// Disabling the component stops Update but not this coroutine, which keeps running while
		// the GameObject stays active.
		enabled=false;
		for (int i=0; i <= controls.Length - 1; i++) {
			controls [i].SetActive (false);
		}

		// WaitForSeconds counts scaled time, and timeScale is set to 0 only after the wait, so the
		// wait can finish and the dialog appears.
		yield return new WaitForSeconds(2.0f);
						
		cam.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale=0;
				
		}
	
	public void OnCollisionEnter(Collision col)
	{ 

		// Missile damage depends on the build index: 0.1 per hit normally, so a bar at 1 lasts
		// about ten hits; 0.007 on level 8 (about 143 hits); 0.004 on level 9 (250 hits). The
		// missile is destroyed whether or not the bar runs out.
		if(col.collider.name=="missile")
		{
			
			if(Application.loadedLevel!=8 && Application.loadedLevel!=9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.1f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
			if(Application.loadedLevel==8)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.007f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}
			if(Application.loadedLevel==9)
			{
				health_bar.transform.localScale=new Vector3((health_bar.transform.localScale.x-0.004f),health_bar.transform.localScale.y,health_bar.transform.localScale.z);
			}

			Destroy(col.gameObject);
			if(health_bar.transform.localScale.x<=0)
			{
				health_bar.SetActive(false);
				Debug.Log("health bar value is ="+health_bar.transform.localScale.x);
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
				StartCoroutine("fail");
			}
		}
	}
}
