/*
 * Xunit tests of the menus and the in-level dialogs. Clickable places a named object with a 40 by
 * 40 box collider at (x, y, 10), and the tests Click at those same x and y. Progress lives in
 * PlayerPrefs keys such as LevelOpen, dragon, PocketMoney, Cash and choice. So most checks read
 * prefs, the loaded level and which objects are active, and a scene change only takes effect at
 * the end of a Player frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	static GameObject MainCamera ()
	{
		GameObject camera = Go ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		return camera;
	}

	static GameObject Clickable (string name, float x, float y, bool colliderOn = true)
	{
		GameObject g = Go (name);
		g.transform.position = new Vector3 (x, y, 10);
		g.AddComponent<BoxCollider> ().size = new Vector3 (40, 40, 1);
		g.GetComponent<BoxCollider> ().enabled = colliderOn;
		return g;
	}

	[Fact]
	public void ModeSelectionLoadsLevelSelectionOrSurvival ()
	{
		// war_ftn should open LevelSelection, and survival should open scene 9 of the build list.
		var mode = Add<mode_selection> ("mode");
		mode.war_ftn ();
		Player.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		mode = Add<mode_selection> ("mode");
		mode.survival ();
		Player.Frame ();
		Assert.Equal (9, Application.loadedLevel);
	}

	/// <summary>
	/// Five level buttons at x 100 to 500, y 200, each with its collider off, plus a back button at
	/// (40, 40).
	/// </summary>
	LevelSelection LevelMenu ()
	{
		Load (3);
		MainCamera ();
		GameObject menu = Go ("menu");
		menu.AddComponent<AudioSource> ();
		var levels = menu.AddComponent<LevelSelection> ();
		levels.levels = Enumerable.Range (1, 5).Select (i => Clickable ("Level" + i, i * 100, 200, false)).ToArray ();
		foreach (GameObject level in levels.levels) level.AddComponent<SpriteRenderer> ();
		levels.backBtn = Clickable ("back", 40, 40);
		levels.loading = Go ("loading", false);
		Player.Frame ();
		return levels;
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsAndGoesBack ()
	{
		// A LevelOpen of 9 should be cut to 5, and 0 raised to 1. Level1 then has its collider on
		// and its SpriteRenderer off, and Level2 stays off.
		PlayerPrefs.SetInt ("LevelOpen", 9);
		LevelMenu ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));

		PlayerPrefs.SetInt ("LevelOpen", 0);
		LevelSelection menu = LevelMenu ();
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (menu.levels[0].GetComponent<BoxCollider> ().enabled);
		Assert.False (menu.levels[0].GetComponent<SpriteRenderer> ().enabled);
		Assert.False (menu.levels[1].GetComponent<BoxCollider> ().enabled);
		// A click on the locked Level2 leaves scene 3 loaded. A click on Level1 shows loading and
		// opens Level1.
		Click (200, 200);
		Assert.Equal (3, Application.loadedLevel);
		Click (100, 200);
		Assert.True (menu.loading.activeSelf);
		Assert.Equal ("Level1", Application.loadedLevelName);

		// Both the back button and Escape should lead to scene 2.
		LevelMenu ();
		Click (40, 40);
		Assert.Equal (2, Application.loadedLevel);
		LevelMenu ();
		Input.PressKey (KeyCode.Escape);
		Player.Frame ();
		Assert.Equal (2, Application.loadedLevel);
	}

	VehicleSelection DragonShop ()
	{
		var shop = Add<VehicleSelection> ("shop");
		shop.GOList = new[] { Go ("dragon0"), Go ("dragon1"), Go ("dragon2") };
		shop.GOLocationSpot = Go ("spot").transform;
		shop.GOLocationSpot.position = new Vector3 (1, 2, 3);
		shop.pricetruck = Add<TextMesh> ("price");
		shop.BuyMsg = Add<TextMesh> ("msg");
		shop.money = Add<TextMesh> ("money");
		shop.buy_btn = Go ("buy");
		shop.next_btn = Go ("next");
		Player.Frame ();
		return shop;
	}

	[Fact]
	public void DragonShopBrowsesWrapsAndBuys ()
	{
		// A saved dragon of 2 should reset to 0 when the shop opens, so browsing starts at the
		// first dragon.
		PlayerPrefs.SetInt ("dragon", 2);
		PlayerPrefs.SetInt ("PocketMoney", 900);
		VehicleSelection shop = DragonShop ();
		Assert.Equal (0, PlayerPrefs.GetInt ("dragon"));
		Assert.True (shop.GOList[0].activeSelf && !shop.GOList[1].activeSelf);
		Assert.Equal (new Vector3 (1, 2, 3), shop.GOList[2].transform.position);
		Assert.Equal ("Earned Money = $900", shop.money.text);

		shop.ShowNext ();
		shop.ShowNext ();
		Player.Frame ();
		Assert.Equal (2, PlayerPrefs.GetInt ("dragon"));
		Assert.True (shop.buy_btn.activeSelf && !shop.next_btn.activeSelf);
		// 900 can't buy dragon 2. Dragon 1 then costs 700 (900 to 200), dragon 2 costs 1000 (1000
		// to 0), and buying an owned dragon again charges nothing.
		shop.buy ();
		Assert.Equal ("You can not buy this Dragon", shop.BuyMsg.text);
		Assert.Equal (900, PlayerPrefs.GetInt ("PocketMoney"));

		Input.PressKey (KeyCode.LeftArrow);
		Player.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("dragon"));
		shop.buy ();
		Assert.Equal (200, PlayerPrefs.GetInt ("PocketMoney"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TruckBuyStatus1"));
		Assert.True (!shop.buy_btn.activeSelf && shop.next_btn.activeSelf);

		PlayerPrefs.SetInt ("PocketMoney", 1000);
		shop.ShowNext ();
		shop.buy ();
		Assert.Equal (0, PlayerPrefs.GetInt ("PocketMoney"));
		Assert.Equal (2, PlayerPrefs.GetInt ("TruckBuyStatus2"));
		PlayerPrefs.SetInt ("PocketMoney", 1000);
		shop.buy ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("PocketMoney"));
		// ShowNext from the last dragon wraps to 0. ButtonNext and ButtonBack should open
		// Select_mode and Main.
		shop.ShowNext ();
		Assert.Equal (0, PlayerPrefs.GetInt ("dragon"));
		shop.ButtonNext ();
		Player.Frame ();
		Assert.Equal ("Select_mode", Application.loadedLevelName);
		DragonShop ().ButtonBack ();
		Player.Frame ();
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	/// <summary>
	/// The garage's public GameObject fields are filled through reflection. GetField returns null
	/// for any name that isn't a public field, and SetValue then throws NullReferenceException.
	/// Only buy, at (400, 300), can be clicked; the others sit at x -999.
	/// </summary>
	excavatorselectionscript Garage ()
	{
		Load (1);
		MainCamera ();
		var garage = Add<excavatorselectionscript> ("garage");
		garage.price = Add<TextMesh> ("price");
		garage.cash = Add<TextMesh> ("cash");
		foreach (string name in new[] { "red", "yellow", "buy", "cashdialog", "Okbutton", "yelowbusbar", "whitebusbar" })
			typeof (excavatorselectionscript).GetField (name).SetValue (garage, Clickable (name == "Okbutton" ? "okbutton" : name, name == "buy" ? 400 : -999, 300));
		garage.cashdialog.SetActive (false);
		Clickable ("left", 100, 100);
		Clickable ("right", 200, 100);
		Clickable ("select", 300, 100);
		Player.Frame ();
		return garage;
	}

	[Fact]
	public void ExcavatorGarageBrowsesBuysAndSelects ()
	{
		// With 4000 cash, the left arrow gives choice 1 at 5000$. Select then stays in scene 1,
		// buy opens the cash dialog, and right closes it and sets choice back to 0.
		PlayerPrefs.SetInt ("Cash", 4000);
		excavatorselectionscript garage = Garage ();
		Assert.Equal ("4000$", garage.cash.text);
		Assert.Equal ("0$", garage.price.text);
		Click (100, 100);
		Assert.Equal ("5000$", garage.price.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("choice"));
		Click (300, 100);
		Assert.Equal (1, Application.loadedLevel);
		Click (400, 300);
		Assert.True (garage.cashdialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("redtruckstatus"));
		Click (200, 100);
		Assert.False (garage.cashdialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("choice"));

		// With 6000 the purchase goes through, leaving 1000, and select opens scene 2. Escape
		// leads to scene 0.
		PlayerPrefs.SetInt ("Cash", 6000);
		garage = Garage ();
		Click (100, 100);
		Click (400, 300);
		Assert.Equal ("1000$", garage.cash.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("redtruckstatus"));
		Click (300, 100);
		Assert.Equal (2, Application.loadedLevel);
		Garage ();
		Input.PressKey (KeyCode.Escape);
		Player.Frame ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ChosenExcavatorAloneStaysActive ()
	{
		// With choice 1 only exc1 should stay active, the dumper should turn kinematic and the
		// AudioListener should be enabled.
		PlayerPrefs.SetInt ("choice", 1);
		GameObject camera = MainCamera ();
		camera.AddComponent<AudioListener> ().enabled = false;
		var vehicles = camera.AddComponent<VehicleController> ();
		vehicles.dumper = Go ("dumper");
		vehicles.dumper.AddComponent<Rigidbody> ();
		vehicles.exc = new[] { Go ("exc0"), Go ("exc1") };
		Player.Frame ();
		Assert.True (vehicles.dumper.rigidbody.isKinematic);
		Assert.False (vehicles.exc[0].activeSelf);
		Assert.True (vehicles.exc[1].activeSelf);
		Assert.True (camera.GetComponent<AudioListener> ().enabled);
	}

	[Fact]
	public void FirstForeverSurvivesLoadsAndLaterCopiesGo ()
	{
		// The first Forever should outlive Load(1). The copy added in scene 1 should be destroyed,
		// and Forever.newf should stay the first.
		var first = Add<Forever> ("forever");
		Load (1);
		var second = Add<Forever> ("forever");
		Player.Frame ();
		Assert.True (first && first.gameObject.activeInHierarchy);
		Assert.False (second);
		Assert.Same (first, Forever.newf);
	}

	[Fact]
	public void LevelStartShowsMissionThenPlayShowsControls ()
	{
		// With dragon 1 saved, Play should swap the mission dialog for the game controls, show
		// button[1], play idle on dragons[1] and enable only its FireTry.
		PlayerPrefs.SetInt ("dragon", 1);
		GameDialogs d = LevelCamera (6);
		Assert.True (d.missiondialog.activeSelf);
		Assert.False (d.btn_Paused.activeSelf);
		d.Play ();
		Assert.False (d.missiondialog.activeSelf);
		Assert.True (d.btn_Paused.activeSelf && d.CAMERA.activeSelf && d.timebg.activeSelf && d.health.activeSelf);
		Assert.True (d.button[1].activeSelf && !d.button[0].activeSelf);
		Assert.True (d.dragons[1].GetComponent<Animation> ().IsPlaying ("idle"));
		Assert.True (d.dragons[1].GetComponent<FireTry> ().enabled && !d.dragons[0].GetComponent<FireTry> ().enabled);
		Assert.False (TimeController.isGamePaused);

		// In scene 4 pause stays hidden after Play, and the instruction should appear between 0.9
		// s and 1.1 s. Calling enable then shows pause, joystick and button[1].
		d = LevelCamera (4);
		d.Play ();
		Assert.False (d.btn_Paused.activeSelf);
		Player.Run (0.9f);
		Assert.False (d.instruction.gameObject.activeSelf);
		Player.Run (0.2f);
		Assert.StartsWith ("Fly towards the Guards.", d.instruction.text);
		d.enable ();
		Assert.True (d.btn_Paused.activeSelf && d.joy_stick.activeSelf && d.button[1].activeSelf);
		Assert.False (TimeController.isGamePaused);
	}

	[Fact]
	public void HitCounterShowsTargetsAndResetsOnePast ()
	{
		// Targets for scenes 4 to 8. Setting FireBall.i to the target should show n/n, and one
		// past it should read 0 after a frame.
		int[] targets = { 2, 6, 7, 2, 9 };
		for (int level = 4; level <= 8; level++) {
			GameDialogs d = LevelCamera (level);
			FireBall.i = targets[level - 4];
			Player.Frame ();
			Assert.Equal (targets[level - 4] + "/" + targets[level - 4], d.hit_points.text);
			FireBall.i++;
			Player.Frame ();
			Assert.Equal (0, FireBall.i);
		}
	}

	[Fact]
	public void TimerCountsDownWhilePlayingAndFailsOnce ()
	{
		GameDialogs d = LevelCamera (4);
		var timer = d.GetComponent<TimeController> ();
		// The clock holds at 30/30 until enable and reads 20/30 after 9.9 s. It stops while
		// isGamePaused is set, and 9.9 + 20.2 = 30.1 s of play passes the limit.
		Player.Run (3f);
		Assert.Equal ("30/30", timer.timeTM.text);
		d.enable ();
		Player.Run (9.9f);
		Assert.Equal ("20/30", timer.timeTM.text);
		TimeController.isGamePaused = true;
		Player.Run (5f);
		Assert.Equal ("20/30", timer.timeTM.text);
		TimeController.isGamePaused = false;
		Player.Run (20.2f);
		Assert.True (d.failed.activeSelf);
		// Hiding the dialog and unpausing should not bring it back, so the failure happens only
		// once.
		d.failed.SetActive (false);
		TimeController.isGamePaused = false;
		Player.Run (1f);
		Assert.False (d.failed.activeSelf);

		// In scene 9 the limit should read 0 and the text should stay null.
		d = LevelCamera (9);
		d.Play ();
		Player.Run (5f);
		Assert.Equal (0f, d.GetComponent<TimeController> ().timeToCompleteLevel);
		Assert.Null (d.GetComponent<TimeController> ().timeTM.text);
	}

	[Fact]
	public void PauseByClickOrAndroidEscapeAndResume ()
	{
		GameDialogs d = LevelCamera (5);
		d.Play ();
		// A click at (760, 440), near the corner of the default 800 by 480 screen, should pause
		// the game and stop time.
		Click (760, 440);
		Assert.True (d.paused.activeSelf && d.allBG.activeSelf);
		Assert.False (d.btn_Paused.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		d.Btn_Resume ();
		Assert.False (d.paused.activeSelf);
		Assert.True (d.btn_Paused.activeSelf);
		Assert.Equal (1f, Time.timeScale);

		// Escape should pause only when the platform is Android.
		Input.PressKey (KeyCode.Escape);
		Player.Run (0.1f);
		Assert.False (d.paused.activeSelf);
		Application.platform = RuntimePlatform.Android;
		Input.PressKey (KeyCode.Escape);
		Player.Run (0.1f);
		Assert.True (d.paused.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void SuccessAwardsCoinsByTimeLeftPerScene ()
	{
		// Each row gives a scene, the seconds left, and the coins expected on top of 50. For
		// example, scene 4 pays nothing at exactly 30, 600 from 29.9 to 20, 400 from 19.9 to 10,
		// and 200 below that.
		var bands = new (int level, float left, int coins)[] {
			(4, 30, 0), (4, 29.9f, 600), (4, 20, 600), (4, 19.9f, 400), (4, 10, 400), (4, 9.9f, 200), (4, 0, 200),
			(5, 40, 600), (5, 39.9f, 400), (5, 20, 400), (5, 19.9f, 200),
			(6, 60, 0), (6, 59.9f, 600), (6, 39.9f, 400), (6, 0, 200),
			(7, 70, 0), (7, 47, 600), (7, 46.9f, 400), (7, 24, 400), (7, 23.9f, 200),
			(8, 190, 0), (8, 127, 600), (8, 126.9f, 400), (8, 64, 400), (8, 63.9f, 200), (8, -1, 0) };
		foreach (var band in bands) {
			PlayerPrefs.SetInt ("PocketMoney", 50);
			PlayerPrefs.SetInt ("LevelOpen", 1);
			GameDialogs d = LevelCamera (band.level);
			d.Play ();
			d.GetComponent<TimeController> ().timeToCompleteLevel = band.left;
			d.Dia_Success ();
			Assert.Equal (50 + band.coins, PlayerPrefs.GetInt ("PocketMoney"));
			Assert.Equal (band.level - 1, PlayerPrefs.GetInt ("LevelOpen"));
			Assert.True (d.success.activeSelf && !d.CAMERA.activeSelf);
			Assert.Equal (0f, Time.timeScale);
		}
		// The text left by the last row: scene 8 with -1 s left.
		Assert.Equal ("Time recorded =191 sec ", GameObject.Find ("timeRecorded").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void FailureDialogs ()
	{
		// Dia_Failed leaves time running; Dia_TimesUp stops it.
		GameDialogs d = LevelCamera (7);
		d.Play ();
		d.Dia_Failed ();
		Assert.True (d.failed.activeSelf && d.allBG.activeSelf && !d.health.activeSelf && !d.joy_stick.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		d.Dia_GameOver ();
		Assert.True (d.gameover.activeSelf);
		d.Dia_TimesUp ();
		Assert.True (d.timesup.activeSelf && TimeController.isGamePaused);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void DialogButtonsLoadMainRestartOrNext ()
	{
		// Btn_Main opens scene 0 and Btn_Restart reloads scene 6. GamePlayAd should read 1 after
		// the first restart and 0 after the second, and Btn_Next opens scene 7.
		LevelCamera (6).Btn_Main ();
		Player.Frame ();
		Assert.Equal (0, Application.loadedLevel);
		LevelCamera (6).Btn_Restart ();
		Player.Frame ();
		Assert.Equal (6, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("GamePlayAd"));
		LevelCamera (6).Btn_Restart ();
		Assert.Equal (0, PlayerPrefs.GetInt ("GamePlayAd"));
		LevelCamera (6).Btn_Next ();
		Player.Frame ();
		Assert.Equal (7, Application.loadedLevel);
	}
}
