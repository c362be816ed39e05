/*
 * Spins the object about its local x axis by rotate degrees every frame, so its speed depends on
 * the frame rate.
 */
using UnityEngine;

public class helliCopter_Rotation2 : MonoBehaviour
{	
	public float rotate;

	void Start ()
	{
		
	}

	void Update ()
	{
		transform.Rotate(rotate,0,0);
	}
}
