/*
 * Tests for small game scripts each build a few objects with Scene's helpers, advance the engine
 * with Player.Frame or Player.Run, and then assert on positions, facing, activity or destruction.
 * Along is the shared direction check: it normalizes only its first vector, so it ignores that
 * vector's length and expects the second one to be a unit direction.
 */
using UnityEngine;
using Xunit;

public class SmallScriptTests : Scene
{
	/// <summary>
	/// Passes when a points within about 2.6 degrees of b, since acos(0.999) is about 2.56 degrees;
	/// a zero vector a fails because its normalized form is zero.
	/// </summary>
	static bool Along (Vector3 a, Vector3 b) { return Vector3.Dot (a.normalized, b) > 0.999f; }

	[Fact]
	public void ShootFireLaunchesFromMilkAlongDir ()
	{
		Go ("Milk").transform.position = new Vector3 (1, 2, 3);
		var shoot = Add<ShootFire> ("shooter");
		shoot.ShootFireBallPrefab = Go ("ball").transform;
		shoot.ShootFireBallPrefab.gameObject.AddComponent<Rigidbody> ();
		shoot.dir = Go ("dir").transform;
		// A yaw of -90 degrees turns the dir transform's forward from +z to -x, the direction the
		// ball is expected to travel.
		shoot.dir.rotation = Quaternion.Euler (0, -90, 0);
		Player.Frame ();
		shoot.fire ();
		GameObject ball = GameObject.Find ("ball(Clone)");
		Assert.Equal (new Vector3 (1, 2, 3), ball.transform.position);
		// The ball still exists at 2.9 seconds and is gone by 3.1, so its lifetime lies between
		// those two times.
		Player.Run (2.9f);
		Assert.True (ball && Along (ball.transform.position - new Vector3 (1, 2, 3), Vector3.right * -1));
		Player.Run (0.2f);
		Assert.False (ball);
	}

	[Fact]
	public void BordPinsToTheBottomCornersOfTheView ()
	{
		Screen.width = 1024;
		GameObject camera = Go ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (10, 20, 30);
		var left = Add<bord> ("left");
		left.type = 1;
		var right = Add<bord> ("right");
		right.type = 2;
		var other = Add<bord> ("other");
		other.type = 3;
		other.transform.position = Vector3.one;
		Player.Frame ();
		// With the camera at (10,20,30) and a width of 1024, the left pin keeps the camera's x and
		// y and sits 8 units ahead on z; the right pin is 1024 further on x, giving 10 + 1024 =
		// 1034.
		Assert.Equal (new Vector3 (10, 20, 38), left.transform.position);
		Assert.Equal (new Vector3 (1034, 20, 38), right.transform.position);
		Assert.Equal (Vector3.one, other.transform.position);
	}

	[Fact]
	public void LightToggleAppliesOnTheNextFrame ()
	{
		var toggle = Add<lights> ("switch");
		toggle.light = Go ("lamp", false);
		Player.Frame ();
		// OnPress only takes effect during the next frame, so the light is still off right after
		// the call.
		toggle.OnPress ();
		Assert.False (toggle.light.activeSelf);
		Player.Frame ();
		Assert.True (toggle.light.activeSelf);
		toggle.OnPress ();
		Player.Frame ();
		Assert.False (toggle.light.activeSelf);
	}

	[Fact]
	public void SpinnersTurnAndRise ()
	{
		Add<Hellicopter_Rotation> ("rotor").rotate = 45;
		Add<helliCopter_Rotation2> ("tail").rotate = 45;
		Add<rotate> ("wheel").speed = 100;
		Add<rotationexcavator> ("cab");
		Add<DelItSelf> ("smoke");
		// Each check expects a quarter turn away from the starting forward of +z, reached after a
		// different running time for each spinner.
		Player.Run (0.04f);
		Assert.True (Along (GameObject.Find ("rotor").transform.forward, Vector3.right));
		Assert.True (Along (GameObject.Find ("tail").transform.forward, -Vector3.up));
		Player.Run (0.86f);
		Assert.True (Along (GameObject.Find ("wheel").transform.forward, -Vector3.up));
		Player.Run (4.1f);
		Assert.True (Along (GameObject.Find ("cab").transform.forward, Vector3.right));
		// After 5 seconds in total, the smoke object is expected at a local height of 25, to three
		// decimal places.
		Assert.Equal (25f, GameObject.Find ("smoke").transform.localPosition.y, 3);
	}

	[Fact]
	public void LevelDisplayShowsTheLevelSpriteAndDells ()
	{
		Load (4);
		var display = Go ("level").AddComponent<SpriteRenderer> ().gameObject.AddComponent<LevelDisplay> ();
		Player.Frame ();
		Assert.Equal ("2", display.GetComponent<SpriteRenderer> ().sprite.name);
		display.Dell ();
		// Dell removes the object after about one second: it is still there at 0.98 s and gone by
		// 1.02 s.
		Player.Run (0.98f);
		Assert.True (display);
		Player.Run (0.04f);
		Assert.False (display);
	}

	[Fact]
	public void FireStartFliesNoseFirst ()
	{
		GameObject shell = Go ("shell");
		shell.transform.rotation = Quaternion.Euler (0, 90, 0);
		shell.AddComponent<Rigidbody> ();
		shell.AddComponent<fire_start> ().ForceShoot = 10;
		Player.Run (1f);
		// With ForceShoot 10 and a yaw of 90 degrees, one second of flight moves the shell 10
		// units along +x.
		Assert.Equal (new Vector3 (10, 0, 0), shell.transform.position);
		// The velocity is then set by hand to check that the shell turns its nose toward its
		// motion on the next frame.
		shell.rigidbody.velocity = new Vector3 (0, 10, 10);
		Player.Frame ();
		Assert.True (Along (shell.transform.forward, new Vector3 (0, 1, 1).normalized));
	}

	[Fact]
	public void UtilsScaleTheLayoutToTheScreen ()
	{
		Screen.width = 1600;
		Screen.height = 1080;
		// These results fit an 800 by 480 reference layout: 400 * 1600 / 800 = 800 and 240 * 1080
		// / 480 = 540.
		Assert.Equal (800f, Utils.getX (400));
		Assert.Equal (540f, Utils.getY (240));
		Assert.Equal (Utils.getX (123), Utils.percX (123));
		Assert.Equal (Utils.getY (77), Utils.percY (77));
		// Escape counts as the back key only during the frame in which it was pressed.
		Input.PressKey (KeyCode.Escape);
		Player.Frame ();
		Assert.True (new Utils ().isBackKeyPressed ());
		Player.Frame ();
		Assert.False (new Utils ().isBackKeyPressed ());
	}

	[Fact]
	public void PathShowListsThePathPoints ()
	{
		var path = Add<PathShow> ("path");
		foreach (string name in new[] { "a", "b", "c" }) Go (name).transform.parent = path.transform;
		// Expected order: the path's own transform comes first, then its children in the order
		// they were parented.
		path.SendMessage ("OnDrawGizmos");
		Assert.Equal (new[] { "path", "a", "b", "c" }, System.Array.ConvertAll (path.AllPaths, t => t.name));
	}
}
