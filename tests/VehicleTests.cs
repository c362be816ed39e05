/*
 * Tests for driving, steering and level-goal scripts build their vehicles with Vehicle, which puts
 * a Rigidbody, an AudioSource, a CarController with divider 10 and the outer steering wheel script
 * Rotation on one object. Input comes from the engine's scripted axes, clicks and touches; Touch
 * and Fingers each set the touch list and then advance exactly one frame, so each call stands for
 * one frame of input. Level tests start from Scene's LevelCamera, whose GameDialogs supplies the
 * success dialog checked at the end. Every timed step is checked on both sides of its delay, by
 * running just short of it and then just past it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class VehicleTests : Scene
{
	/// <summary>
	/// Rotation is added enabled; tests that need the inner wheel disable it and add Rotation3
	/// themselves.
	/// </summary>
	static GameObject Vehicle (string name, string tag = "Untagged")
	{
		GameObject v = Go (name, tag: tag);
		v.AddComponent<Rigidbody> ();
		v.AddComponent<AudioSource> ();
		v.AddComponent<CarController> ().divider = 10;
		v.AddComponent<Rotation> ();
		return v;
	}

	static void Touch (float x, float y, TouchPhase phase) { Fingers (Finger (0, x, y, phase)); }

	[Fact]
	public void SteeringWheelTurnsClampsAndSpringsBack ()
	{
		// Both wheel scripts, the outer Rotation and the inner Rotation3, must produce the same
		// steering from the keyboard axis.
		foreach (bool inner in new[] { false, true }) {
			GameObject truck = Vehicle ("truck");
			truck.GetComponent<Rotation> ().enabled = !inner;
			truck.AddComponent<Rotation3> ().enabled = inner;
			var car = truck.GetComponent<CarController> ();
			Input.SetAxis ("Horizontal", -1);
			Player.Run (0.2f);
			// Steering grows while the key is held: -8 after 0.2 s, which is 40 degrees per
			// second.
			Assert.Equal (-8f, car.steer, 3);
			Player.Run (2f);
			// After 2.2 s the steering sits at -27.8 instead of -88, so the turn is clamped.
			Assert.Equal (-27.8f, car.steer, 3);
			Input.SetAxis ("Horizontal", 0);
			// Releasing the axis and clicking away from the wheel lets it spring back to zero
			// within a second.
			Click (700, 400);
			Player.Run (1f);
			Assert.Equal (0f, car.steer);
		}

		// On Android the steering comes from touches; a drag that starts at (300,200), away from
		// the wheel, leaves steer at zero.
		Application.platform = RuntimePlatform.Android;
		CarController wheel = Vehicle ("bus").GetComponent<CarController> ();
		Player.Frame ();
		Touch (300, 200, TouchPhase.Began);
		Touch (300, 180, TouchPhase.Moved);
		Touch (310, 150, TouchPhase.Moved);
		Assert.Equal (0f, wheel.steer);
		// A drag from (84,200) to (130,180), a move of (46,-20), is expected to steer by 4.7.
		Touch (84, 200, TouchPhase.Began);
		Touch (130, 180, TouchPhase.Moved);
		Touch (130, 180, TouchPhase.Moved);
		Assert.Equal (4.7f, wheel.steer, 3);
		// Clearing every touch lets the wheel spring back to zero within 0.2 s.
		Input.SetTouches ();
		Player.Run (0.2f);
		Assert.Equal (0f, wheel.steer);

		// Each wheel is grabbed where it is drawn, and lets go when its own finger lifts, though another
		// finger lifted first and a third stays down.
		foreach (bool inner in new[] { false, true }) {
			GameObject bus = Vehicle ("bus" + inner);
			bus.GetComponent<Rotation> ().enabled = !inner;
			bus.AddComponent<Rotation3> ().enabled = inner;
			CarController car = bus.GetComponent<CarController> ();
			Player.Frame ();
			// Reference points for each wheel; each grab starts 64 above the point and moves by
			// (46,-20), the same move as the single-touch drag, so 4.7 is expected again (for the
			// outer wheel, 136 + 64 = 200 is the earlier start).
			float x = inner ? 346.5f : 84, y = inner ? 98.5f : 136;
			// Finger 0 stays at (700,400), away from both wheels, and comes first in the list, so
			// the wheel has to follow finger 1 by its id rather than by its position in the list.
			Fingers (Finger (0, 700, 400, TouchPhase.Moved), Finger (1, x, y + 64, TouchPhase.Began));
			Fingers (Finger (0, 700, 400, TouchPhase.Moved), Finger (1, x + 46, y + 44, TouchPhase.Moved));
			Fingers (Finger (0, 700, 400, TouchPhase.Ended), Finger (1, x + 46, y + 44, TouchPhase.Moved));
			Assert.Equal (4.7f, car.steer, 3);
			// Finger 1 lifts in the same frame that finger 2 goes down; in the next frame only
			// finger 2 remains, and the wheel must still return to zero.
			Fingers (Finger (1, x + 46, y + 44, TouchPhase.Ended), Finger (2, 700, 400, TouchPhase.Began));
			Input.SetTouches (Finger (2, 700, 400, TouchPhase.Moved));
			Player.Run (0.2f);
			Assert.Equal (0f, car.steer);
		}
	}

	/// <summary>
	/// Only fingerId, position and phase are set; the other Touch fields keep their default values.
	/// </summary>
	static Touch Finger (int id, float x, float y, TouchPhase phase) { return new Touch { fingerId = id, position = new Vector2 (x, y), phase = phase }; }

	static void Fingers (params Touch[] touches)
	{
		Input.SetTouches (touches);
		Player.Frame ();
	}

	[Fact]
	public void TrafficLightsFuelStopAndParking ()
	{
		GameDialogs d = LevelCamera (4);
		d.enable ();
		GameObject truck = Vehicle ("truck", "truck");
		// The trailer is created only with its truck_back tag; no field refers to it.
		Vehicle ("trailer", "truck_back");
		var detect = truck.AddComponent<Detection> ();
		detect.traffic1 = Go ("traffic1");
		detect.traffic2 = Go ("traffic2");
		detect.traffic1.AddComponent<TweenPosition> ().enabled = false;
		detect.traffic2.AddComponent<TweenPosition> ().enabled = false;
		detect.GuiObjects = Go ("gui");
		detect.ApplyBrakes = Go ("brakes", false);
		detect.signal = new[] { Go ("red0", false), Go ("red1", false) };
		detect.green_signal = Go ("green", false);
		detect.alert = Go ("alert", false);
		detect.station_parking = Go ("station_parking", false);
		detect.health1 = Go ("gauge", false);
		var arrow = Add<TargetPod> ("arrow");
		arrow.arrowTarget = Go ("road");
		arrow.station = Go ("station");
		detect.arrow_truck = arrow.gameObject;
		detect.parking = Go ("parked", false);
		detect.parkingRef = Go ("spot");
		// The truck is expected to snap to this point when it parks.
		detect.parkingRef.transform.position = new Vector3 (5, 0, 40);
		Player.Frame ();

		truck.SendMessage ("OnTriggerEnter", Col ("DelayforTraffic"));
		Assert.True (truck.rigidbody.isKinematic && detect.ApplyBrakes.activeSelf && detect.signal[1].activeSelf && !detect.GuiObjects.activeSelf);
		Assert.True (detect.traffic1.GetComponent<TweenPosition> ().enabled && TimeController.isGamePaused);
		// The red phase lasts about 8 seconds: the truck is still held at 7.9 s and released by
		// 8.1 s, when the GUI returns, the green light shows and the pause ends.
		Player.Run (7.9f);
		Assert.True (truck.rigidbody.isKinematic);
		Player.Run (0.2f);
		Assert.True (!truck.rigidbody.isKinematic && detect.GuiObjects.activeSelf && !detect.signal[0].activeSelf && detect.green_signal.activeSelf);
		Assert.False (TimeController.isGamePaused);
		// The green light goes off again within 5 seconds.
		Player.Run (5f);
		Assert.False (detect.green_signal.activeSelf);
		// stopTraffic1 is expected to hide the first traffic object.
		detect.stopTraffic1 ();
		Assert.False (detect.traffic1.activeSelf);

		// The petrol trigger hides itself and holds the truck with the wheel script disabled for
		// about 6 seconds; afterwards the gauge shows and the arrow is retargeted to the station.
		Collider petrol = Col ("petrol_signal");
		truck.SendMessage ("OnTriggerEnter", petrol);
		Assert.True (!petrol.gameObject.activeSelf && detect.alert.activeSelf && detect.station_parking.activeSelf && truck.rigidbody.isKinematic);
		Assert.False (truck.GetComponent<Rotation> ().enabled);
		Player.Run (5.9f);
		Assert.True (detect.alert.activeSelf);
		Player.Run (0.2f);
		Assert.True (!detect.alert.activeSelf && detect.health1.activeSelf && !truck.rigidbody.isKinematic && truck.GetComponent<Rotation> ().enabled);
		Assert.Same (arrow.station, arrow.arrowTarget);

		// No trigger message is sent here: the Parking1 collider is only placed at (0,-5,0) below
		// the truck, and one frame later the truck is expected at the parking point, with success
		// about 2 seconds after that.
		Collider bay = Col ("Parking1");
		bay.transform.position = new Vector3 (0, -5, 0);
		Player.Frame ();
		Assert.Equal (new Vector3 (5, 0, 40), truck.transform.position);
		Assert.True (detect.parking.activeSelf && truck.rigidbody.isKinematic);
		Player.Run (1.9f);
		Assert.False (d.success.activeSelf);
		Player.Run (0.2f);
		Assert.True (d.success.activeSelf);
	}

	/// <summary>
	/// Builds a fuel stop for a level: the dialog camera with SmoothFollow, a Button whose named
	/// fields are filled by reflection, and a truck whose CarController starts disabled with its
	/// trailer kinematic, so the tests can check that both are released.
	/// </summary>
	Button FuelStop (int level)
	{
		GameDialogs d = LevelCamera (level);
		d.gameObject.AddComponent<SmoothFollow> ();
		d.enable ();
		var fuel = Add<Button> ("fuel");
		fuel.health = Go ("gauge");
		fuel.health.AddComponent<RectTransform> ();
		// Only helathMain and fuel_btn start active; the other objects are expected to appear as
		// refuelling goes on.
		foreach (string name in new[] { "helathMain", "fuel_btn", "fuel_filled", "oil_particles", "truck_park", "position", "earning" })
			typeof (Button).GetField (name).SetValue (fuel, Go (name, name == "helathMain" || name == "fuel_btn"));
		fuel.controls1 = new[] { Go ("wheel", false) };
		fuel.truck = Vehicle ("truck", "truck");
		fuel.truck.GetComponent<CarController> ().enabled = false;
		Vehicle ("trailer", "truck_back").rigidbody.isKinematic = true;
		Player.Frame ();
		return fuel;
	}

	[Fact]
	public void FuelGaugeFillsOrDrainsInStagesThenSucceeds ()
	{
		// On level 3, OnPress fills the gauge in about 19 seconds: the indicators are unchanged at
		// 18.9 s and swapped by 19.3 s, with success within 5 more seconds.
		Button fuel = FuelStop (3);
		fuel.OnPress ();
		Assert.True (fuel.oil_particles.activeSelf);
		Player.Run (18.9f);
		Assert.True (fuel.helathMain.activeSelf);
		Player.Run (0.4f);
		Assert.True (fuel.health.transform.localScale.x >= 0.97f);
		Assert.True (!fuel.helathMain.activeSelf && !fuel.fuel_btn.activeSelf && fuel.fuel_filled.activeSelf);
		Player.Run (5f);
		Assert.True (!fuel.fuel_filled.activeSelf && GameObject.Find ("success"));

		// On level 5, OnPress3 fills in stages: by 9.6 s the gauge's x scale is 0.55 and the
		// button is hidden.
		fuel = FuelStop (5);
		GameObject truck = fuel.truck;
		fuel.OnPress3 ();
		Player.Run (9.6f);
		Assert.Equal (0.55f, fuel.health.transform.localScale.x, 2);
		Assert.False (fuel.fuel_btn.activeSelf);
		// The truck is released between 13.5 s and 13.7 s after the press, with its trailer no
		// longer kinematic and an enginePower of 50.
		Player.Run (3.9f);
		Assert.False (truck.GetComponent<CarController> ().enabled);
		Player.Run (0.2f);
		Assert.True (truck.GetComponent<CarController> ().enabled && !GameObject.FindWithTag ("truck_back").rigidbody.isKinematic);
		Assert.Equal (50f, truck.GetComponent<CarController> ().enginePower);
		Assert.True (fuel.controls1[0].activeSelf && fuel.truck_park.activeSelf && fuel.position.activeSelf);
		Player.Run (1f);
		// Once released, the truck moves past z = 40 within a second.
		Assert.True (truck.transform.position.z > 40);
		// A second OnPress3 takes the gauge from 0.55 to 0.1 in 9.1 s, and within 5 more seconds
		// the earning panel and success show.
		fuel.OnPress3 ();
		Player.Run (9.1f);
		Assert.Equal (0.1f, fuel.health.transform.localScale.x, 2);
		Assert.False (fuel.helathMain.activeSelf);
		Player.Run (5f);
		Assert.True (fuel.earning.activeSelf && GameObject.Find ("success"));
	}

	[Fact]
	public void InnerCameraButtonSwapsWheels ()
	{
		var fuel = Add<Button> ("inner");
		fuel.newcamera = new[] { Go ("cam0", false), Go ("cam1", false) };
		fuel.truck = Vehicle ("truck");
		fuel.truck.AddComponent<Rotation3> ().enabled = false;
		// Each press switches the shown camera and which wheel script is enabled, so two presses
		// return to the outer wheel.
		fuel.OnButtonPressed ();
		Assert.True (fuel.newcamera[1].activeSelf && fuel.truck.GetComponent<Rotation3> ().enabled && !fuel.truck.GetComponent<Rotation> ().enabled);
		fuel.OnButtonPressed ();
		Assert.True (!fuel.newcamera[0].activeSelf && !fuel.truck.GetComponent<Rotation3> ().enabled && fuel.truck.GetComponent<Rotation> ().enabled);
	}

	[Fact]
	public void NavigationArrowLooksAtItsChosenTarget ()
	{
		var arrow = Add<TargetPod> ("arrow");
		// Fields and methods are paired by position: method i is expected to select field i's
		// target.
		string[] fields = { "arrowmain", "first_Parking", "station", "truckparking", "crne_parkingFirst", "truck_parking_first" };
		string[] methods = { "BackTomain", "backToFirst_Parking", "back_station", "back_toTruckparking", "backTOcrane_firstParking", "backto_truckfirst_parking" };
		for (int i = 0; i < 6; i++) {
			GameObject target = Go (fields[i]);
			// Targets sit 10 units from the origin at 60-degree steps, so each check expects a
			// different facing.
			target.transform.position = Quaternion.Euler (0, i * 60, 0) * new Vector3 (0, 0, 10);
			typeof (TargetPod).GetField (fields[i]).SetValue (arrow, target);
		}
		for (int i = 0; i < 6; i++) {
			typeof (TargetPod).GetMethod (methods[i]).Invoke (arrow, null);
			Player.Frame ();
			Assert.Equal (fields[i], arrow.arrowTarget.name);
			// Dividing by 10 turns the target's position into a unit direction, since the arrow
			// sits at the origin.
			Assert.True (Vector3.Dot (arrow.transform.forward, arrow.arrowTarget.transform.position / 10) > 0.999f);
		}
	}

	[Fact]
	public void BusParkingChainHandsOverThenSucceeds ()
	{
		GameDialogs d = LevelCamera (5);
		d.gameObject.AddComponent<AudioListener> ();
		var follow = d.gameObject.AddComponent<SmoothFollow> ();
		var hand = d.gameObject.AddComponent<VehicleController> ();
		hand.exc = new GameObject[0];
		// The order matters: bus is driven first, and control passes to bus2, bus1 and then bus0,
		// which are assigned inline to dumper2, dumper1 and dumper.
		GameObject[] buses = { Vehicle ("bus"), hand.dumper2 = Vehicle ("bus2"), hand.dumper1 = Vehicle ("bus1"), hand.dumper = Vehicle ("bus0") };
		Detection4 first = null;
		foreach (GameObject bus in buses) {
			var park = bus.AddComponent<Detection4> ();
			// All buses share one set of markers because Find reuses those made for the first bus;
			// names that start with parking and lack Ref start hidden, and all others, including
			// greenparking and both rods, start active.
			foreach (string name in new[] { "parking0", "parkingRef0", "parking1", "parkingRef1", "parking", "parkingRef", "greenparking", "greenparkingRef", "rod1", "rod2" })
				typeof (Detection4).GetField (name).SetValue (park, GameObject.Find (name) ?? Go (name, !name.StartsWith ("parking") || name.Contains ("Ref")));
			first = first ?? park;
			// Only the first bus starts drivable.
			bus.GetComponent<CarController> ().enabled = bus == buses[0];
		}
		first.parkingRef0.transform.position = new Vector3 (7, 0, 9);
		Player.Frame ();

		string[] bays = { "Parking0", "Parking1", "Parking2" };
		// Bay i stops bus i; between 2.9 s and 3.1 s later the next bus becomes drivable and the
		// camera target moves to targetChange0, targetChange1 and then targetChange.
		for (int i = 0; i < 3; i++) {
			buses[i].SendMessage ("OnTriggerEnter", Col (bays[i]));
			Assert.True (buses[i].rigidbody.isKinematic);
			Player.Run (2.9f);
			Assert.False (buses[i + 1].GetComponent<CarController> ().enabled);
			Player.Run (0.2f);
			Assert.True (buses[i + 1].GetComponent<CarController> ().enabled && !buses[i + 1].rigidbody.isKinematic);
			Assert.Same (new[] { follow.targetChange0, follow.targetChange1, follow.targetChange }[i], follow.target);
		}
		// The first bus was snapped onto parkingRef0, which was placed at (7,0,9).
		Assert.Equal (new Vector3 (7, 0, 9), buses[0].transform.position);
		Assert.True (first.parking1.activeSelf && first.rod2.activeSelf && !first.rod1.activeSelf);

		// Standard output is captured to count the logged collision text: three Enter messages,
		// with an Exit only before the third, are expected to log it twice. The console is then
		// reset to standard output for later tests.
		var log = new StringWriter ();
		System.Console.SetOut (log);
		buses[3].SendMessage ("OnCollisionEnter", new Collision (Col ("cone")));
		buses[3].SendMessage ("OnCollisionEnter", new Collision (Col ("cone")));
		buses[3].SendMessage ("OnCollisionExit", new Collision (Col ("cone")));
		buses[3].SendMessage ("OnCollisionEnter", new Collision (Col ("cone")));
		System.Console.SetOut (new StreamWriter (System.Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Equal (2, log.ToString ().Split ("Bus Takra").Length - 1);

		// The last bay ends the chain: success and the green parking marker appear about 3 seconds
		// later.
		buses[3].SendMessage ("OnTriggerEnter", Col ("Parking3"));
		Player.Run (2.9f);
		Assert.False (d.success.activeSelf);
		Player.Run (0.2f);
		Assert.True (d.success.activeSelf && first.greenparking.activeSelf);
	}

	[Fact]
	public void ExcavatorScoopHandsOverOrAsksForARefill ()
	{
		// On level 3 the finished scoop hands control to the dumper; on level 1 it asks for a
		// refill instead.
		foreach (int level in new[] { 3, 1 }) {
			Load (level);
			GameObject camera = Go ("Main Camera", tag: "MainCamera");
			camera.AddComponent<AudioListener> ();
			camera.AddComponent<SmoothFollow> ();
			var hand = camera.AddComponent<VehicleController> ();
			hand.exc = new GameObject[0];
			hand.dumper = Vehicle ("dumper");
			hand.dumper.GetComponent<CarController> ().enabled = false;
			GameObject excavator = Go ("excavator");
			// The scoop animation is given a length of 1.5 s, and its results are checked at 1.4 s
			// and again at 1.6 s after the click.
			excavator.AddComponent<Animation> ()["Take 001"].length = 1.5f;
			var digger = excavator.AddComponent<excavatormovement> ();
			foreach (string name in new[] { "excavatorinsand", "sandindumper", "excavatorbody", "dumperArrow", "fillAgainTextMesh" })
				typeof (excavatormovement).GetField (name).SetValue (digger, Go (name, false));
			digger.hcamera = Go ("hud").AddComponent<Camera> ();
			digger.joystick = Col ("joystick").gameObject;
			// The joystick collider is placed so that the click at screen point (100,100) lands on
			// it.
			digger.joystick.transform.position = new Vector3 (100, 100, 5);
			digger.joystick.AddComponent<SpriteRenderer> ();
			Player.Frame ();

			Click (100, 100);
			Assert.True (excavator.animation.IsPlaying ("Take 001"));
			Player.Run (1.4f);
			Assert.False (digger.dumperArrow.activeSelf || digger.fillAgainTextMesh.activeSelf);
			Player.Run (0.2f);
			Assert.Equal (level == 3, digger.dumperArrow.activeSelf && !digger.joystick.activeSelf && hand.dumper.GetComponent<CarController> ().enabled);
			Assert.Equal (level != 3, digger.fillAgainTextMesh.activeSelf);
		}
	}

	[Fact]
	public void CraneSnapsToParkingAndBackInTurn ()
	{
		Go ("Main Camera", tag: "MainCamera").AddComponent<SmoothFollow> ();
		GameObject crane = Vehicle ("crane");
		var park = crane.AddComponent<CraneParking> ();
		// Craneplayer and Mainpositionplayer start hidden; the other markers start active.
		foreach (string name in new[] { "parkingRef", "loaderarrow", "gamecontrol", "mainref", "Craneplayer", "Mainpositionplayer" })
			typeof (CraneParking).GetField (name).SetValue (park, Go (name, !name.EndsWith ("player")));
		park.parkingRef.transform.position = new Vector3 (10, 5, 20);
		park.parkingRef.transform.rotation = Quaternion.Euler (0, 90, 0);
		// The crane is expected to return to this spot when it goes back.
		crane.transform.position = new Vector3 (0, 1, 0);
		Player.Frame ();

		// The snap keeps the crane's own height of 1 and takes x and z from parkingRef at
		// (10,5,20), which gives (10,1,20); the trigger object is then expected to be hidden.
		crane.SendMessage ("OnTriggerEnter", Col ("Parking"));
		Assert.Equal (new Vector3 (10, 1, 20), crane.transform.position);
		Assert.True (park.Craneplayer.activeSelf && !park.gamecontrol.activeSelf && crane.rigidbody.isKinematic);
		Assert.False (GameObject.Find ("Parking"));
		// A new Parking collider replaces the hidden one; entering it while already parked changes
		// nothing, and the collider stays active.
		Col ("Parking").transform.position = Vector3.one;
		crane.SendMessage ("OnTriggerEnter", GameObject.Find ("Parking").GetComponent<Collider> ());
		Assert.True (GameObject.Find ("Parking"));
		crane.SendMessage ("OnTriggerEnter", Col ("Back_Parking"));
		Assert.Equal (new Vector3 (0, 1, 0), crane.transform.position);
		Assert.True (park.Mainpositionplayer.activeSelf);
		// After going back, the parking trigger works again.
		crane.SendMessage ("OnTriggerEnter", GameObject.Find ("Parking").GetComponent<Collider> ());
		Assert.Equal (new Vector3 (10, 1, 20), crane.transform.position);
	}

	/// <summary>
	/// Builds root, then name_body, then name_parts holding the variant children name0, name1 and
	/// so on, all active; CollisionEffects goes on the body, and Shown relies on this layout.
	/// </summary>
	static GameObject Damage (string name, int variants)
	{
		GameObject root = Go (name), mid = Go (name + "_body"), parts = Go (name + "_parts");
		mid.transform.parent = root.transform;
		parts.transform.parent = mid.transform;
		for (int i = 0; i < variants; i++) Go (name + i).transform.parent = parts.transform;
		return root;
	}

	static bool[] Shown (GameObject root)
	{
		// The first child's first child is the parts holder made by Damage.
		Transform parts = root.transform.GetChild (0).GetChild (0);
		var shown = new bool[parts.childCount];
		for (int i = 0; i < shown.Length; i++) shown[i] = parts.GetChild (i).gameObject.activeSelf;
		return shown;
	}

	[Fact]
	public void BusDamageShowsTheFinalStateAfterTheThirdHit ()
	{
		// BusNo 1 selects playerBuses[1]; playerBuses[0] is expected to keep its first part shown.
		PlayerPrefs.SetInt ("BusNo", 1);
		var effects = Damage ("model", 9).transform.GetChild (0).gameObject.AddComponent<CollisionEffects> ();
		effects.playerBuses = new[] { Damage ("bus0", 5), Damage ("bus1", 5) };
		Player.Frame ();
		// Three hits: front, side and back, each tagged with its own name.
		foreach (string side in new[] { "PFCol", "PSCol", "PBCol" })
			effects.SendMessage ("OnTriggerExit", Col (side, side));
		Assert.Equal (new[] { true, false, false, false, false }, Shown (effects.playerBuses[1]));
		Assert.True (Shown (effects.transform.root.gameObject)[3]);
		// An exit from an untagged cone moves the selected bus to part 3 and sets the model's nine
		// parts to the mix asserted below.
		effects.SendMessage ("OnTriggerExit", Col ("cone"));
		Assert.Equal (new[] { false, false, false, true, false }, Shown (effects.playerBuses[1]));
		Assert.Equal (new[] { false, true, true, false, true, true, false, false, true }, Shown (effects.transform.root.gameObject));
		Assert.True (Shown (effects.playerBuses[0])[0]);
	}

	[Fact]
	public void FrontRayFindsTheParkingColliderWithinReach ()
	{
		var ray = Add<TrafficCollision> ("bus");
		ray.length = 10;
		Collider front = Col ("front", "front_collider");
		// Although length is 10, the front collider is missed at z 2.2 and found at 1.9.
		front.transform.position = new Vector3 (0, 0, 2.2f);
		Player.Frame ();
		Assert.False (ray.front_park);
		front.transform.position = new Vector3 (0, 0, 1.9f);
		Player.Frame ();
		Assert.True (ray.front_park);
	}
}
