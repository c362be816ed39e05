/*
 * Runs the level-select screen. Awake clamps the saved "LevelOpen" count to 1..5, and Update
 * unlocks that many entries of levels each frame. A click loads the scene named after the clicked
 * collider, while Escape or the back button returns to the previous scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

    public bool check;
    public GameObject backBtn;
    public GameObject loading;  
    private RaycastHit hit;
    public GameObject[] levels;
    [Range(0,10)]
    public int levelOpen;
    public AudioClip bsound;

    void Awake() {
        Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
        // A missing key reads as 0 and becomes 1, so the first level is always open; values of 6
        // or more are capped at 5.
        if (PlayerPrefs.GetInt("LevelOpen") == 0)
            PlayerPrefs.SetInt("LevelOpen", 1);
        if (PlayerPrefs.GetInt("LevelOpen") >= 6)
            PlayerPrefs.SetInt("LevelOpen", 5);
        levelOpen = PlayerPrefs.GetInt("LevelOpen");
    }

    void Start()
    {
        StartCoroutine(AdNetwork_Unity.ShowUnityVideo());
       
        if(!AdsManager.isAdmobInterstitialLoaded()) AdsManager.loadAdmobIntrestitial();
     
    }
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) { Application.LoadLevel(Application.loadedLevel - 1); }
        // Each index below levelOpen gets its collider enabled and its sprite hidden, so only
        // those entries can be hit; levels needs at least levelOpen elements.
        for (int i = 0; i < levelOpen; i++)
        {
            levels[i].GetComponent<BoxCollider>().enabled = true;
            levels[i].GetComponent<SpriteRenderer>().enabled = false;
            
        }


        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
        if (check && Input.GetMouseButtonDown(0))
        {
            audio.PlayOneShot(bsound);
            if (hit.collider != null && hit.collider.gameObject != backBtn)
            {
                loading.SetActive(true);
                // The scene name comes from the clicked object's name, so each level object must
                // be named exactly after its scene.
                Application.LoadLevel(hit.collider.name);
            }
            else
                Application.LoadLevel(Application.loadedLevel - 1);
        }
	}
}
