using UnityEngine;

public partial class bord : MonoBehaviour
{
	/// <summary>
	/// 1 pins to the bottom-left of the camera view, 2 to the bottom-right.
	/// </summary>
	public int type;
	public Camera cam;
}
