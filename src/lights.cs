/*
 * Toggles a light on and off with each OnPress call and applies the change in the next Update.
 */
using UnityEngine;

public class lights : MonoBehaviour
{
	public int i = 0;
	public GameObject light;
	private bool turnOn,turnOff;
	
	void Start ()
	{
		
	}

	void Update ()
	{
		if (turnOn) 
		{
				light.SetActive(true);
				i++;
				turnOn=false;
		}
		if(turnOff)
				{
						light.SetActive(false);
						if(i==1)
						{
								i=0;
						}
				turnOff=false;


				}
	}

	public void OnPress()
	{
				// i is 0 while the light is off and 1 while it is on, so each press requests the
				// opposite state.
				if (i == 0) 
				{
						turnOn=true;
				}
				if(i==1)
				{
						turnOff=true;
				}
	}
	
}
