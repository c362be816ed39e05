using UnityEngine;

[System.Serializable]
public partial class ShootFire : MonoBehaviour
{

	public virtual void Start ()
    {
		time = 3;
	}

	public virtual void fire ()
	{
        Transform tr = (Transform)Instantiate (ShootFireBallPrefab, GameObject.Find ("Milk").transform.position, Quaternion.identity);
		// One push of 3000 along dir's forward axis, default force mode.
		tr.rigidbody.AddForce(dir.transform.forward * 3000);

		// Removes the fireball time seconds after launch; Start sets 3.
		Destroy (tr.gameObject, time);
	}
	public virtual void Main ()
	{
	}
}
