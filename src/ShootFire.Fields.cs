using UnityEngine;

public partial class ShootFire : MonoBehaviour
{
	/// <summary>
	/// Seconds before a fireball is removed.
	/// </summary>
	public float time;
	public Transform ShootFireBallPrefab;
	/// <summary>
	/// The fireball is pushed along this transform's forward axis.
	/// </summary>
	public Transform dir;
}
