// Stand-in for Unity's sound, animation and navigation components (UnityEngine.dll): clips are a name and
// a length, given by the scene; playing follows Time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		float clipLength;
		public float length { get { return clipLength; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.clipLength = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		// Every clip started, in order: what a listener would have heard.
		public static List<string> played = new List<string>();
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && (loop || Time.time - startedAt < clip.length); } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			startedAt = Time.time;
			played.Add(clip.name);
		}

		public void Stop() { playing = false; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		public AnimationClip[] clips;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState current;
		float startedAt;

		public AnimationState this[string name]
		{
			get
			{
				// A name with no matching clip throws KeyNotFoundException here, where Unity gives
				// null.
				if (!states.ContainsKey(name))
					foreach (AnimationClip c in clips)
						if (c.name == name)
						{
							AnimationState s = new AnimationState();
							s.name = name;
							s.clip = c;
							states[name] = s;
						}
				return states[name];
			}
		}

		public bool isPlaying { get { return current != null && (current.wrapMode == WrapMode.Loop || Time.time - startedAt < current.clip.length / current.speed); } }
		public bool IsPlaying(string name) { return isPlaying && current.name == name; }
		public void Stop() { current = null; }
		public void CrossFade(string name) { Play(name); }

		/// <summary>
		/// Always returns true and switches at once, also when CrossFade calls it; Unity returns
		/// false for a missing clip and CrossFade blends over time.
		/// </summary>
		public bool Play(string name)
		{
			current = this[name];
			startedAt = Time.time;
			return true;
		}
	}

	// One state of an Animator's controller: entered when the int parameter takes the value.
	public struct AnimatorState
	{
		public string parameter, name;
		public int value;
		public float length;
		public AnimatorState(string parameter, int value, string name, float length) { this.parameter = parameter; this.value = value; this.name = name; this.length = length; }
	}

	public struct AnimatorStateInfo
	{
		internal string fullName;
		public float normalizedTime;
		public bool IsName(string name) { return name == fullName; }
	}

	public class Animator : Behaviour
	{
		public AnimatorState[] controller = new AnimatorState[0];
		Dictionary<int, float> parameters = new Dictionary<int, float>();
		AnimatorState current;
		float enteredAt;

		/// <summary>
		/// string.GetHashCode can differ between processes on .NET Core, unlike Unity's hash, which
		/// is fixed for a name.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }
		public void SetFloat(int id, float value) { parameters[id] = value; }

		public void SetInteger(int id, int value)
		{
			parameters[id] = value;
			foreach (AnimatorState s in controller)
				if (StringToHash(s.parameter) == id && s.value == value && s.name != current.name)
				{
					current = s;
					enteredAt = Time.time;
				}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.fullName = current.name;
			info.normalizedTime = current.length > 0 ? (Time.time - enteredAt) / current.length : 0;
			return info;
		}
	}

	// Walks in a straight line to its destination (no obstacles), facing where it goes.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120, height = 2;
		bool stopped, hasDestination;
		Vector3 target;

		public Vector3 destination { get { return hasDestination ? target : transform.position; } set { SetDestination(value); } }
		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }

		public bool SetDestination(Vector3 position)
		{
			target = position;
			hasDestination = true;
			return true;
		}

		internal override void EngineUpdate()
		{
			if (stopped || !hasDestination) return;
			Vector3 pos = transform.position;
			Vector3 to = new Vector3(target.x, pos.y, target.z);
			if (Vector3.Distance(pos, to) < 0.01f) return;
			if (angularSpeed > 0)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(to - pos), angularSpeed * Time.deltaTime);
			transform.position = Vector3.MoveTowards(pos, to, speed * Time.deltaTime);
		}
	}
}
