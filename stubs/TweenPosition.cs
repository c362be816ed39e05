// Stand-in for the tween asset's position tween (outside code): while enabled, moves localPosition
// from `from` to `to` over duration seconds, then disables itself.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float elapsed;

	void Update ()
	{
		elapsed += Time.deltaTime;
		float f = duration > 0 ? Mathf.Clamp01 (elapsed / duration) : 1f;
		transform.localPosition = Vector3.Lerp (from, to, f);
		if (f >= 1f) { elapsed = 0; enabled = false; }
	}
}
