/*
 * Shows a per-level sprite loaded from Resources by scene index, so scene 5 loads "levels/3"; Dell
 * removes the object one second later.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {

    public Sprite spr;

	// Use this for initialization
	void Start () {
        // Load sprite dynamically.
        spr = Resources.Load<Sprite>("levels/" + (Application.loadedLevel-2).ToString());
        GetComponent<SpriteRenderer>().sprite = spr;
	}

    public void Dell()
    {
        Destroy(gameObject, 1f);
    }
	
}
