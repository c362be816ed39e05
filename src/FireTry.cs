/*
 * Fires one fireball per call of fire_ftn, which aims from the pointer and plays the
 * fire-breathing animation. About 0.6 seconds later, it launches a copy of bulletPrefab and then
 * plays the fly animation. locked blocks new shots for five seconds.
 */
using UnityEngine;
using System.Collections;

public class FireTry : MonoBehaviour {
	public float id;

		public GameObject target;
		public Rigidbody bulletPrefab;
public AudioClip FireAudio;
		public float attackSpeed = 1000f;
		private float cooldown = 0f;
		public GameObject[] dragons;
		private Vector3 aimPoint, aimScreenPoint;
		
		private bool locked=false;
		
		
	public  GameObject target2;
	
		
		RaycastHit hit;
	
	public GameObject fire_btn;
	Rect rectRed;
	Rect rectBlue;
	
	void Start () {
		id=PlayerPrefs.GetInt("dragon");
		
		}
	
	void Update () {
		
	}
	
	
	public void fire_ftn()
	{
		
		
		if(!locked)
		{
			

			
			
			// Z takes the pointer's Y as depth: a pointer at (400, 300) gives (400, 250, 300), a
			// world point 300 units in front of the camera.
			aimScreenPoint = new Vector3((Input.mousePosition.x)
			                        ,(Input.mousePosition.y-50),
			                        Input.mousePosition.y);
			
			aimPoint=Camera.main.ScreenToWorldPoint(aimScreenPoint);
			
			StartCoroutine("resume");
			target2.transform.position=aimPoint;
			
			Fire();
	
			
			locked=true;

}
	}	
	
	
	
	
	
	IEnumerator resume()
	{
		yield return new WaitForSeconds(5);
		locked=false;
	}
	
	
	public void Fire(){
		
		
		transform.gameObject.GetComponent<Animation>().Stop();
		
		transform.gameObject.GetComponent<Animation>().Play("flybreathfire");
		StartCoroutine("resume1");
		
	
			
			
					
	}
	
	public void fireOff()
	{
		bulletPrefab.gameObject.SetActive(false);
	}
	
	
	IEnumerator resume1()
	{
		
		yield return new WaitForSeconds(0.6f);
		// The prefab is activated just for Instantiate so the copy starts active, and fireOff
		// hides it again.
		bulletPrefab.gameObject.SetActive(true);
		
		audio.PlayOneShot(FireAudio);
		
		Rigidbody fireball = Instantiate(bulletPrefab , target.transform.position , target.transform.rotation) as Rigidbody;
		// With the default fixed step of 0.02, an attackSpeed of 1000 gives 20 units per second.
		// LookAt below turns the copy but keeps this forward velocity.
		fireball.velocity = transform.forward * attackSpeed * Time.fixedDeltaTime;
		
		fireball.transform.LookAt(aimPoint);
		
		
		cooldown = Time.time + attackSpeed;
		Destroy(fireball.gameObject,5);
		
		fireOff();
		StartCoroutine("again");
		
	}
	
	IEnumerator again()
	{
		yield return new WaitForSeconds(1f);
			transform.gameObject.GetComponent<Animation>().Stop();
		
		transform.gameObject.GetComponent<Animation>().Play("fly");
	}
}
