/*
 * Spins the object about its local x axis at speed degrees per second, whatever the frame rate.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{	
	public float speed = 100.0f;
	void Start ()
	{

	}

	void Update ()
	{
        transform.Rotate(speed * Time.deltaTime, 0, 0);
	


	}
}
