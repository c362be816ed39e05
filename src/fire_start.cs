/*
 * Launches a projectile along its forward axis at ForceShoot speed and, every physics step, turns
 * it to face its current velocity so it points along its flight path.
 */
using UnityEngine;

public class fire_start : MonoBehaviour
{
	private Vector3 initialVelocity,initialDirection,initialPosition;
    public  int ForceShoot;
		void Start ()
	{
        initialVelocity = transform.forward * ForceShoot;
		initialDirection = transform.forward;
		initialPosition = transform.position;
		rigidbody.velocity = initialVelocity;
		transform.forward = initialVelocity.normalized;
	}

	void Update ()
	{

	}
		
	void FixedUpdate ()
	{
        if (rigidbody)
        {
            // Keeps the nose lined up with the arc as gravity bends the velocity.
            transform.forward = rigidbody.velocity.normalized;

        }
		

	}



}
