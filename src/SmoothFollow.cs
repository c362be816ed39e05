using UnityEngine;

/// <summary>
/// The main camera's follow script: stays behind and above target and looks at it. The messages
/// sent to the MainCamera each switch the target to the Transform wired for that message.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float damping = 3f;
	public Transform targetChange;
	public Transform targetChange0;
	public Transform targetChange1;
	public Transform targetSetTar;
	public Transform targetSetTar2;
	public Transform targetView1;
	public Transform targetView2;
	public Transform targetView3;

	void LateUpdate () {
		if (!target)
			return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt (target);
	}

	public void ChangeTarget () { target = targetChange; }
	public void ChangeTarget0 () { target = targetChange0; }
	public void ChangeTarget1 () { target = targetChange1; }
	public void SetTar () { target = targetSetTar; }
	public void SetTar2 () { target = targetSetTar2; }
	public void view1 () { target = targetView1; }
	public void view2 () { target = targetView2; }
	public void view3 () { target = targetView3; }
}
