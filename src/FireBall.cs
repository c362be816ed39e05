/*
 * Sits on a target and reacts when an object tagged fuel5 strikes it. It turns off the flame
 * chosen by the saved dragon index and adds points to the static score i. Once the target's hit
 * count is reached, it removes both the target and the fireball. Tanks, helicopters and towers
 * count hits in shared static counters. On levels 6, 8 and 9, soldiers switch off their Detection3
 * and clear the flag that drains the player's health. Start resets the static counters, so each
 * instance that starts zeroes them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBall : MonoBehaviour {
	
	public GameObject largeflames; // for large fire //
	public GameObject[] flames; // for small fire//
	public static int v; // for towers //
	public static int b; // for tank //
	public static int c; // for tank1 //
	public static int d; // for heli //
	public static int e; // for heli1 //
	public float id;
	public GameObject[] shooters;
	public GameObject[] dragons_arrow;
	public GameObject[] dragons;
	public static int i=0;

	void Start () {
		
		// PlayerPrefs.GetInt returns 0 when the dragon key is missing, so index 0 of flames and
		// dragons_arrow is used by default.
		id=PlayerPrefs.GetInt("dragon");
		i=0;
		v=0;
		b=0;
		c=0;
		d=0;
		e=0;
	}
	void OnCollisionEnter(Collision colision)
	{   
		
		if(colision.collider.tag=="fuel5")
		{ 
			if(id==0)
			{
				flames[0].SetActive(false);
			}
			if(id==1)
			{
				flames[1].SetActive(false);
			}
			if(id==2)
			{
				flames[2].SetActive(false);
			}
			
			// On levels other than 5 and 7, any target that isn't a tank, helicopter or tower dies on
			// the first hit, and the fireball goes with it.
			if(Application.loadedLevel!=7 && Application.loadedLevel!=5 && transform.name!="tank" && transform.name!="tank1" 
			   && transform.name!="helinew" && transform.name!="ArmyHeli" && transform.name!="tower4" && transform.name!="toweer5")
			{
				gameObject.SetActive(false);
				colision.gameObject.SetActive(false);
				
				
			}
			// Points go to the static i, which every target shares: parent gives 5, parent1 gives
			// 2, and barrel1, animal and soldier give 1 each.
			if(transform.name=="parent")
			{
				i=i+5;
			}
			else if(transform.name=="barrel1")
			{
				i=i+1;
			}
			if(transform.name=="animal")
			{
				i=i+1;
			}
			else if(transform.name=="parent1")
			{
				i=i+2;
			}
			if(transform.name=="soldier")
			{
				i=i+1;
				Handheld.Vibrate();
				// The shooter tag picks which Detection3 flag is cleared, so that flag's block in
				// Detection3.Update stops draining the health bar.
				if((Application.loadedLevel==6 || Application.loadedLevel==8 || Application.loadedLevel==9))
				{
					if(transform.collider.tag=="shooter1")
					{
						transform.gameObject.GetComponent<Detection3>().enabled=false;
						distance3.check3=false;
					}
					if(transform.collider.tag=="shooter2")
					{
						transform.gameObject.GetComponent<Detection3>().enabled=false;
						distance2.check1=false;
					}
					if(transform.collider.tag=="shooter3")
					{
						transform.gameObject.GetComponent<Detection3>().enabled=false;
						distance.check=false;
					}
				}
				
				
				
				
			}
			
			
			if(Application.loadedLevel==5 && transform.name=="tank")
			{
				i=i+1;
				b=b+1;
				Handheld.Vibrate();
				if(id==0)
				{
					flames[0].SetActive(false);
				}
				if(id==1)
				{
					flames[1].SetActive(false);
				}
				if(id==2)
				{
					flames[2].SetActive(false);
				}
				
				// On level 5 the tank goes away on its own sixth hit, whatever the other targets scored.
				if(b==6)
				{
					gameObject.SetActive(false);
					colision.gameObject.SetActive(false);
					
					
				}
				
				
			}
			
			
			if(Application.loadedLevel==6 || Application.loadedLevel==8 || Application.loadedLevel==9)
			{
				if(transform.name=="tank")
				{
					b=b+1;
					Handheld.Vibrate();
					Debug.Log(b);
					// A tank falls on the sixth hit. b is then left at 1 rather than 0, so i gains
					// 1, and a later object named tank needs only five more hits.
					if(b==6)
					{
						b=1;
						i=i+b;
						gameObject.SetActive(false);
						colision.gameObject.SetActive(false);
						transform.collider.gameObject.GetComponent<tank_fire>().enabled=false;
						if(Application.loadedLevel==9)
						{
							tank_fire.a=false;
						}
						
					}
				}
				if(transform.name=="tank1")
				{
					c=c+1;
					Handheld.Vibrate();
					Debug.Log(c);
					if(c==6)
					{
						c=1;
						i=i+c;
						gameObject.SetActive(false);
						colision.gameObject.SetActive(false);
						transform.collider.gameObject.GetComponent<tank_fire>().enabled=false;
						if(Application.loadedLevel==9)
						{
							tank_fire.c=false;
						}
					}
				}
				
				
				
				
				
				
				
				
			}
			if(Application.loadedLevel==7 || Application.loadedLevel==8 || Application.loadedLevel==9)
			{
				if(transform.name=="helinew")
				{
					d=d+1;
					Handheld.Vibrate();
					Debug.Log(d);
					// Helicopters fall on the third hit. First, dragons_arrow[id] is sent back
					// through TargetPod.BackTomain. Then the counter is left at 1, as with tanks,
					// and i gains 1.
					if(d==3)
					{ 
						if(id==0)
						{
							dragons_arrow[0].GetComponent<TargetPod>().BackTomain();
						}
						if(id==1)
						{
							dragons_arrow[1].GetComponent<TargetPod>().BackTomain();
						}
						if(id==2)
						{
							dragons_arrow[2].GetComponent<TargetPod>().BackTomain();
						}
						d=1;
						i=i+d;
						gameObject.SetActive(false);
						colision.gameObject.SetActive(false);
						transform.collider.gameObject.GetComponent<distance_helicopter>().enabled=false;
						if(Application.loadedLevel==9)
						{
							distance_helicopter.d=false;
						}
					}
				}
				else if(transform.name=="ArmyHeli")
				{
					e=e+1;
					
					Handheld.Vibrate();
					if(e==3)
					{
						e=1;
						i=i+e;
						gameObject.SetActive(false);
						colision.gameObject.SetActive(false);
						transform.collider.gameObject.GetComponent<distance_helicopter>().enabled=false;
						if(Application.loadedLevel==9)
						{
							distance_helicopter.c=false;
						}
					}
				}
			}
			
			
			
			if(Application.loadedLevel==8)
			{
				if(transform.name=="Civilian")
				{
					i=i+1;
				}
				// Both towers add to the same v, so toweer5 falls only when the combined count
				// reaches 8, for example after four hits on tower4 and then four on toweer5. Each
				// removal also deactivates the first object found with the shooter1 or shooter2
				// tag.
				if(transform.name=="tower4")
				{
					v++;
					if(v==4)
					{
						GameObject.FindWithTag ("shooter1").SetActive(false);
						gameObject.SetActive(false);
						colision.gameObject.SetActive(false);
					}
				}
				if(transform.name=="toweer5")
				{
					v=v+1;
					if(v==8)
					{
						GameObject.FindWithTag ("shooter2").SetActive(false);
						gameObject.SetActive(false);
						colision.gameObject.SetActive(false);
					}
				}
				
				
				
			}
			
			
			
			Debug.Log("v "+v);
			Debug.Log(i);
			
			
			
			
		}
		
	}
	public void OnTriggerEnter(Collider col){
		
		// Entering a trigger tagged front_collider deactivates this object without scoring
		// anything.
		if(col.collider.tag=="front_collider")
		{
			gameObject.SetActive(false);
		}
		
	}
}
