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
	}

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
