// The start: plays the host's part. It builds the scene-4 fuel stop in code, the way its scene wires
// it, plays it through the stand-in engine until the success dialog is up, and prints the results.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Passing active false leaves a panel hidden so the game's scripts can reveal it later; the
	/// loop at the end waits for the success panel to become active this way.
	/// </summary>
	static GameObject Make (string name, bool active = true)
	{
		var g = new GameObject (name);
		g.SetActive (active);
		return g;
	}

	static T Text<T> (string name, bool active = true) where T : Component { return Make (name, active).AddComponent<T> (); }

	static int Main ()
	{
		// Names the scenes in build order. LoadLevel(4) then selects index 4, "Level1", before any
		// object is built, so scripts created afterwards see level index 4.
		Application.scenes = new[] { "Main", "Dragons", "Select_mode", "LevelSelection", "Level1", "Level2", "Level3", "Level4", "Level5", "Survival" };
		Application.LoadLevel (4);
		Player.Frame ();

		GameObject camera = Make ("Main Camera");
		// Camera.main returns only an active object tagged MainCamera that has an enabled Camera,
		// so scripts can find this camera only because of this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		GameObject truck = Make ("truck");
		truck.tag = "truck";
		truck.AddComponent<Animation> ();
		truck.AddComponent<FireTry> ().enabled = false;
		GameObject station = Make ("station");
		var follow = camera.AddComponent<SmoothFollow> ();
		follow.target = truck.transform;
		// SmoothFollow starts on the truck; a ChangeTarget0 message sent to the camera switches it
		// to the station.
		follow.targetChange0 = station.transform;

		var dialogs = camera.AddComponent<GameDialogs> ();
		dialogs.success = Make ("success", false);
		dialogs.failed = Make ("failed", false);
		dialogs.timesup = Make ("timesup", false);
		dialogs.gameover = Make ("gameover", false);
		dialogs.paused = Make ("paused", false);
		dialogs.missiondialog = Make ("missiondialog", false);
		dialogs.allBG = Make ("allBG", false);
		dialogs.health = Make ("health", false);
		dialogs.timebg = Make ("timebg", false);
		dialogs.btn_Paused = Make ("pause");
		// Physics.Raycast hits only enabled BoxColliders on active objects, so the pause button
		// needs one for a ray to find it.
		dialogs.btn_Paused.AddComponent<BoxCollider> ();
		dialogs.CAMERA = Make ("CAMERA");
		dialogs.joy_stick = Make ("joy_stick");
		dialogs.button = new[] { Make ("button0", false) };
		dialogs.dragons = new[] { truck };
		dialogs.stars = Text<TextMesh> ("stars");
		dialogs.instruction = Text<TextMesh> ("instruction", false);
		dialogs.hit_points = Text<UnityEngine.UI.Text> ("hit_points", false);

		var timer = camera.AddComponent<TimeController> ();
		timer.timeTM = Text<TextMesh> ("time");
		timer.timeRecorded1 = Text<TextMesh> ("timeRecorded", false);
		timer.cam = camera.GetComponent<Camera> ();
		timer.buttonPaused = dialogs.btn_Paused;

		GameObject gauge = Make ("gauge");
		// Adding a RectTransform replaces the gauge's Transform in place, and its localScale.x is
		// printed at the end as the gauge reading.
		gauge.AddComponent<RectTransform> ();
		var fuel = Make ("fuel_stop").AddComponent<Button> ();
		fuel.health = gauge;
		fuel.helathMain = Make ("gauge_main");
		fuel.fuel_btn = Make ("fuel_btn");
		fuel.fuel_filled = Make ("fuel_filled", false);
		fuel.earning = Make ("earning", false);

		Player.Frame ();
		dialogs.Play ();
		dialogs.enable ();
		Player.Run (2f);
		fuel.OnPress2 ();
		// Steps at most 3000 frames and stops as soon as the success dialog is active, so a run
		// that never succeeds still ends.
		for (int frame = 0; frame < 3000 && !dialogs.success.activeSelf; frame++) Player.Frame ();

		Console.WriteLine ("gauge: " + gauge.transform.localScale.x.ToString ("F3"));
		Console.WriteLine ("timer: " + timer.timeTM.text);
		Console.WriteLine ("stars: " + dialogs.stars.text.Replace ("\n", " | "));
		Console.WriteLine ("recorded: " + timer.timeRecorded1.text);
		Console.WriteLine ("PocketMoney: " + PlayerPrefs.GetInt ("PocketMoney"));
		Console.WriteLine ("LevelOpen: " + PlayerPrefs.GetInt ("LevelOpen"));
		Console.WriteLine (dialogs.success.activeSelf ? "success dialog shown" : "success dialog not shown");
		// Exit code 0 when the success dialog came up, 1 otherwise.
		return dialogs.success.activeSelf ? 0 : 1;
	}
}
