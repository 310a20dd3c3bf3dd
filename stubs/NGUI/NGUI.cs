// Stand-in for NGUI (a Unity asset, not served): labels, sliders, buttons with the onClick list that NGUI's
// inspector sets, and alpha and scale tweens.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object parameter;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute()
	{
		MethodInfo m = target.GetType().GetMethod(methodName);
		m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { parameter }, null);
	}
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		current = this;
		try
		{
			foreach (EventDelegate d in onClick) d.Execute();
		}
		finally
		{
			current = null;
		}
	}
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	int direction;

	public void Play() { PlayForward(); }
	public void PlayForward() { direction = 1; }
	public void PlayReverse() { direction = -1; }

	public void ResetToBeginning()
	{
		tweenFactor = 0;
		Apply();
	}

	void Update()
	{
		if (direction == 0) return;
		tweenFactor = Math.Max(0f, Math.Min(1f, tweenFactor + direction * Time.deltaTime / duration));
		if (tweenFactor == 0 || tweenFactor == 1) direction = 0;
		Apply();
	}

	protected virtual void Apply() { }
}

public class TweenAlpha : UITweener
{
	public float from = 0, to = 1, value;
	protected override void Apply() { value = from + (to - from) * tweenFactor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(0, 0, 0), to = new Vector3(1, 1, 1), value;
	/// <summary>
	/// Only value is set here. NGUI's TweenScale writes the scale to the transform's localScale, so
	/// nothing visibly grows or shrinks in this stub.
	/// </summary>
	protected override void Apply() { value = from + (to - from) * tweenFactor; }
}
