/*
 * Drains a health bar by shrinking its x scale each frame. When the scale reaches zero, it mutes
 * the camera audio, hides the controls and shows the failure dialog after two seconds.
 */
using UnityEngine;
using System.Collections;

public class health_bar : MonoBehaviour
{
	public GameObject health;
	public GameObject[] controls;
	private Camera cam;

	void Start () 
	{
		cam = GameObject.FindWithTag ("MainCamera").camera;
	}

	void Update () 
	{
		// The drain is per frame, not per second: from a scale of 1, the bar empties after about
		// 2858 frames (1 / 0.00035).
		health.transform.localScale =  new Vector3(health.transform.localScale.x-0.00035f,health.transform.localScale.y,health.transform.localScale.z);

		// fail turns this script off, so it starts once and the bar drains no further.
		if (health.transform.localScale.x <= 0) 
		{
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource>().enabled=false;
			StartCoroutine("fail");
		}
	}
	
	IEnumerator fail()
	{
		enabled = false;
		for(int i = 0 ; i <= controls.Length-1 ; i++)
		{
			controls[i].SetActive(false);
		}
		// The two-second wait uses scaled time and still elapses, because timeScale is set to 0
		// only after it.
		yield return new WaitForSeconds(2);
		cam.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0 ;
	}
}
