using UnityEngine;
 
public class HideAndroidButtons : MonoBehaviour
{
	const int SYSTEM_UI_FLAG_IMMERSIVE_STICKY = 0x00001000;
	const int SYSTEM_UI_FLAG_HIDE_NAVIGATION = 0x00000002;
	const int SYSTEM_UI_FLAG_FULLSCREEN = 0x00000004;
 
	private AndroidJavaObject decorView;
	private AndroidJavaObject activity;
	private int osVersion;
    void Start()
    {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject window = activity.Call<AndroidJavaObject>("getWindow");
		decorView = window.Call<AndroidJavaObject>("getDecorView");
		osVersion = activity.Call<int>("getAndroidOSVersion");
		// Assume that we are now in not fulscreen mode
		// current API version is equalt or greatest to 11
        if (osVersion >= 11)
        {
			TurnImmersiveModeOn();
		}
    }
 
	/// <summary>
	/// Losing and regaining focus can bring the bars back, so the flags are reapplied on every
	/// return.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		// Call immersive mode every time when windows status is back to normal
		if (focusStatus && osVersion >= 11)
        {
			TurnImmersiveModeOn();
		}
	}
 
 
	void TurnImmersiveModeOn()
	{
		// View flags must be set on the Android UI thread, not on Unity's script thread, so the
		// call is posted through runOnUiThread.
		activity.Call("runOnUiThread", new AndroidJavaRunnable(delegate {
			decorView.Call("setSystemUiVisibility",SYSTEM_UI_FLAG_IMMERSIVE_STICKY | SYSTEM_UI_FLAG_HIDE_NAVIGATION | SYSTEM_UI_FLAG_FULLSCREEN);
		}));
	}
}
