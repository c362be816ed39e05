// Stand-in for Unity's engine (UnityEngine): time, scenes, prefs, input, resources and the log.
// Everything is kept in memory and driven by the host through Player.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static int frameCount;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		internal static int requestedLevel = -1;
		/// <summary>The build list: scene names in build order, set by the host.</summary>
		public static string[] scenes = new string[0];
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return loadedLevel < scenes.Length ? scenes[loadedLevel] : ""; } }

		/// <summary>The level changes at the end of this frame; the host then builds the new scene.</summary>
		public static void LoadLevel (int index) { requestedLevel = index; }
		public static void LoadLevel (string name)
		{
			int index = Array.IndexOf (scenes, name);
			if (index < 0) Debug.LogError ("Level '" + name + "' couldn't be loaded because it is not in the build list");
			else requestedLevel = index;
		}
	}

	/// <summary>
	/// Only int prefs, held in memory and lost when the process ends; Unity saves them between
	/// runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { return ints.TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum KeyCode { Escape = 27, RightArrow = 275, LeftArrow = 276 }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Driven by the host: a press shows as "down" in the next frame only.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool mouseHeld, mouseDownNext, mouseUpNext, mouseDown, mouseUp;
		static HashSet<KeyCode> keysDownNext = new HashSet<KeyCode> (), keysUpNext = new HashSet<KeyCode> (), keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Touch[] touchList = new Touch[0];

		public static void PressMouse () { mouseHeld = true; mouseDownNext = true; }
		public static void ReleaseMouse () { mouseHeld = false; mouseUpNext = true; }
		public static void PressKey (KeyCode key) { keysDownNext.Add (key); }
		public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
		public static void SetTouches (params Touch[] touches) { touchList = touches; }

		/// <summary>
		/// Only button 0 answers here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float v) ? v : 0f; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch (int index) { return touchList[index]; }

		internal static void NextFrame ()
		{
			mouseDown = mouseDownNext; mouseUp = mouseUpNext; mouseDownNext = mouseUpNext = false;
			// A pressed key is down for one frame and up in the next with no release call, while
			// in Unity it stays held until it is really released.
			keysUp = keysUpNext; keysDown = keysDownNext; keysUpNext = keysDown; keysDownNext = new HashSet<KeyCode> ();
		}

		internal static void Reset ()
		{
			mousePosition = Vector3.zero;
			mouseHeld = mouseDownNext = mouseUpNext = mouseDown = mouseUp = false;
			keysDownNext.Clear (); keysUpNext.Clear (); keysDown.Clear (); keysUp.Clear ();
			axes.Clear ();
			touchList = new Touch[0];
		}
	}

	/// <summary>Reads the Resources folder beside the game assembly: .png images and .wav clips.</summary>
	public static class Resources
	{
		public static Object Load (string path) { return Load (path, typeof (Object)); }
		public static T Load<T> (string path) where T : Object { return Load (path, typeof (T)) as T; }
		public static Object Load (string path, Type systemTypeInstance)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName (path);
			if (File.Exists (file + ".png")) {
				byte[] png = File.ReadAllBytes (file + ".png");
				// Only the size is read here, from the PNG header. The texture carries no pixels
				// and the Sprite only a name, while Unity loads the image.
				var texture = new Texture2D { name = name, width = BigEndian (png, 16), height = BigEndian (png, 20) };
				if (systemTypeInstance == typeof (Sprite)) return new Sprite { name = name };
				if (systemTypeInstance.IsAssignableFrom (typeof (Texture2D))) return texture;
			}
			if (File.Exists (file + ".wav") && systemTypeInstance.IsAssignableFrom (typeof (AudioClip))) return new AudioClip { name = name };
			return null;
		}
		static int BigEndian (byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
		public static void LogException (Exception exception) { Console.WriteLine ("Exception: " + exception); }
		/// <summary>
		/// Draws nothing here; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal double resumeAt;
		internal int waitFrame;
		internal bool done;
	}
}
