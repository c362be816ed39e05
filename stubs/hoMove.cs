// Stand-in for the waypoint-path mover asset (outside code): walks toward each waypoint in turn at
// speed, looping; Pause and Resume stop and continue the walk. Waypoints and speed come from the scene.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5f;
	int next;
	bool paused;

	void Update ()
	{
		if (paused || waypoints == null || waypoints.Length == 0) return;
		transform.position = Vector3.MoveTowards (transform.position, waypoints[next].position, speed * Time.deltaTime);
		if (transform.position == waypoints[next].position) next = (next + 1) % waypoints.Length;
	}

	public void Pause () { paused = true; }
	public void Resume () { paused = false; }
}
