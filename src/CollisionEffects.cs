/*
 * On each trigger exit, counts front, back and side hits tagged PFCol, PBCol and PSCol, and
 * changes which child is visible in two hierarchies: the chosen player bus and this object's root,
 * both under the first child's first child. Start picks the bus from playerBuses using the saved
 * BusNo, so Start must run before any exit. Each hit shows one bus child and one root child and
 * hides the others in the toggled set. After three hits, the next exit shows the final pair and
 * the count stops.
 */
using UnityEngine;

public class CollisionEffects : MonoBehaviour {
	/// <summary>
	/// Indexed by the saved BusNo; PlayerPrefs.GetInt returns 0 when the key is unset, so the first
	/// entry is used in that case.
	/// </summary>
	public GameObject[] playerBuses;
	GameObject player;
	/// <summary>
	/// Runs from 0 to 3 and is never reset in this class; at 3 every hit branch is blocked.
	/// </summary>
	int hits;
	// Use this for initialization
	void Start () {
	player = playerBuses[PlayerPrefs.GetInt("BusNo")];
		hits=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerExit(Collider col){
		// Checked before the hit branches, so the final state is applied on the exit after the
		// third hit, not on the third hit itself. Once hits is 3 this branch runs on every exit
		// of any collider, tagged or not.
		if(hits==3){
			// The bus path needs at least five children (0 to 4); the final state leaves only
			// child 3 of them active.
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
			
			// Only root children 0, 3, 6, 7 and 8 are toggled, and the rest keep their state;
			// child 8 is the one shown in the final state.
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(7).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(8).gameObject.SetActive(true);
		}
		// Front hit: bus child 1 and root child 0 are shown. Each tagged exit adds one to hits, so
		// three hits in any mix of front, back and side lead to the final state.
		if((col.gameObject.tag=="PFCol") &&(hits!=3)){
			Debug.Log("in PFCol");
			hits++;
			Debug.Log(col.transform.name);
			// Example: starting from hits 0, front, side and back exits give 1, 2 and 3 and end
			// with bus child 0 shown; the next exit of any collider then shows bus child 3 and
			// root child 8.
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
			
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(7).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(8).gameObject.SetActive(false);

		}
		
		// Back hit: bus child 0 and root child 3 are shown. A collider has one tag, so at most one
		// hit branch runs per exit.
		if((col.gameObject.tag=="PBCol") && (hits!=3)){
			Debug.Log("in PbackCol");
			hits++;
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
			
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(7).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(8).gameObject.SetActive(false);
		}
		// Side hit: bus child 2 and root child 7 are shown. Bus child 4 and root child 6 are only
		// ever set inactive in this class.
		if((col.gameObject.tag=="PSCol") && (hits!=3)){
			Debug.Log("in PsideCol");
			hits++;
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
			player.transform.GetChild(0).transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
			
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(7).gameObject.SetActive(true);
			gameObject.transform.root.transform.GetChild(0).transform.GetChild(0).transform.GetChild(8).gameObject.SetActive(false);
		}
	}
}
