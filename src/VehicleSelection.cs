/*
 * Lets the player page through vehicle models with the arrow keys or ShowNext/ShowPrevious, and
 * buy locked ones with saved money. The shown model's index is saved under the PlayerPrefs key
 * "dragon", which the distance scripts read in Start to choose their target. Purchase flags and
 * PocketMoney also live in PlayerPrefs, and Update re-reads them every frame to swap the buy and
 * next buttons and the price text.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    public GameObject[] GOList;	 
    private int _currentID;
	public  TextMesh pricetruck; 
	public  TextMesh BuyMsg;
    public Transform GOLocationSpot;
    public int priceYellow = 700;
    public int priceorange = 1000;
	public  float score1;
	public GameObject buy_btn;
	public GameObject next_btn;
	public int count;
	public TextMesh money;
	public Image bar;
	private  float pocketMoney;


    void Start()
    {
		PlayerPrefs.SetInt("dragon",0);
			
		if (GOLocationSpot == null)
		{
			GOLocationSpot = transform;
		}
        foreach (GameObject go in GOList)
        {
			// All models share one spot and start hidden, and ShowID then shows only the current
			// one.
			go.transform.position = GOLocationSpot.position;
			go.active = false;
        }
		ShowID (0);
    }
	public void ButtonBack()
	{
		Application.LoadLevel("Main");
	}
	public  void buy(){

		score1 = GameDialogs.Score;
		// Index 1 counts as bought when TruckBuyStatus1 is 1, and index 2 when TruckBuyStatus2 is
		// 2. Index 0 never needs buying.
		if (PlayerPrefs.GetInt ("dragon") == 1 && PlayerPrefs.GetInt ("TruckBuyStatus1") != 1) {
						Debug.Log (PlayerPrefs.GetInt ("PocketMoney"));
						if (PlayerPrefs.GetInt ("PocketMoney") >= priceYellow) {


							Debug.Log ("select yellow truck");
								PlayerPrefs.SetInt ("TruckBuyStatus1", 1);
								// Example: with PocketMoney 1200, buying index 1 at priceYellow
								// 700 leaves 500.
								PlayerPrefs.SetInt ("PocketMoney", PlayerPrefs.GetInt ("PocketMoney") - priceYellow);
							    buy_btn.SetActive (false);
								next_btn.SetActive (true);

							
						} else {
								BuyMsg.text = "You can not buy this Dragon";
						}
				} else if (PlayerPrefs.GetInt ("dragon") == 2 && PlayerPrefs.GetInt ("TruckBuyStatus2") != 2) {
						if (PlayerPrefs.GetInt ("PocketMoney") >= priceorange) {

							Debug.Log ("select orange truck");
							PlayerPrefs.SetInt ("PocketMoney", PlayerPrefs.GetInt ("PocketMoney") - priceorange);
							
							PlayerPrefs.SetInt ("TruckBuyStatus2", 2);
							buy_btn.SetActive (false);
							next_btn.SetActive (true);

			

				} else {
						BuyMsg.text = "You can not buy this Dragon";
				}
		}
	       
	}
	public  void ButtonNext()
	{
		Application.LoadLevel("Select_mode");
	}
    void Update()
    {
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
						ShowNext ();
				} 
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ShowPrevious();
        }
	
		// Because this is polled every frame, the buttons follow purchases and page changes with
		// no other calls. The money text refreshes only while an owned model is shown.
		if (PlayerPrefs.GetInt ("dragon") == 1 && PlayerPrefs.GetInt ("TruckBuyStatus1") != 1) {
			
			
			buy_btn.SetActive(true);
			next_btn.SetActive(false);
			
			
			pricetruck.text="Price = $500";
			
		}
		else if (PlayerPrefs.GetInt ("dragon") == 2 && PlayerPrefs.GetInt ("TruckBuyStatus2") != 2) {
			buy_btn.SetActive(true);
			next_btn.SetActive(false);

			pricetruck.text=" Price =$700";
		} else {
			
			
			
			buy_btn.SetActive(false);
			next_btn.SetActive(true);
			
			pricetruck.text = "Price =$0";
			BuyMsg.text=string.Empty;
			
			
			
			
			pocketMoney=PlayerPrefs.GetInt("PocketMoney");
			money.text = "Earned Money = $" + pocketMoney.ToString();
		}
		                       
    
		

	}
    // Call this function to activate Next game object
    public void ShowNext()
    {
        ShowID(_currentID + 1);
    }

    // Call this function to activate Previous game object
    public void ShowPrevious()
    {
        ShowID(_currentID - 1);
    }

    // most important function to active desireable game object index
    private void ShowID(int ID)
    {
        // Wraps one step past either end: with 3 models, 3 becomes 0 and −1 becomes 2. ShowNext
        // and ShowPrevious move only one step at a time.
        if (ID == GOList.Length)
        {
            ID = 0;
        }
        else if (ID <= -1)
        {
            ID = GOList.Length - 1;
        }

        // The old model is hidden before switching so that only one stays active. At Start both
        // indices are 0, so model 0 is hidden and shown again.
        GOList[_currentID].active = false;
        _currentID = ID;
        GOList[_currentID].active = true;	 
		PlayerPrefs.SetInt ("dragon", _currentID);


    }

   
   
}
