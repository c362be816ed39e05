using UnityEngine;
using System.Collections;

/// <summary>
/// Starts a new close coroutine every frame; each one only waits 5 seconds and then ends.
/// </summary>
public class Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		StartCoroutine("close");
	
	}
	IEnumerator close()
	{
		yield return new WaitForSeconds(5);
	
	}
}
