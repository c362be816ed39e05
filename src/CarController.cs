using UnityEngine;

/// <summary>
/// The vehicles' drive script: the steering wheel sets steer (its angle / divider). While enabled
/// and not paused, each physics step turns the vehicle by steer and drives it forward at
/// enginePower through its Rigidbody.
/// </summary>
public class CarController : MonoBehaviour {
	public float enginePower;
	public float steer;
	public float divider;
	bool paused;

	void FixedUpdate () {
		if (paused)
			return;
		transform.Rotate (0, steer, 0);
		rigidbody.velocity = transform.forward * enginePower;
	}

	public void Pause (bool pause) {
		paused = pause;
		if (pause)
			rigidbody.velocity = Vector3.zero;
	}

	public void Default () {
		steer = 0;
		paused = false;
	}

	/// <summary>
	/// Receiver of the ApplyBreaks message that VehicleController sends.
	/// </summary>
	public void ApplyBreaks () {
		Pause (true);
	}
}
