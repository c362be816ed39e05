/*
 * Turns the object about its local y axis at 18 degrees per second, a full turn every 20 seconds.
 */
using UnityEngine;

public class rotationexcavator : MonoBehaviour
{

	void Start ()
	{
		
	}

	void Update ()
	{
		
		transform.Rotate(0,18 * Time.deltaTime,0);
	}
}
