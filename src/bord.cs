using UnityEngine;

[System.Serializable]
public partial class bord : MonoBehaviour
{

	public virtual void Start ()
	{
		cam = GameObject.FindGameObjectWithTag ("MainCamera").camera;
		// Type 1 pins to bottom-left, type 2 to bottom-right; other values leave the position
		// unchanged. Z 8 is distance in front of camera.
		if (type == 1)
			transform.position = cam.ScreenToWorldPoint (new Vector3 (0, 0, 8));
		else if (type == 2)
			transform.position = cam.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 8));
	}
	public virtual void Main ()
	{
	}
}
