using UnityEngine;

[System.Serializable]
public class J_EasyButtonTemplate : MonoBehaviour
{

	/// <summary>
	/// Unity does not call Main by itself; it stays empty here.
	/// </summary>
	public virtual void Main ()
	{
	}
}
