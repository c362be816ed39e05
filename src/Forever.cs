using UnityEngine;

/// <summary>
/// Keeps one instance across scene loads. Later copies destroy themselves in Awake.
/// </summary>
public class Forever : MonoBehaviour {
	public static Forever newf;
	// Use this for initialization
	void Awake () {
		if(newf) Destroy(gameObject);
		else
		{
			newf = this;
			DontDestroyOnLoad(transform.gameObject);
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
