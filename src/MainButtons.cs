using UnityEngine;

public class MainButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The body is empty, so a button bound here changes nothing.
	/// </summary>
	public void Btn_Play()
	{
	}
}
