// Stand-in for Unity's engine (UnityEngine): camera, animation, audio, text, sprites and GUI.
// No renderer, speaker or device here: drawing, sound and vibration do nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>One screen pixel is one world unit along the camera's right and up.</summary>
	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				return Player.objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}
		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray (transform.position + transform.right * p.x + transform.up * p.y, transform.forward);
		}
		public Vector3 ScreenToWorldPoint (Vector3 p) { return ScreenPointToRay (p).origin + transform.forward * p.z; }
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue (name, out AnimationState s)) states[name] = s = new AnimationState ();
				return s;
			}
		}
		/// <summary>
		/// Accepts any name and returns true, and the animation counts as playing until Stop or
		/// another Play; Unity returns false for a clip it lacks and ends a clip after its length.
		/// </summary>
		public bool Play (string animation) { playing = animation; return true; }
		public void Stop () { playing = null; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) { }
	}

	public class AudioListener : Behaviour { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		public static void DrawTexture (Rect position, Texture2D image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}

	public static class Gizmos
	{
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}

	public static class Handheld
	{
		public static void Vibrate () { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute (float min, float max) { this.min = min; this.max = max; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component { }
}
