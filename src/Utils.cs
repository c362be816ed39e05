using UnityEngine;

public class Utils {

 /// <summary>
	/// Gets the x coordinate.
	/// </summary>
	/// <returns>The x.</returns>
	/// <param name="valX">Value x.</param>
	public static float getX(float valX)
	{		
		// Maps a value on an 800-wide layout to pixels: 400 on a 1600 px screen gives 800.
		float x = (valX/800) * 100;
		return (x / 100) * Screen.width; 
	}

 /// <summary>
	/// Gets the y coordinate.
	/// </summary>
	/// <returns>The y.</returns>
	/// <param name="valY">Value y.</param>
	public static float getY(float valY)
	{		
		// Same mapping for height against 480: 240 on a 1080 px screen gives 540.
		float y = (valY/480) * 100;
		return (y / 100) * Screen.height;
	}
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	/// <summary>
	/// Gives the same result as getX.
	/// </summary>
	public static float percX(float valX)
	{		
		float x = (valX/800) * 100;
		return (x / 100) * Screen.width; 
	}
	/// <summary>
	/// Gives the same result as getY.
	/// </summary>
	public static float percY(float valY)
	{		
		float y = (valY/480) * 100;
		return (y / 100) * Screen.height;
	}
}
