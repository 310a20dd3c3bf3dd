// Stand-in for Unity's player loop and scene manager (UnityEngine.dll): one Frame() call is one frame;
// scenes are code registered by name. Also Time, Debug, Input, Application, Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour target; public string method; public float due;
			public Pending(MonoBehaviour target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}

		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>(), nextKeysUp = new HashSet<KeyCode>();
		public static bool quit;
		internal static bool building;

		public static void AddScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneNames.Add(name);
			scenes[name] = build;
		}

		// Starts over: no objects, no time, no pending work (a new run of the game).
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all) go.destroyed = true;
			GameObject.all.Clear();
			invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); loads.Clear(); keysUp.Clear(); nextKeysUp.Clear();
			Time.time = 0;
			quit = false;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			building = true;
			try { scenes[name](); } finally { building = false; }
			foreach (GameObject go in GameObject.all.ToArray()) go.WakeUp();
			foreach (MonoBehaviour m in Scripts()) Call(m, "OnLevelWasLoaded", sceneNames.IndexOf(name));
		}

		public static void KeyUp(KeyCode key) { nextKeysUp.Add(key); }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames && !quit; i++) Frame();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			keysUp = nextKeysUp;
			nextKeysUp = new HashSet<KeyCode>();
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour m in Scripts())
					if (!m.started) { m.started = true; again = true; Call(m, "Start"); }
			}
			foreach (MonoBehaviour m in Scripts()) if (m.started) Call(m, "Update");
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && b.enabled && !b.destroyed) b.EngineUpdate();
					}
			foreach (Pending p in invokes.ToArray())
				if (p.due <= Time.time && invokes.Remove(p) && p.target) Call(p.target, p.method);
			foreach (Coroutine c in coroutines.ToArray())
				if (!Step(c)) coroutines.Remove(c);
			foreach (AsyncOperation op in loads.ToArray()) op.Advance();
			foreach (MonoBehaviour m in Scripts()) if (m.started) Call(m, "LateUpdate");
			// OnGUI runs once per frame here; Unity calls it for every GUI event, often several
			// times a frame.
			foreach (MonoBehaviour m in Scripts()) if (m.started) Call(m, "OnGUI");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
		}

		internal static bool Step(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) return false;
			YieldInstruction wait = c.waitFor as YieldInstruction;
			if (wait != null && !wait.done) return true;
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return false;
			}
			c.waitFor = c.routine.Current;
			return true;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
					{
						MonoBehaviour m = c as MonoBehaviour;
						if (m != null && m.enabled && m.awoken && !m.destroyed) list.Add(m);
					}
			return list;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is MonoBehaviour) Call((MonoBehaviour)c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			go.transform.parent = null;
			GameObject.all.Remove(go);
		}

		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		// Runs one of Unity's messages on a script; an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
				if (r is IEnumerator) target.StartCoroutine((IEnumerator)r);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 0.05 s, so every frame is one twentieth of a second; in Unity deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime = 0.05f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim()); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
	}

	public class YieldInstruction
	{
		internal virtual bool done { get { return true; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		internal override bool done { get { return isDone; } }

		internal void Advance()
		{
			// Progress rises by a fixed 0.3 per frame to 0.9, and the scene loads on the next
			// frame if activation is allowed: 0.3, 0.6, 0.9, then load. In Unity progress follows
			// the real loading, though it too holds at 0.9 while allowSceneActivation is false.
			if (progress < 0.9f)
				progress = Math.Min(0.9f, progress + 0.3f);
			else if (allowSceneActivation)
			{
				Engine.loads.Remove(this);
				Engine.LoadScene(scene);
				progress = 1;
				isDone = true;
			}
		}
	}

	public static class Application
	{
		static string dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		public static string loadedLevelName;

		public static string persistentDataPath
		{
			get { return dataPath != null ? dataPath : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "fps-game"); }
			set { dataPath = value; }
		}

		public static void Quit()
		{
			// This only logs and raises Engine.quit, which ends Run and the program's input loop;
			// Unity's Quit closes the player and logs nothing.
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.scene = name;
			Engine.loads.Add(op);
			return op;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Files under Resources/ beside the program, found by name without extension.
		public static Object Load(string path, Type systemTypeInstance)
		{
			// The requested type is ignored and any matching file comes back as a TextAsset; Unity
			// returns null when the asset is not of that type.
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.GetFiles(dir, path + ".*"))
			{
				TextAsset asset = new TextAsset();
				asset.name = path;
				asset.text = File.ReadAllText(file);
				return asset;
			}
			return null;
		}
	}

	/// <summary>
	/// The type is ignored, so no component gets added; in Unity, adding a script with this
	/// attribute also adds the required component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
