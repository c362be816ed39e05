using System;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and builds its scene as a scene file would.</summary>
public abstract class Scene : IDisposable
{
	protected Scene ()
	{
		Player.Reset ();
		Application.scenes = new[] { "Main", "Dragons", "Select_mode", "LevelSelection", "Level1", "Level2", "Level3", "Level4", "Level5", "Survival" };
		// The game's static flags start cleared in a new process.
		distance.check = distance2.check1 = distance3.check3 = distance4.check1 = false;
		distance_helicopter.d = distance_helicopter.c = false;
		Forever.newf = null;
	}

	protected static Collider Col (string name, string tag = "Untagged") { return Go (name, tag: tag).AddComponent<BoxCollider> (); }

	public void Dispose () { Player.Reset (); }

	protected static GameObject Go (string name, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		g.SetActive (active);
		return g;
	}

	protected static T Add<T> (string name, bool active = true) where T : Component { return Go (name, active).AddComponent<T> (); }

	protected static void Load (int level)
	{
		Application.LoadLevel (level);
		Player.Frame ();
	}

	/// <summary>A level's main camera with GameDialogs and TimeController, wired as the level scenes
	/// wire them; three dragons with their buttons.</summary>
	protected static GameDialogs LevelCamera (int level)
	{
		Load (level);
		GameObject camera = Go ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		var d = camera.AddComponent<GameDialogs> ();
		foreach (string name in new[] { "success", "failed", "timesup", "gameover", "paused", "missiondialog", "allBG", "health", "timebg", "CAMERA", "joy_stick" })
			typeof (GameDialogs).GetField (name).SetValue (d, Go (name, false));
		d.btn_Paused = Go ("btn_pause");
		d.btn_Paused.AddComponent<BoxCollider> ().size = new Vector3 (40, 40, 1);
		d.btn_Paused.transform.position = new Vector3 (760, 440, 10);
		d.button = new[] { Go ("button0", false), Go ("button1", false), Go ("button2", false) };
		d.dragons = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			d.dragons[i] = Go ("dragon" + i);
			d.dragons[i].AddComponent<Animation> ();
			d.dragons[i].AddComponent<FireTry> ().enabled = false;
		}
		d.stars = Add<TextMesh> ("stars");
		d.instruction = Add<TextMesh> ("instruction", false);
		d.hit_points = Add<UnityEngine.UI.Text> ("hit_points", false);
		var timer = camera.AddComponent<TimeController> ();
		timer.timeTM = Add<TextMesh> ("time");
		timer.timeRecorded1 = Add<TextMesh> ("timeRecorded", false);
		timer.cam = camera.GetComponent<Camera> ();
		timer.buttonPaused = d.btn_Paused;
		Player.Frame ();
		return d;
	}

	/// <summary>A click at a screen point: pressed for one frame, then released.</summary>
	protected static void Click (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.PressMouse ();
		Player.Frame ();
		Input.ReleaseMouse ();
		Player.Frame ();
	}
}
