// Stand-in for Unity's engine (UnityEngine): objects, components and the transform hierarchy.
// A plain replacement that runs the game's scripts on the host's frames, not a rebuild of Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's null rules: a destroyed object compares equal to null and is false.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object u ? this == u : o == null && !this; }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Returns just the name; Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }

		public static void Destroy (Object obj, float t = 0f) { Player.Destroy (obj, t); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// Marks the root of the object's hierarchy as persistent even when given a child;
			// Unity applies DontDestroyOnLoad only to root objects and warns for others.
			go.transform.root.gameObject.persistent = true;
		}

		/// <summary>Copies the object with its children and components; references inside the copy are
		/// pointed at the copy. Returns the copy of what was given.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map) {
				if (!(pair.Value is Component c) || c is Transform) continue;
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && map.TryGetValue (o, out Object mapped)) f.SetValue (c, mapped);
			}
			if (copy.activeInHierarchy) Player.AwakeTree (copy.transform);
			return map[original];
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (source.name) { tag = source.tag };
			g.activeSelfField = source.activeSelfField;
			if (source.transform.GetType () != typeof (Transform)) g.AddComponent (source.transform.GetType ());
			Transform st = source.transform, gt = g.transform;
			gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale;
			if (parent != null) { gt.parentTransform = parent; parent.children.Add (gt); }
			map[source] = g; map[st] = gt;
			foreach (Component c in source.components.ToArray ()) {
				if (c is Transform) continue;
				Component k = c.CloneFor (g);
				g.components.Add (k);
				map[c] = k;
			}
			foreach (Transform child in st.children.ToArray ()) CloneTree (child.gameObject, gt, map);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfField = true;
		internal bool persistent;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Player.objects.Add (this);
		}

		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy {
			get { return activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (!was && activeInHierarchy) Player.AwakeTree (transform);
			if (was && !activeInHierarchy) Player.StopInactiveCoroutines ();
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			if (c is Transform t) {
				Transform old = transform;
				t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
				t.parentTransform = old.parentTransform;
				if (t.parentTransform != null) t.parentTransform.children[t.parentTransform.children.IndexOf (old)] = t;
				t.children.AddRange (old.children);
				foreach (Transform child in t.children) child.parentTransform = t;
				components[0] = t;
				transform = t;
				return t;
			}
			components.Add (c);
			if (activeInHierarchy && c is MonoBehaviour mb) Player.Awake (mb);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			var found = new List<T> ();
			Collect (transform, found, includeInactive);
			return found.ToArray ();
		}
		static void Collect<T> (Transform t, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (Transform child in t.children) Collect (child, found, includeInactive);
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (!Player.Send (this, methodName, value)) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards (string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) received |= Player.Send (t.gameObject, methodName, value);
			if (!received) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public static GameObject Find (string name)
		{
			// Matches the whole name of an active object; Unity also accepts a path with slashes.
			return Player.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag (string tag)
		{
			// A tag that no object has gives null here; Unity throws when the tag is not defined
			// in its tag list.
			return Player.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal virtual Component CloneFor (GameObject owner)
		{
			// MemberwiseClone copies every field, private and unserialized ones too, so a clone
			// keeps that state, and Instantiate then remaps such fields as well; Unity copies and
			// remaps only serialized fields and leaves the rest at their defaults.
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T> (includeInactive); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }
		public void SendMessageUpwards (string methodName, object value = null) { gameObject.SendMessageUpwards (methodName, value); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag here: changing it calls no OnEnable or OnDisable, unlike Unity, which calls
		/// them.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneFor (GameObject owner)
		{
			var c = (MonoBehaviour)base.CloneFor (owner);
			c.awoken = c.started = false;
			return c;
		}

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine) { return Player.StartCoroutine (this, routine); }
		/// <summary>Starts the method of that name (private ones too); the argument is converted to its parameter's type.</summary>
		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = Player.FindMethod (GetType (), methodName, value != null);
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { Player.Convert (value, m.GetParameters ()[0].ParameterType) };
			return Player.StartCoroutine (this, (System.Collections.IEnumerator)m.Invoke (this, args));
		}
		public void Invoke (string methodName, float time) { Player.Invoke (this, methodName, time); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				// Restores world position and rotation but keeps localScale, so the world scale
				// changes under a scaled parent; Unity's parent setter also adjusts the scale to
				// keep it.
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation (d);
		}
	}

	public class RectTransform : Transform { }
}
