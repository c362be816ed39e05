/*
 * Counts down a per-scene time limit, pauses the game from the Android back key or a tap on the
 * pause button, and calls the failure dialog when time runs out. Limits come from
 * timeToCompleteLevels indexed by the loaded scene; scene 9 has no timer. The static isTimeOver
 * and isGamePaused flags are read by other scripts, such as Rotation, which hides its wheel while
 * either is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeController : MonoBehaviour {
	
	public GameObject excavator1;
	public GameObject dumper; 	 
	public TextMesh timeTM;
	public float timeToCompleteLevel; 
	public static bool isTimeOver;
	public static bool isGamePaused;

	public GameObject buttonPaused;

	public TextMesh timeRecorded1;
	/// <summary>
	/// Seconds allowed per scene index. Every read of this array skips scene 9.
	/// </summary>
	int[] timeToCompleteLevels = { 0,0,0,60,30,60,130,75,190};
	int count;
	public Camera cam;
	private RaycastHit hit;
	private bool ispressed;
	private Ray ray;
	private bool checkIt;

	void Start()
	{
		if (Application.loadedLevel != 9) {
						timeToCompleteLevel = timeToCompleteLevels [Application.loadedLevel];			
				} 	
				
		checkIt=false;
		isTimeOver = false;
		// The countdown runs only while isGamePaused is false, and Start sets it true.
		isGamePaused = true;	
	}
		
	// Update is called once per frame
	void Update () {

		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Application.platform==RuntimePlatform.Android && !isGamePaused)
			{
				buttonPaused.SetActive(false);
				GetComponent<GameDialogs>().Dia_Paused(true);
				isGamePaused = true;
				// A timeScale of 0 also stops Time.deltaTime, and with it the countdown.
				Time.timeScale = 0;
			}
			
		}
		
		if ((Input.GetMouseButtonDown (0)) && (Physics.Raycast (ray, out hit))) {
						if (hit.collider.gameObject == buttonPaused) {
								buttonPaused.SetActive (false);
								GetComponent<GameDialogs> ().Dia_Paused (true);
								isGamePaused = true;
								Time.timeScale = 0;
						}
				}			     
        
		if (Application.loadedLevel!=9 && timeToCompleteLevel >= 0 && !isGamePaused) { 
			timeToCompleteLevel -= Time.deltaTime;
		}

		// isTimeOver latches, so Dia_Failed is called only once.
		if (timeToCompleteLevel < 0 && !isTimeOver && !isGamePaused) {			
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			isTimeOver = true;
		}

		if (Application.loadedLevel != 9) 
		{
						// Example: 59.7 s left of 60 shows "59/60". The int cast truncates toward
						// zero, so −0.4 shows "0/60".
						timeTM.text = ((int)timeToCompleteLevel).ToString ()+"/"+timeToCompleteLevels [Application.loadedLevel].ToString ();
				} 
	}
	public void timerecorded11()
	{
		if (Application.loadedLevel!=9) {
			timeRecorded1.gameObject.SetActive(true);
			// Elapsed whole seconds: 30 allowed with 12.8 left gives 30 − 12 = 18.
			count=timeToCompleteLevels[Application.loadedLevel]-(int)timeToCompleteLevel;
			timeRecorded1.text="Time recorded ="+count+ " sec ";
		}
	}

	IEnumerator Delay(float t) {
		// WaitForSeconds uses scaled time, so the wait stalls while timeScale is 0.
		yield return new WaitForSeconds(t);		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_TimesUp ();
	}
}
