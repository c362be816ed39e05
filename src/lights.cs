using UnityEngine;

public class lights : MonoBehaviour
{
	public int i = 0;
	public GameObject light;
	private bool p,q;
	
	void Start ()
	{
		
	}

	void Update ()
	{
		if (p) 
		{
				light.SetActive(true);
				i++;
				p=false;
		}
		if(q)
				{
						light.SetActive(false);
						if(i==1)
						{
								i=0;
						}
				q=false;


				}
	}

	/// <summary>
	/// Toggles the light: the press is recorded here and applied on the next Update.
	/// </summary>
	public void OnPress()
	{
				if (i == 0) 
				{
						p=true;
				}
				if(i==1)
				{
						q=true;
				}
	}
	
}
