using UnityEngine;

/// <summary>
/// Moves the object up 0.1 local units every frame. The speed depends on frame rate, for example 6
/// units per second at 60 fps.
/// </summary>
public class DelItSelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y+0.1f, transform.localPosition.z);

	}
}
