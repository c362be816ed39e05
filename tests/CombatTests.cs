/*
 * Xunit tests of the combat scripts, driven by Player.Frame and Player.Run, with hits faked by
 * sending OnCollisionEnter or OnTriggerEnter straight to the scripts. They cover the dragon's fire
 * lockout, which hits bring down which targets in each scene, guards and helicopters firing at a
 * dragon in range, health drain ending in the failed dialog, crashes, barrels and impact flames.
 * Timings are bracketed: with 0.02 s frames, Run(t) is t / 0.02 frames, so two runs pin an event
 * between two times.
 */
using UnityEngine;
using Xunit;

public class CombatTests : Scene
{
	static GameObject Dragon (string name = "dragon")
	{
		GameObject dragon = Go (name);
		dragon.AddComponent<Rigidbody> ();
		dragon.AddComponent<Animation> ();
		dragon.AddComponent<AudioSource> ();
		return dragon;
	}

	/// <summary>
	/// Fakes a contact: SendMessage delivers OnCollisionEnter to the target's scripts, with a
	/// Collision made from the given collider.
	/// </summary>
	static void Hit (Component target, Collider by) { target.SendMessage ("OnCollisionEnter", new Collision (by)); }

	[Fact]
	public void DragonFireLaunchesOneFireballPerLockout ()
	{
		Go ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
		GameObject dragon = Dragon ();
		dragon.transform.rotation = Quaternion.Euler (0, 90, 0);
		var fire = dragon.AddComponent<FireTry> ();
		fire.target = Go ("mouth");
		fire.target2 = Go ("aim");
		fire.bulletPrefab = Go ("fireball", false).AddComponent<Rigidbody> ();
		Player.Frame ();

		Input.mousePosition = new Vector3 (100, 50, 0);
		fire.fire_ftn ();
		Assert.True (dragon.animation.IsPlaying ("flybreathfire"));
		// fire_ftn comes at 0.02 s. Run(0.58f) is 29 frames and Run(0.04f) is two more, so the
		// fireball should appear between 0.58 s and 0.62 s after the command.
		Player.Run (0.58f);
		Assert.Null (GameObject.Find ("fireball(Clone)"));
		Player.Run (0.04f);
		GameObject ball = GameObject.Find ("fireball(Clone)");
		Assert.False (fire.bulletPrefab.gameObject.activeSelf);
		// The shot itself faces the aim point, which the camera puts at (100, 0, 50).
		Assert.True (Vector3.Dot (ball.transform.forward, new Vector3 (100, 0, 50).normalized) > 0.99f);
		// Over 25 frames the ball should travel more than 9 units along +x, the dragon's forward
		// after its 90-degree turn, with no drift in z.
		Player.Run (0.5f);
		Assert.True (ball.transform.position.x > 9 && Mathf.Abs (ball.transform.position.z) < 0.01f);
		// This command falls inside the lockout. The null Find once the first ball is gone shows
		// that it launched nothing.
		fire.fire_ftn ();
		Player.Run (1f);
		Assert.True (dragon.animation.IsPlaying ("fly"));
		// The first ball appeared by 0.64 s. It should still exist at 5.54 s and be gone at 5.74
		// s, so it lasts about five seconds.
		Player.Run (3.4f);
		Assert.True (ball);
		Player.Run (0.2f);
		Assert.False (ball);
		Assert.Null (GameObject.Find ("fireball(Clone)"));
		fire.fire_ftn ();
		Player.Run (0.7f);
		Assert.NotNull (GameObject.Find ("fireball(Clone)"));
	}

	/// <summary>
	/// Each arrow's TargetPod starts with arrowmain and arrowTarget as one object, so a later check
	/// can tell whether arrowTarget was set back.
	/// </summary>
	FireBall Target (string name, string tag = "Untagged")
	{
		var target = Go (name, tag: tag).AddComponent<FireBall> ();
		target.gameObject.AddComponent<BoxCollider> ();
		target.flames = new[] { Go ("flame0"), Go ("flame1"), Go ("flame2") };
		target.dragons_arrow = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			var arrow = Add<TargetPod> ("arrow" + i);
			arrow.arrowmain = arrow.arrowTarget = Go ("main" + i);
			target.dragons_arrow[i] = arrow.gameObject;
		}
		return target;
	}

	/// <summary>
	/// Hits with a fresh fuel5 ball until the target goes inactive or the hits run out. It returns
	/// the hit that brought the target down, or times if none did (the barrel takes 20 and still
	/// stands).
	/// </summary>
	int Hits (FireBall target, int times)
	{
		Player.Frame ();
		int hits = 0;
		while (target.gameObject.activeSelf && hits < times) {
			Hit (target, Col ("ball", "fuel5"));
			hits++;
		}
		return hits;
	}

	[Fact]
	public void FireballHitRulesByScene ()
	{
		// In scene 4, one hit should turn off the soldier, the ball and the first flame, with
		// FireBall.i at 1. A target named parent then takes it to 6.
		Load (4);
		FireBall soldier = Target ("soldier");
		Collider ball = Col ("ball", "fuel5");
		Player.Frame ();
		Hit (soldier, ball);
		Assert.False (soldier.gameObject.activeSelf || ball.gameObject.activeSelf || soldier.flames[0].activeSelf);
		Assert.Equal (1, FireBall.i);
		Hit (Target ("parent"), ball);
		Assert.Equal (6, FireBall.i);

		Load (5);
		FireBall barrel = Target ("barrel1"), tank = Target ("tank");
		Assert.Equal (20, Hits (barrel, 20));
		Assert.True (barrel.gameObject.activeSelf);
		// The score is past 6 already; the tank still goes down on its own sixth hit.
		Assert.Equal (6, Hits (tank, 10));

		// In scenes 6 and 9 the tank falls on its sixth hit and its tank_fire is disabled.
		// tank_fire.a is set true beforehand, so the last check sees it turned false only in scene
		// 9.
		foreach (int level in new[] { 6, 9 }) {
			Load (level);
			tank_fire.a = true;
			tank = Target ("tank");
			tank.gameObject.AddComponent<tank_fire> ();
			Assert.Equal (6, Hits (tank, 10));
			Assert.Equal (1, FireBall.i);
			Assert.False (tank.GetComponent<tank_fire> ().enabled);
			Assert.Equal (level != 9, tank_fire.a);
		}

		// In scene 7 the chosen dragon, 2, stands 1000 units away. The helicopter should fall on
		// its third hit, its script should be switched off, and the third arrow's target should go
		// back from heli_target to main2.
		Load (7);
		PlayerPrefs.SetInt ("dragon", 2);
		FireBall heli = Target ("helinew");
		GameObject far = Go ("dragon2");
		far.transform.position = new Vector3 (0, 0, 1000);
		heli.gameObject.AddComponent<distance_helicopter> ().dragons = new[] { far, far, far };
		heli.dragons_arrow[2].GetComponent<TargetPod> ().arrowTarget = Go ("heli_target");
		Assert.Equal (3, Hits (heli, 10));
		Assert.False (heli.GetComponent<distance_helicopter> ().enabled);
		Assert.Equal ("main2", heli.dragons_arrow[2].GetComponent<TargetPod> ().arrowTarget.name);

		Load (8);
		GameObject shooter1 = Go ("guard1", tag: "shooter1"), shooter2 = Go ("guard2", tag: "shooter2");
		// The towers share v: tower4 falls with its guard at the fourth hit, toweer5 at the eighth.
		FireBall tower4 = Target ("tower4"), toweer5 = Target ("toweer5");
		Player.Frame ();
		for (int hit = 1; hit <= 8; hit++) {
			Hit (hit <= 4 ? tower4 : toweer5, Col ("ball", "fuel5"));
			Assert.Equal (hit < 4, tower4.gameObject.activeSelf);
			Assert.Equal (hit < 4, shooter1.activeSelf);
			Assert.Equal (hit < 8, toweer5.gameObject.activeSelf);
			Assert.Equal (hit < 8, shooter2.activeSelf);
		}

		// One hit on a guard tagged shooter2 should clear the static distance2.check1 and disable
		// its Detection3.
		FireBall guard = Target ("soldier", "shooter2");
		guard.gameObject.AddComponent<Detection3> ().health_bar = Go ("bar");
		distance2.check1 = true;
		Hit (guard, Col ("ball", "fuel5"));
		Assert.False (distance2.check1);
		Assert.False (guard.GetComponent<Detection3> ().enabled);

		FireBall flying = Target ("fireball");
		flying.SendMessage ("OnTriggerEnter", Col ("wall", "front_collider"));
		Assert.False (flying.gameObject.activeSelf);
	}

	[Fact]
	public void GuardsShootWhileTheDragonIsInRange ()
	{
		// The dragon is 100 units away on +x for the first second and 200 for the next. The tests
		// expect 100 to be within both guards' range and 200 to be outside it.
		GameObject dragon = Dragon ("dragon0");
		dragon.transform.position = new Vector3 (100, 0, 0);
		GameObject guard = Go ("guard");
		guard.AddComponent<Animation> ();
		var path = guard.AddComponent<hoMove> ();
		path.waypoints = new[] { Go ("p0").transform, Go ("p1").transform };
		path.waypoints[1].position = new Vector3 (0, 0, 50);
		var walk = guard.AddComponent<distance2> ();
		walk.dragons = new[] { dragon };
		walk.guard1 = guard;
		var police = Go ("police");
		police.AddComponent<Animation> ();
		police.AddComponent<distance4> ().dragons = new[] { dragon };
		var hint = Go ("hint").AddComponent<distace5> ();
		hint.dragons = new[] { dragon };
		hint.instruction = Add<TextMesh> ("instruction", false);
		Player.Run (1f);

		Assert.Equal (Vector3.zero, guard.transform.position);
		Assert.True (guard.animation.IsPlaying ("shoot") && police.animation.IsPlaying ("shoot"));
		Assert.True (distance2.check1 && distance4.check1);
		Assert.True (Vector3.Dot (guard.transform.forward, Vector3.right) > 0.99f);
		Assert.Equal ("Tap on the target guards", hint.instruction.text);

		// hoMove walks 5 units a second, so the 50 frames of Run(1f) move the guard at most 5
		// units toward p1. More than 4 means it set off within the first fifth of the second.
		dragon.transform.position = new Vector3 (200, 0, 0);
		Player.Run (1f);
		Assert.True (guard.animation.IsPlaying ("walk") && police.animation.IsPlaying ("idle"));
		Assert.False (distance2.check1 || distance4.check1);
		Assert.True (guard.transform.position.z > 4);
	}

	/// <summary>
	/// This helicopter's TweenPosition starts disabled; it aims at a dragon 100 units along +z, and
	/// one object serves as both launch points.
	/// </summary>
	GameObject Helicopter (string name)
	{
		GameObject heli = Go (name);
		heli.AddComponent<TweenPosition> ().enabled = false;
		var script = heli.AddComponent<distance_helicopter> ();
		script.dragons = new[] { Dragon ("dragon0") };
		script.dragons[0].transform.position = new Vector3 (0, 0, 100);
		script.bulletPrefab = Go ("rocket").AddComponent<Rigidbody> ();
		script.start = script.start2 = Go ("launcher");
		return heli;
	}

	[Fact]
	public void HelicoptersFireRocketsOnTheirCooldowns ()
	{
		Load (7);
		GameObject heli = Helicopter ("helinew");
		Player.Frame ();
		GameObject rocket = GameObject.Find ("rocket(Clone)");
		Assert.Equal (new Vector3 (0, 0, 18), rocket.transform.position);
		Assert.True (heli.GetComponent<TweenPosition> ().enabled);
		// Run(0.98f) is 49 frames and Run(0.04f) is two more. The first rocket should be destroyed
		// between 0.98 s and 1.02 s, with another already in the scene.
		Player.Run (0.98f);
		Assert.True (rocket);
		Player.Run (0.04f);
		Assert.False (rocket);
		Assert.NotNull (GameObject.Find ("rocket(Clone)"));

		// In scene 9 the ArmyHeli waits about three seconds: no rocket at 2.9 s, one at (0, 0, 23)
		// by 3.1 s, none 1.5 s later, and a new one 1.5 s after that.
		Load (9);
		Helicopter ("ArmyHeli");
		Player.Run (2.9f);
		Assert.Null (GameObject.Find ("rocket(Clone)"));
		Player.Run (0.2f);
		Assert.Equal (new Vector3 (0, 0, 23), GameObject.Find ("rocket(Clone)").transform.position);
		Player.Run (1.5f);
		Assert.Null (GameObject.Find ("rocket(Clone)"));
		Player.Run (1.5f);
		Assert.NotNull (GameObject.Find ("rocket(Clone)"));
	}

	[Fact]
	public void HealthDrainsByRangeAndMissilesThenTheLevelFails ()
	{
		// Each row gives a scene and the bar width one missile should leave. Run(0.2f) is ten
		// frames, so while distance.check is set the bar should lose 0.00027 a frame, or 0.00009
		// in scene 9.
		foreach (var (level, left) in new[] { (6, 0.9f), (8, 0.993f), (9, 0.996f) }) {
			GameDialogs d = LevelCamera (level);
			var health = Dragon ().AddComponent<Detection3> ();
			health.health_bar = Go ("bar");
			health.controls = new[] { Go ("joystick") };
			Player.Frame ();
			Collider missile = Col ("missile");
			Hit (health, missile);
			Player.Frame ();
			Assert.False (missile);
			Assert.Equal (left, health.health_bar.transform.localScale.x, 4);
			distance.check = true;
			Player.Run (0.2f);
			Assert.Equal (left - 10 * (level == 9 ? 0.00009f : 0.00027f), health.health_bar.transform.localScale.x, 4);
			distance.check = false;

			// With the bar near empty, one more missile should hide the bar and the controls at
			// once. The failed dialog should follow between 1.9 s and 2.1 s later, with time
			// stopped.
			health.health_bar.transform.localScale = new Vector3 (0.003f, 1, 1);
			Hit (health, Col ("missile"));
			Assert.False (health.health_bar.activeSelf || health.controls[0].activeSelf);
			Player.Run (1.9f);
			Assert.False (d.failed.activeSelf);
			Player.Run (0.2f);
			Assert.True (d.failed.activeSelf);
			Assert.Equal (0f, Time.timeScale);
		}

		GameDialogs dialogs = LevelCamera (6);
		var bar = Go ("bar_script").AddComponent<health_bar> ();
		bar.health = Go ("bar");
		bar.health.transform.localScale = new Vector3 (0.0007f, 1, 1);
		bar.controls = new[] { Go ("joystick") };
		Player.Run (0.04f);
		Assert.False (bar.controls[0].activeSelf);
		Player.Run (2f);
		Assert.True (dialogs.failed.activeSelf);
		// Once empty, the bar drains no further.
		Assert.True (bar.health.transform.localScale.x > -0.001f);
	}

	[Fact]
	public void CrashingIntoFinishWhileAirborneFailsTheLevel ()
	{
		// While grounded, a Finish hit should do nothing even after 3 s. Once airborne, the same
		// hit should play flydeath and show the failed dialog between 2.6 s and 2.8 s later.
		GameDialogs d = LevelCamera (6);
		d.Play ();
		GameObject pause = Go ("pause");
		var ground = Dragon ().AddComponent<ground_detection> ();
		Player.Frame ();
		ground.SendMessage ("OnCollisionEnter", new Collision (Col ("land", "ground")));
		Assert.True (ground.check && ground.animation.IsPlaying ("idle"));
		Assert.Equal (RigidbodyConstraints.None, ground.rigidbody.constraints);
		Hit (ground, Col ("rock", "Finish"));
		Player.Run (3f);
		Assert.False (d.failed.activeSelf);

		ground.SendMessage ("OnCollisionExit", new Collision (Col ("land", "ground")));
		Assert.False (ground.check);
		Assert.True (ground.animation.IsPlaying ("fly"));
		Assert.Equal (RigidbodyConstraints.FreezeAll, ground.rigidbody.constraints);
		Hit (ground, Col ("rock", "Finish"));
		Assert.True (ground.animation.IsPlaying ("flydeath"));
		Player.Run (2.6f);
		Assert.False (d.failed.activeSelf);
		Player.Run (0.2f);
		Assert.True (d.failed.activeSelf && !pause.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void BarrelsLoseTheirCollidersWhileADragonIsGrounded ()
	{
		// When any one dragon lands (here the second), the barrels' colliders should go off on the
		// next frame. They should come back on when it takes off.
		Load (4);
		Go ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
		var fire = Go ("barrels").AddComponent<CurrentPoisitionFire> ();
		fire.barrels = new[] { Col ("b0").gameObject, Col ("b1").gameObject, Col ("b2").gameObject };
		fire.dragons = new GameObject[3];
		for (int i = 0; i < 3; i++) fire.dragons[i] = Dragon ("dragon" + i);
		foreach (GameObject dragon in fire.dragons) dragon.AddComponent<ground_detection> ();
		Player.Frame ();
		Assert.True (fire.barrels[2].GetComponent<BoxCollider> ().enabled);
		fire.dragons[1].SendMessage ("OnCollisionEnter", new Collision (Col ("land", "ground")));
		Player.Frame ();
		Assert.False (fire.barrels[0].GetComponent<BoxCollider> ().enabled || fire.barrels[2].GetComponent<BoxCollider> ().enabled);
		fire.dragons[1].SendMessage ("OnCollisionExit", new Collision (Col ("land", "ground")));
		Player.Frame ();
		Assert.True (fire.barrels[2].GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void FlamesOnImpactAndVehicleHitsEndControls ()
	{
		// A ground hit should move the inactive flames prefab to (5, 6, 7) and leave a clone that
		// lasts between 2.28 s and 2.32 s. A tank hit removes the controls, which is checked only
		// after a frame because Player carries out destroys at the end of one.
		var impact = Dragon ().AddComponent<Detection2> ();
		impact.falmes_pref = Go ("flames", false);
		impact.controls = Go ("controls");
		impact.transform.position = new Vector3 (5, 6, 7);
		Player.Frame ();
		Hit (impact, Col ("land", "ground"));
		Assert.False (impact.falmes_pref.activeSelf);
		Assert.Equal (new Vector3 (5, 6, 7), impact.falmes_pref.transform.position);
		GameObject clone = GameObject.Find ("flames(Clone)");
		Player.Run (2.28f);
		Assert.True (clone && impact.controls);
		Player.Run (0.04f);
		Assert.False (clone);
		Hit (impact, Col ("tank"));
		Player.Frame ();
		Assert.False (impact.controls);
	}
}
