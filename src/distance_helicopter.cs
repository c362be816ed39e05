/*
 * Runs on two helicopter objects, told apart by the object's name ("helinew" or "ArmyHeli"). Each
 * turns toward a dragon chosen from a stored PlayerPrefs index and fires short-lived projectiles
 * at it once in range. Shooting is gated by the static flags d (helinew) and c (ArmyHeli), which
 * every instance shares: each shot sets its flag, and a resume coroutine clears it later. Outside
 * level 9 the wait between shots is one second. In level 9 a per-helicopter countdown shortens
 * that wait as time passes, firing through fire_hit and fire_hit2.
 */
using UnityEngine;
using System.Collections;

public class distance_helicopter : MonoBehaviour {
	private float distance;
	private float armyHeliDistance;
	public GameObject[] dragons;
	/// <summary>
	/// Static, so shared by all instances; true means helinew has just fired and must wait for a
	/// resume coroutine.
	/// </summary>
	public static bool d=false;
	/// <summary>
	/// The same gate as d, used for ArmyHeli's shots.
	/// </summary>
	public static bool c=false;
	public GameObject target;
	public float id;
	private float cooldown = 0.0f;
	private Rigidbody rocketClon;
	public Rigidbody bulletPrefab;
	public GameObject start;
	public GameObject start2;
	public float attackSpeed = 1000;
	public float speed;
	/// <summary>
	/// Counts down from 100 while helinew is in range in level 9. The shot delay is 3 s above 50, 1
	/// s from 50 down to 0, and 0.4 s below 0.
	/// </summary>
	private float time = 100.0f;
	private float time2 = 100.0f;
	// Use this for initialization
	void Start () {
		// If the stored value is not 0, 1 or 2, target keeps whatever was assigned to it
		// beforehand.
		id = PlayerPrefs.GetInt ("dragon");
		if (id == 0) {
						target = dragons [0];
				}
				if (id == 1) {
						target = dragons [1];
				}
				if (id == 2) {
						target = dragons [2];
				}
	}
	
	// Update is called once per frame
	void Update () {
				if (transform.gameObject.name=="helinew") {
				// distance is only updated on the helinew object, so the firing checks below rely
				// on the name test as well.
				distance = Vector3.Distance (GameObject.Find ("helinew").transform.position, target.transform.position);
						if (transform.gameObject.name=="helinew"&&distance <= 110) {
						Quaternion rotation = Quaternion.LookRotation (target.transform.position - GameObject.Find ("helinew").transform.position);
						// Slerp with deltaTime*6 turns the helicopter part of the way each frame,
						// so it rotates gradually instead of snapping.
						GameObject.Find ("helinew").transform.rotation = Quaternion.Slerp (GameObject.Find ("helinew").transform.rotation, rotation, Time.deltaTime * 6.0f);
						

				}}
				if (transform.gameObject.name=="ArmyHeli") {
				armyHeliDistance = Vector3.Distance (GameObject.Find ("ArmyHeli").transform.position, target.transform.position);
				if (transform.gameObject.name=="ArmyHeli"&&armyHeliDistance <= 200) {
						Quaternion rotation = Quaternion.LookRotation (target.transform.position - GameObject.Find ("ArmyHeli").transform.position);
						GameObject.Find ("ArmyHeli").transform.rotation = Quaternion.Slerp (GameObject.Find ("ArmyHeli").transform.rotation, rotation, Time.deltaTime * 6.0f);
						
						
				}}
				if (Application.loadedLevel!=9){
				// The firing range (145) is wider than the turning range (110), so helinew can
				// fire before it starts facing the target.
				if (transform.gameObject.name=="helinew"&& distance <= 145 && d == false) {
						GameObject.Find ("helinew").GetComponent<TweenPosition> ().enabled=true;
						Rigidbody rocketClon = Instantiate (bulletPrefab, start.transform.position, start.transform.rotation) as Rigidbody;
						// MoveTowards moves at most 18 units and never past the target. With the
						// target 10 units away, the projectile is placed right on it.
						rocketClon.transform.position = Vector3.MoveTowards (start.transform.position, target.transform.position, 18);
						Destroy (rocketClon.gameObject, 1);
						if(Application.loadedLevel!=9){
						StartCoroutine ("resume");
						}
						d = true;
		}
				}
				if (Application.loadedLevel==9){
				if (transform.gameObject.name=="helinew"&& distance <= 145){
						time -=Time.deltaTime;
						Debug.Log(time);
						// Invoke is scheduled on every frame while in range, so several calls can
						// be pending at once; the d check in fire_hit lets only one of them shoot
						// per cooldown.
						if (time <= 100.0f && time>50){
							Invoke("fire_hit",3);}
							else if (time <= 50.0f && time>0){
							Invoke("fire_hit",1);}
						else if (time < 0) {
							Invoke("fire_hit",0.4f);}
				}
				}
				

if (Application.loadedLevel==9){
				if (transform.gameObject.name=="ArmyHeli"&&armyHeliDistance <= 200) {
						time2 -=Time.deltaTime;
						Debug.Log(time2);
						if (time2 <= 100.0f && time2>50){
								Invoke("fire_hit2",3);}
								else if (time2 <= 50.0f && time2>0){
								Invoke("fire_hit2",1);}
						else if (time2 < 0) {
								Invoke("fire_hit2",0.4f);}
				}
				}
				if (Application.loadedLevel!=9){
				if (transform.gameObject.name=="ArmyHeli"&& armyHeliDistance <= 200 && c == false) {
						Rigidbody rocketClon2 = Instantiate (bulletPrefab, start2.transform.position, start2.transform.rotation) as Rigidbody;
						rocketClon2.transform.position = Vector3.MoveTowards (start2.transform.position, target.transform.position, 23);
						Destroy (rocketClon2.gameObject, 1);
						if(Application.loadedLevel!=9){
						StartCoroutine ("resume1");}
							c = true;
								}
							}
		}
		public void fire_hit(){
	if (d == false) {
		
		GameObject.Find ("helinew").GetComponent<TweenPosition> ().enabled=true;
		Rigidbody rocketClon = Instantiate (bulletPrefab, start.transform.position, start.transform.rotation) as Rigidbody;
		rocketClon.transform.position = Vector3.MoveTowards (start.transform.position, target.transform.position, 18);
		Destroy (rocketClon.gameObject, 1);
		// The coroutine picked here matches the Invoke delay band: 3 s, 1 s or 0.4 s.
		if (time <= 100 && time>50){
		StartCoroutine ("resume2");
		}
		else if (time <= 50 && time>0){
		StartCoroutine ("resume");
		}
		else if (time < 0) {
		StartCoroutine ("resume4");
		}
		d = true;
	}
}

public void fire_hit2(){
	if (c == false) {

					Rigidbody rocketClon = Instantiate (bulletPrefab, start2.transform.position, start2.transform.rotation) as Rigidbody;
					rocketClon.transform.position = Vector3.MoveTowards (start2.transform.position, target.transform.position, 23);
					Destroy (rocketClon.gameObject, 1);
					if (time2 <= 100 && time2>50){
					StartCoroutine ("resume3");
							}
					else if (time2 <= 50 && time2>0){
					StartCoroutine ("resume1");}
					else if (time2 < 0) {
						
					// resume6 waits 0.5 s, slightly longer than the 0.4 s Invoke delay in this
					// band.
					StartCoroutine ("resume6");}
					c = true;
						}
	}
	IEnumerator resume() {
				
		yield return new WaitForSeconds (1);
		// Clearing d lets the next Update or a pending fire_hit shoot again.
		d = false;
	}
	IEnumerator resume2() {
		
		yield return new WaitForSeconds (3);
		d = false;
	}
	IEnumerator resume4() {
		
		yield return new WaitForSeconds (0.4f);
		d = false;
	}
	IEnumerator resume3() {
		
		yield return new WaitForSeconds (3.0f);
		c = false;
	}
	IEnumerator resume1() {
		yield return new WaitForSeconds (1.0f);
		c = false;
	}
	IEnumerator resume6() {
		
		yield return new WaitForSeconds (0.5f);
		c = false;
	}
}
