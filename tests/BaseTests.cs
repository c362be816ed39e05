/*
 * Xunit tests that build scenes in code and step them through Player. The camera button should
 * cycle the follow target through three views, then the dragon saved in PlayerPrefs, then back to
 * the first view. A steered car should move, freeze under Pause and move again after Default.
 */
using UnityEngine;
using Xunit;

public class BaseTests : Scene
{
	[Fact]
	public void CameraButtonStepsThroughTheViewsThenTheChosenDragon ()
	{
		PlayerPrefs.SetInt ("dragon", 1);
		GameObject camera = Go ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		var follow = camera.AddComponent<SmoothFollow> ();
		follow.targetView1 = Go ("view1").transform;
		follow.targetView2 = Go ("view2").transform;
		follow.targetView3 = Go ("view3").transform;
		follow.targetChange0 = Go ("dragon1").transform;
		follow.targetChange0.position = new Vector3 (0, 0, 50);
		var angles = Add<CAMERA_ANGLES> ("CAMERA");
		Player.Frame ();

		var seen = new System.Collections.Generic.List<string> ();
		for (int press = 0; press < 5; press++) {
			angles.CAMERA ();
			Player.Frame ();
			seen.Add (follow.target.name);
		}
		Assert.Equal (new[] { "view1", "view2", "view3", "dragon1", "view1" }, seen);
		follow.ChangeTarget0 ();
		// Run(2f) is 100 frames. By then the camera should be within one unit of (0, 5, 40), which
		// is 5 above the dragon at (0, 0, 50) and 10 short of it.
		Player.Run (2f);
		Assert.True (Vector3.Distance (camera.transform.position, new Vector3 (0, 5, 40)) < 1f);
	}

	[Fact]
	public void SteeredCarMovesAndStopsOnPause ()
	{
		GameObject truck = Go ("truck");
		truck.AddComponent<Rigidbody> ();
		var car = truck.AddComponent<CarController> ();
		car.enginePower = 10;
		car.divider = 80;
		truck.AddComponent<Rotation> ();
		Input.SetAxis ("Horizontal", 1);
		Player.Run (1f);

		// The wheel clamps at 270 in OnGUI, and the next Update adds its 8 degrees again.
		Assert.Equal (278f / 80f, car.steer, 3);
		Vector3 moved = truck.transform.position;
		Assert.True (moved.z > 2f && moved.x > 0.5f);
		car.Pause (true);
		Player.Run (1f);
		Assert.Equal (moved, truck.transform.position);
		car.Default ();
		Player.Run (0.2f);
		Assert.NotEqual (moved, truck.transform.position);
	}
}
