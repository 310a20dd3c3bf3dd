// Stand-ins for Google Analytics V4 (an analytics service: logs each call) and UFPS's vp_Utility (a Unity
// asset: Instantiate hands on to Object.Instantiate).
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void StartSession() { Debug.Log("Analytics: session started"); }
	public void StopSession() { Debug.Log("Analytics: session stopped"); }
	public void LogEvent(string category, string action, string label, long value) { Debug.Log("Analytics: event " + category + " " + action + " " + label + " " + value); }
}

public static class vp_Utility
{
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Object.Instantiate(original, position, rotation); }
}
