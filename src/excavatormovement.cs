/*
 * Drives the excavator's dig cycle. A click on the joystick sprite starts a dig swing, plays the
 * arm animation and counts one pick. While the swing runs, Update raises yamount each frame and
 * turns the body by it, then turns it back as yamount shrinks, and the end of the swing shows sand
 * in the dumper. A coroutine waits for the animation and re-arms the joystick. Once the pick count
 * matches the level's quota, it sends "ChangeTarget" and calls ChangeCar on the main camera to
 * switch vehicles.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour
{

	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject  joystick;
	public GameObject dumperArrow;
	public GameObject sandpar;
	public Sprite joyForward;
	public Sprite joyReverse;

	private bool status ;
	private bool isjoystickup;
	private float yamount;

	private RaycastHit hit;
	private RaycastHit hit2;

	public Camera hcamera;
	private Ray ray;

	public GameObject fillAgainTextMesh;
	private Vector3 fillAgainTextMeshPos;
	public int howManyTimesPick;
	/// <summary>
	/// Indexed by the loaded scene number, so it covers scenes 0 to 17; scenes 0 to 2 get a quota
	/// of 0.
	/// </summary>
	private int[] picksPerLevel = { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
	private int Counter ;
	private bool dumped;
	void Start()
	{

		if (sandpar) 
		{
			sandpar.SetActive (false);
				}

		howManyTimesPick = picksPerLevel[Application.loadedLevel];


		fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
		yamount = 0f;
		isjoystickup = true;
		dumped = false;
	}
	private bool isJoyStickPressed;

	void Update()
	{
		// yamount rises by 0.005 per frame, so after about 139 frames (139 × 0.005 = 0.695) it
		// passes 0.69 and the swing ends; the body turns faster each frame because the rotation
		// step equals yamount.
		if (status && yamount <= 0.7f) {

			excavatorinsand.SetActive (true);
			yamount = yamount + 0.005f;

			if (yamount > 0.69) {

				// Sand in the dumper grows only from the second pick on, and dumped limits it to
				// one 0.5 step per pick until SwitchVehicle clears the flag.
				if(Counter >1 && !dumped)
				{
					sandindumper.transform.localScale =  new Vector3(sandindumper.transform.localScale.x , sandindumper.transform.localScale.y + 0.5f , sandindumper.transform.localScale.z );
					dumped = true;
				}

					Debug.Log (yamount);

					status = false;
					excavatorinsand.SetActive (false);
					sandindumper.SetActive (true);
				
			}
			excavatorbody.transform.Rotate (0f, yamount, 0f);
		}
		// Also runs in the same frame that status turns false, unwinding the swing with the
		// shrinking yamount so the body turns back about as far as it went.
		if (!status && yamount >= 0) {

			yamount = yamount - 0.005f;
			excavatorbody.transform.Rotate (0f, -yamount, 0f);
		}

		ray = hcamera.ScreenPointToRay(Input.mousePosition);

		// isJoyStickPressed blocks further clicks until SwitchVehicle clears it after the
		// animation's length.
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0) && hit.collider.gameObject == joystick && !isJoyStickPressed)
		{
			fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
			fillAgainTextMesh.SetActive(false);
			Debug.Log("new "+ hit.collider.gameObject.name) ;
			status = !status;
			hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
			isjoystickup = !isjoystickup;
			isJoyStickPressed = true;

			animation.Play("Take 001");
			Counter++;
			// The delay equals the clip length, so the joystick re-arms exactly when the arm
			// animation finishes.
			StartCoroutine("SwitchVehicle", animation["Take 001"].length);

		}

	}

	IEnumerator SwitchVehicle(float t)
	{
		yield return new WaitForSeconds(t);
		isJoyStickPressed = false;
		joystick.GetComponent<SpriteRenderer>().sprite = joyForward;

		// This must be an exact match: with a quota of 1, the first pick switches vehicles;
		// otherwise the fill-again prompt comes back.
		if(Counter == howManyTimesPick)
		{
			dumperArrow.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
			GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log("Car Change");
			dumped = true;
		}
		else
		{
			fillAgainTextMesh.SetActive(true);
			dumped = false;
		}
	}
}
