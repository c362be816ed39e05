/*
 * Drives the in-level UI flow. Start shows the mission dialog with gameplay controls hidden, and
 * Play or enable then reveals the camera, joystick, timer, hit counter and the selected dragon.
 * The Dia_ methods end or pause the level by showing a dialog over allBG and hiding controls
 * through DisableVehControls. Update writes the shared FireBall.i counter against a per-scene
 * target every frame. Pause state is shared through the static TimeController.isGamePaused and
 * through Time.timeScale, which the success and time's-up paths set to 0 and Start and Btn_Resume
 * restore to 1. Completion writes progress and coins to the PlayerPrefs keys "LevelOpen" and
 * "PocketMoney".
 */
using UnityEngine;
using System.Collections;

public class GameDialogs : MonoBehaviour {
    public GameObject success;
    public GameObject failed;
    public GameObject timesup;
    public GameObject gameover;
    public GameObject paused;
    public GameObject missiondialog;
    public GameObject allBG;
    public GameObject health;
    public GameObject user_btn;
    public GameObject timebg;
    public GameObject btn_Paused;
    /// <summary>
    /// Loaded from Resources in Start and played once by the success, failure and time's-up
    /// dialogs; both stay null until Start has run.
    /// </summary>
    AudioClip levelcomplete, levelfail;
    public GameObject CAMERA, joy_stick;
    public GameObject[] button;
    public GameObject[] dragons;
    /// <summary>
    /// Selected dragon index from the "dragon" pref, stored as a float; Play and enable compare it
    /// to 0, 1 and 2 to pick entries of dragons and button, so any other value activates no dragon.
    /// </summary>
    public float id;
    public TextMesh stars;
    public health_bar health_script;
    public TextMesh instruction;
    public UnityEngine.UI.Text hit_points;
    public static float Score = 0;
    
    void Start () 
	{
        id = PlayerPrefs.GetInt("dragon");
        // Restores normal time, because Dia_Success and Dia_TimesUp leave timeScale at 0 and that
        // global value would otherwise carry into a reloaded scene.
        Time.timeScale=1;
        missiondialog.SetActive(true);
        AdsManager.loadChartboostIntrestitial();
        AdsManager.showAdmobIntrestitial();
        AdsManager.loadAdmobIntrestitial();
        // Controls stay hidden until the player dismisses the mission dialog through Play.
        btn_Paused.SetActive(false);
        CAMERA.SetActive(false);
        joy_stick.SetActive(false);
        levelcomplete = Resources.Load<AudioClip>("complete");
        levelfail = Resources.Load<AudioClip>("fail");
        
    }
   
    void Update() 
	{
        // Shows hits against the target for the current scene, and each branch resets the counter
        // once it reaches target plus one. For example, in scene 5 six hits read "6/6", while a
        // seventh hit shows "7/6" for that frame and then FireBall.i returns to 0.
        if (Application.loadedLevel == 4)
        {
            hit_points.text = FireBall.i + "/2";
            if (FireBall.i == 3)
            {
                FireBall.i = 0;
            }
        }
        if (Application.loadedLevel == 5)
        {
            hit_points.text = FireBall.i + "/6";
            if (FireBall.i == 7)
            {
                FireBall.i = 0;
            }
        }
        if (Application.loadedLevel == 6)
        {
            hit_points.text = FireBall.i + "/7";
            if (FireBall.i == 8)
            {
                FireBall.i = 0;
            }
        }
        if (Application.loadedLevel == 7)
        {
            hit_points.text = FireBall.i + "/2";
            if (FireBall.i == 3)
            {
                FireBall.i = 0;
            }
        }
        if (Application.loadedLevel == 8)
        {
            hit_points.text = FireBall.i + "/9";
            if (FireBall.i == 10)
            {
                FireBall.i = 0;
            }
        }
       
    }
    public void ShowAdd()
    { 
        btn_Paused.SetActive(false);
     
    }
	//----------SUCCESS--------------
	public void Dia_Success () 
	{
        // Sets the pause flag, shows the dialog and zeroes timeScale, so physics and scaled time
        // stop behind the success screen.
        TimeController.isGamePaused = true;
        AdsManager.showChartboostIntrestitial();
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("*** Chartboost Interstitial() Called  ");
        }
        audio.PlayOneShot(levelcomplete);
        success.SetActive(true);
		allBG.SetActive(true);
        Time.timeScale = 0;
        DisableVehControls(false);
        // If the stored value is below the scene index, it becomes the index minus 1. For example,
        // finishing scene 6 with LevelOpen 3 stores 5, while a stored value already at or above
        // the index is left alone.
        if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
        {
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel - 1);
        }
        // Coins are awarded only in scenes 4 to 8, each with its own time thresholds; other scenes
        // add none.
        if (Application.loadedLevel == 4)
        {
            AWARD_1();
        }
        if (Application.loadedLevel == 5)
        {
            Award2();
        }
        if (Application.loadedLevel == 6)
        {
            award3();
        }
        if (Application.loadedLevel == 7)
        {
            award4();
        }
        if (Application.loadedLevel == 8)
        {
            award5();
        }

        Debug.Log(PlayerPrefs.GetInt("PocketMoney"));
        // Lets TimeController record the result; the failure and time's-up paths call this too,
        // but game over does not.
        GetComponent<TimeController>().timerecorded11();
      
    }

	//-----------FAILED-------------
	public void Dia_Failed () 
	{
        AdsManager.showChartboostIntrestitial();  

            // Unlike success and time's up, this path leaves Time.timeScale unchanged, so scaled
            // time keeps running under the dialog.
            TimeController.isGamePaused = true;
        audio.PlayOneShot(levelfail);
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        GetComponent<TimeController>().timerecorded11();
             
    }

	//-----------PAUSED------------
	public void Dia_Paused (bool show) 
	{
        // show true opens the pause dialog and hides controls, and false closes it and restores
        // them. This method sets neither Time.timeScale nor TimeController.isGamePaused.
        if (show)
        {
            AdsManager.showAdmobIntrestitial();
        }
        paused.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);

	}

	//------------GAME OVER----------
	public void Dia_GameOver () 
	{
        // Shows the game-over dialog without audio, without zeroing timeScale and without calling
        // timerecorded11.
        AdsManager.showChartboostIntrestitial();    
        TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
	}

	//------------TIME'S UP------------
	public void Dia_TimesUp () 
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("*** Chartboost Interstitial() Called  ");
        }

         Time.timeScale = 0;
        audio.PlayOneShot(levelfail);
        TimeController.isGamePaused = true;
        
        timesup.SetActive(true);
		allBG.SetActive(true);
        DisableVehControls(false);
        AdsManager.showChartboostIntrestitial();
        GetComponent<TimeController>().timerecorded11();

	}
    //------------ENABLE&DISABLE Controles------------

    public void DisableVehControls(bool show)
    {
        // The name says disable, but show true turns the gameplay HUD on and false turns it off.
        // Scene 9 skips the timer background and hit counter, as Play does.
        CAMERA.SetActive(show);
        if (Application.loadedLevel != 9)
        {
            timebg.SetActive(show);
        }
        if (Application.loadedLevel != 9)
        {
            hit_points.gameObject.SetActive(show);
        }
        joy_stick.SetActive(show);
        
        // Health is toggled on levels 6 to 9, where Play shows it.
        if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 )
        {
            health.SetActive(show);
        }
        btn_Paused.SetActive(show);
    }
//----------Buttons-------
   

	public void Btn_Main()
	{
        Debug.Log("Main Clicked");
        // Loads scene 0 without restoring Time.timeScale, so it stays 0 when coming from the
        // success or time's-up dialog unless the loaded scene resets it.
        AdsManager.loadHeyzapIntrestitial();
        Application.LoadLevel(0);
	}

	public void Btn_Restart()
	{
            // Alternates the "GamePlayAd" pref on every restart: 0 becomes 1 on one restart and 1
            // becomes 0 on the next. Only the value is stored here; no ad call is made.
            if(PlayerPrefs.GetInt("GamePlayAd")==0)
            {
                Debug.Log("Showing admob int gameplay");
                PlayerPrefs.SetInt("GamePlayAd", 1);
           
            }
  else{
                PlayerPrefs.SetInt("GamePlayAd", 0);
            }
       
        // Reloading the current scene runs this component's Start again, which sets Time.timeScale
        // back to 1.
        Application.LoadLevel(Application.loadedLevel);


	}

	public void Btn_Next()
	{
        // Advances by build index, so the level scenes must sit at consecutive indices in the
        // build settings.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

	public void Btn_Resume()
	{
        // Closing the dialog restores controls through DisableVehControls(true), which also
        // activates btn_Paused. The flag and time scale are then reset so play continues.
        Dia_Paused(false);
        btn_Paused.SetActive(true);
        TimeController.isGamePaused = false;
        Time.timeScale = 1;

	}

    public void Play()
    {
        // Scene 4 takes a separate path: only the instruction coroutine starts, controls stay
        // hidden and TimeController.isGamePaused is left untouched.
        missiondialog.SetActive(false);
        if (Application.loadedLevel != 4)
        {
            btn_Paused.SetActive(true);
            if (Application.loadedLevel != 9)
            { 
                timebg.SetActive(true);
            }
            if (Application.loadedLevel != 9)
            {
                hit_points.gameObject.SetActive(true);
            }
            CAMERA.SetActive(true);
            if (id == 0)
            {
                button[0].SetActive(true);
            }
            if (id == 1)
            {
                button[1].SetActive(true);
            }
            if (id == 2)
            {
                button[2].SetActive(true);
            }
            joy_stick.SetActive(true);
            if (Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 6 || Application.loadedLevel == 9)
            {
                health.SetActive(true);
            }
            // Starts the idle animation and enables FireTry only on the chosen dragon; the
            // matching button was already activated above, so setting it again changes nothing.
            if (id == 0)
            {
                dragons[0].GetComponent<Animation>().Play("idle");
                dragons[0].GetComponent<FireTry>().enabled = true;
                button[0].SetActive(true);
            }
            if (id == 1)
            {
                dragons[1].GetComponent<Animation>().Play("idle");
                dragons[1].GetComponent<FireTry>().enabled = true;
                button[1].SetActive(true);
            }
            if (id == 2)
            {
                dragons[2].GetComponent<Animation>().Play("idle");
                dragons[2].GetComponent<FireTry>().enabled = true;
                button[2].SetActive(true);
            }
            TimeController.isGamePaused = false;
        }
        if (Application.loadedLevel == 4)
        {
            // The coroutine is started by its name string, so renaming start breaks this call
            // without a compile error.
            StartCoroutine("start");
        }
        
    }
    IEnumerator start()
    {
        // This is a scaled-time wait; Start has set timeScale to 1, so it lasts one second.
        yield return new WaitForSeconds(1);
        instruction.gameObject.SetActive(true);
        
            instruction.text = "Fly towards the Guards.\nUse the Flying Control and joystick";
    }
    /// <summary>
    /// Does the same HUD and dragon setup as Play's branch for other scenes, but toggles timebg and
    /// the hit counter regardless of scene and never shows health.
    /// </summary>
    public void enable()
    {
        btn_Paused.SetActive(true);
        timebg.SetActive(true);
        CAMERA.SetActive(true);
        hit_points.gameObject.SetActive(true);
        joy_stick.SetActive(true);
        if (id == 0)
        {
            dragons[0].GetComponent<Animation>().Play("idle");
            dragons[0].GetComponent<FireTry>().enabled = true;
            button[0].SetActive(true);
        }
        if (id == 1)
        {
            dragons[1].GetComponent<Animation>().Play("idle");
            dragons[1].GetComponent<FireTry>().enabled = true;
            button[1].SetActive(true);
        }
        if (id == 2)
        {
            dragons[2].GetComponent<Animation>().Play("idle");
            dragons[2].GetComponent<FireTry>().enabled = true;
            button[2].SetActive(true);
        }
        TimeController.isGamePaused = false;
    }

    public void AWARD_1()
    {
        // Higher timeToCompleteLevel values earn more: [20,30) adds 600 coins, [10,20) adds 400
        // and [0,10) adds 200, so 25 adds 600 to PocketMoney. At 30 or above, or below 0, nothing
        // is added and stars keeps its previous text.
        if (GetComponent<TimeController>().timeToCompleteLevel < 30 && GetComponent<TimeController>().timeToCompleteLevel >= 20)
        {
            stars.text = "Awardeed \n *** = 300 coins \nBonus coins = 300 \nTotal Coins =600 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 600);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 20 && GetComponent<TimeController>().timeToCompleteLevel >= 10)
        {
            stars.text = "Awardeed \n ** = 200 coins \nBonus coins = 200 \nTotal Coins =400 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 400);

        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 10 && GetComponent<TimeController>().timeToCompleteLevel >= 0)
        {
            stars.text = "Awardeed \n * = 100 coins \nBonus coins = 100 \nTotal Coins =200 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 200);

        }
    }
    public void award3()
    {
        // Uses three tiers with bounds 60, 40 and 20: 45 gives 600 coins, 30 gives 400 and 5 gives
        // 200, while values outside [0,60) award nothing.
        if (GetComponent<TimeController>().timeToCompleteLevel < 60 && GetComponent<TimeController>().timeToCompleteLevel >= 40)
        {
            stars.text = "Awardeed \n *** = 300 coins \nBonus coins = 300 \nTotal Coins =600 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 600);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 40 && GetComponent<TimeController>().timeToCompleteLevel >= 20)
        {
            stars.text = "Awardeed \n ** = 200 coins \nBonus coins = 200 \nTotal Coins =400 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 400);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 20 && GetComponent<TimeController>().timeToCompleteLevel >= 0)
        {
            stars.text = "Awardeed \n * = 100 coins \nBonus coins = 100 \nTotal Coins =200 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 200);
        }
    }
    public void Award2()
    {
        // Uses the same thresholds and rewards as award3; this one serves scene 5 and award3
        // serves scene 6.
        if (GetComponent<TimeController>().timeToCompleteLevel < 60 && GetComponent<TimeController>().timeToCompleteLevel >= 40)
        {
            stars.text = "Awardeed \n *** = 300 coins \nBonus coins = 300 \nTotal Coins =600 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 600);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 40 && GetComponent<TimeController>().timeToCompleteLevel >= 20)
        {
            stars.text = "Awardeed \n ** = 200 coins \nBonus coins = 200 \nTotal Coins =400 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 400);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 20 && GetComponent<TimeController>().timeToCompleteLevel >= 0)
        {
            stars.text = "Awardeed \n * = 100 coins \nBonus coins = 100 \nTotal Coins =200 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 200);
        }
    }
    public void award4()
    {
        // Bounds are 70, 47 and 24: 50 gives 600 coins, exactly 47 falls to the middle tier for
        // 400, and 23 gives 200.
        if (GetComponent<TimeController>().timeToCompleteLevel < 70 && GetComponent<TimeController>().timeToCompleteLevel >= 47)
        {
            stars.text = "Awardeed \n *** = 300 coins \nBonus coins = 300 \nTotal Coins =600 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 600);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 47 && GetComponent<TimeController>().timeToCompleteLevel >= 24)
        {
            stars.text = "Awardeed \n ** = 200 coins \nBonus coins = 200 \nTotal Coins =400 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 400);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 24 && GetComponent<TimeController>().timeToCompleteLevel >= 0)
        {
            stars.text = "Awardeed \n * = 100 coins \nBonus coins = 100 \nTotal Coins =200 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 200);
        }
    }
    public void award5()
    {
        // Bounds are 190, 127 and 64: 130 gives 600 coins, exactly 127 drops to 400, and 10 gives
        // 200.
        if (GetComponent<TimeController>().timeToCompleteLevel < 190 && GetComponent<TimeController>().timeToCompleteLevel >= 127)
        {
            stars.text = "Awardeed \n *** = 300 coins \nBonus coins = 300 \nTotal Coins =600 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 600);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 127 && GetComponent<TimeController>().timeToCompleteLevel >= 64)
        {
            stars.text = "Awardeed \n ** = 200 coins \nBonus coins = 200 \nTotal Coins =400 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 400);
        }
        else if (GetComponent<TimeController>().timeToCompleteLevel < 64 && GetComponent<TimeController>().timeToCompleteLevel >= 0)
        {
            stars.text = "Awardeed \n * = 100 coins \nBonus coins = 100 \nTotal Coins =200 ";
            PlayerPrefs.SetInt("PocketMoney", PlayerPrefs.GetInt("PocketMoney") + 200);
        }
    }
}
