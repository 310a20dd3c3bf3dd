/*
 * Calls named Java methods on the current Android activity from UnityPlayer.currentActivity,
 * looking the activity up again on each call.
 */
using UnityEngine;

public class U3dCallAndroid {

	// the device data sent at login
	public static string a = "true";

	private static AndroidJavaObject GetActivity(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		return jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public static void OpenDownload(string packageName){
		GetActivity().Call("OpenDownload", packageName);
	}

	public static void ShareOther(){
		GetActivity().Call("ShareOther");
	}

	public static void rateGame(){
		GetActivity().Call("rateGame");
	}
}
