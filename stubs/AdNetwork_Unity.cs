// Stand-in for the video ad plug-in (an outside service): logs the call and shows no video.
using System.Collections;
using UnityEngine;

public static class AdNetwork_Unity
{
	public static IEnumerator ShowUnityVideo ()
	{
		Debug.Log ("AdNetwork_Unity.ShowUnityVideo: no ad service");
		yield break;
	}
}
