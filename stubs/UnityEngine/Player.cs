// Stand-in for Unity's engine (UnityEngine): the player loop. The host builds a scene in code and
// calls Frame or Run; each frame runs Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate and
// OnGUI on enabled behaviours of active objects, then delayed destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		const double Epsilon = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)> ();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo> ();
		static double fixedTime;

		public static void Frame (float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			Input.NextFrame ();
			foreach (MonoBehaviour mb in Behaviours ())
				if (!mb.started) { mb.started = true; Call (mb, "Start"); }
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - Epsilon) {
				fixedTime -= Time.fixedDeltaTime;
				Call ("FixedUpdate");
				foreach (GameObject g in objects.ToArray ())
					if (g.activeInHierarchy) foreach (Rigidbody body in g.components.OfType<Rigidbody> ().ToArray ()) body.Step ();
			}
			Call ("Update");
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (Ready (c)) Step (c);
			}
			coroutines.RemoveAll (c => c.done);
			foreach (var i in invokes.Where (i => Time.now >= i.due - Epsilon).ToArray ()) {
				invokes.Remove (i);
				if (i.owner && i.owner.gameObject.activeInHierarchy) Call (i.owner, i.method);
			}
			Call ("LateUpdate");
			// OnGUI runs once a frame here, while Unity calls it once for each GUI event, which is
			// at least twice a frame (layout and repaint).
			Call ("OnGUI");
			foreach (var d in destroys.Where (d => Time.now >= d.due - Epsilon).ToArray ()) {
				destroys.Remove (d);
				DestroyNow (d.target);
			}
			if (Application.requestedLevel >= 0) {
				foreach (GameObject g in objects.ToArray ())
					if (g.transform.parent == null && !g.persistent) DestroyNow (g);
				Application.loadedLevel = Application.requestedLevel;
				Application.requestedLevel = -1;
			}
		}

		public static void Run (float seconds, float deltaTime = 0.02f)
		{
			for (int n = (int)Math.Round (seconds / deltaTime); n > 0; n--) Frame (deltaTime);
		}

		/// <summary>Every object destroyed, persistent ones too; time, input, screen, platform, build list
		/// and PlayerPrefs back to their start.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ()) DestroyNow (g);
			coroutines.Clear (); invokes.Clear (); destroys.Clear ();
			Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0; fixedTime = 0;
			Input.Reset ();
			Screen.width = 800; Screen.height = 480;
			Application.platform = RuntimePlatform.WindowsEditor;
			Application.scenes = new string[0];
			Application.loadedLevel = 0; Application.requestedLevel = -1;
			PlayerPrefs.DeleteAll ();
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (GameObject g in objects.ToArray ())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour> ().ToArray ())
					if (mb.enabled && !mb.destroyed && g.activeInHierarchy) yield return mb;
		}

		static void Call (string method)
		{
			foreach (MonoBehaviour mb in Behaviours ()) if (mb.started) Call (mb, method);
		}

		static void Call (MonoBehaviour mb, string method)
		{
			MethodInfo m = FindMethod (mb.GetType (), method, false);
			if (m == null) return;
			try {
				if (m.Invoke (mb, null) is IEnumerator routine) StartCoroutine (mb, routine);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		/// <summary>A method of that name declared by the script or its bases, private ones too: with one
		/// parameter when withArgument, else with none.</summary>
		internal static MethodInfo FindMethod (Type type, string name, bool withArgument)
		{
			var key = (type, name, withArgument);
			if (methods.TryGetValue (key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null && t != typeof (MonoBehaviour); t = t.BaseType)
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == (withArgument ? 1 : 0));
			return methods[key] = found;
		}

		internal static object Convert (object value, Type type)
		{
			return value == null || type.IsInstanceOfType (value) ? value : System.Convert.ChangeType (value, type);
		}

		internal static bool Send (GameObject g, string method, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour> ().ToArray ()) {
				MethodInfo m = (value != null ? FindMethod (mb.GetType (), method, true) : null) ?? FindMethod (mb.GetType (), method, false);
				if (m == null) continue;
				received = true;
				try {
					m.Invoke (mb, m.GetParameters ().Length == 0 ? null : new[] { Convert (value, m.GetParameters ()[0].ParameterType) });
				} catch (TargetInvocationException e) {
					Debug.LogException (e.InnerException);
				}
			}
			return received;
		}

		internal static void Awake (MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call (mb, "Awake");
		}

		internal static void AwakeTree (Transform t)
		{
			if (!t.gameObject.activeInHierarchy) return;
			foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) Awake (mb);
			foreach (Transform child in t.children.ToArray ()) AwakeTree (child);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		/// <summary>Not in the frame it yielded; after a WaitForSeconds, once that much scaled time passed.</summary>
		static bool Ready (Coroutine c)
		{
			return Time.frameCount > c.waitFrame && Time.now >= c.resumeAt - Epsilon;
		}

		static void Step (Coroutine c)
		{
			try {
				c.done = !c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
				c.done = true;
			}
			if (c.done) return;
			c.waitFrame = Time.frameCount;
			c.resumeAt = Time.now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void StopInactiveCoroutines ()
		{
			foreach (Coroutine c in coroutines) if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void Invoke (MonoBehaviour owner, string method, float time)
		{
			invokes.Add ((owner, method, Time.now + time));
		}

		internal static void Destroy (Object target, float t)
		{
			if (target) destroys.Add ((target, Time.now + t));
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent here, while Unity sends them to the scripts of
		/// active objects it destroys.
		/// </summary>
		static void DestroyNow (Object target)
		{
			if (!target) return;
			if (target is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray ()) DestroyNow (child.gameObject);
				if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove (g);
			} else if (target is Component c && !(c is Transform)) {
				c.gameObject.components.Remove (c);
			}
			target.destroyed = true;
		}
	}
}
