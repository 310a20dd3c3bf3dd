// Stand-in for Unity's Android bridge and web request (UnityEngine.dll): the "device" logs every call it is
// given, answers getAndroidOSVersion from the ANDROID_OS_VERSION setting, runs runOnUiThread's runnable on
// its UI thread and, as Android does, refuses a view's call from any other thread; WWW posts with HttpClient
// (which honours the http_proxy setting).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		protected string className;
		static bool onUiThread;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

		public T Call<T>(string methodName, params object[] args)
		{
			if (className == "getDecorView" && !onUiThread)
				throw new Exception("CalledFromWrongThreadException: only the UI thread may touch its views");
			Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "runOnUiThread")
			{
				onUiThread = true;
				((AndroidJavaRunnable)args[0])();
				onUiThread = false;
			}
			object result = null;
			if (typeof(T) == typeof(AndroidJavaObject)) result = new AndroidJavaObject(methodName);
			if (methodName == "getAndroidOSVersion")
			{
				string v = Environment.GetEnvironmentVariable("ANDROID_OS_VERSION");
				result = v == null ? 21 : int.Parse(v);
			}
			return result == null ? default(T) : (T)result;
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("Android " + className + "." + fieldName);
			// Any T but AndroidJavaObject throws InvalidCastException here, while Unity returns
			// the Java field's value.
			return (T)(object)new AndroidJavaObject(fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class WWW : YieldInstruction
	{
		public string text;
		public string error;
		volatile bool finished;

		public bool isDone { get { return finished; } }
		internal override bool done { get { return finished; } }

		public WWW(string url, byte[] postData)
		{
			Task.Run(delegate { Send(url, postData); });
		}

		void Send(string url, byte[] postData)
		{
			try
			{
				HttpClient client = new HttpClient();
				client.Timeout = TimeSpan.FromSeconds(10);
				HttpResponseMessage response = client.PostAsync(url, new ByteArrayContent(postData)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			finished = true;
		}
	}
}
