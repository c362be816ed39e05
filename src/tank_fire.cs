using UnityEngine;

/// <summary>
/// The tanks' fire script. FireBall disables it when a tank goes down and, on scene 9, clears the
/// tank's fire gate: a for "tank", c for "tank1".
/// </summary>
public class tank_fire : MonoBehaviour {
	public static bool a;
	public static bool c;
}
