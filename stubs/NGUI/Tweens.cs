// A stand-in for the NGUI library: tweens and event delegates.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	private MonoBehaviour target;
	private string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		Engine.Send(target, methodName);
	}

	/// <summary>
	/// Runs each delegate of the list; one may remove itself from the list while they run.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
			del.Execute();
	}
}

/// <summary>
/// Runs from 0 to 1 (forward) or back (reverse) over its duration while enabled, then disables
/// itself and fires its finished delegates.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float factor;
	private bool forward = true;

	public void PlayForward()
	{
		forward = true;
		enabled = true;
	}

	public void PlayReverse()
	{
		forward = false;
		enabled = true;
	}

	/// <summary>
	/// Goes back to the start of the current direction.
	/// </summary>
	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		OnUpdate(factor);
	}

	public void AddOnFinished(EventDelegate del)
	{
		onFinished.Add(del);
	}

	public void RemoveOnFinished(EventDelegate del)
	{
		onFinished.Remove(del);
	}

	void Update()
	{
		factor += (forward ? Time.deltaTime : -Time.deltaTime) / duration;
		bool finished = forward ? factor >= 1f : factor <= 0f;
		if (finished)
			factor = forward ? 1f : 0f;
		OnUpdate(factor);
		if (finished)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void OnUpdate(float factor);
}

/// <summary>
/// Drives the alpha of the object's UIPanel, or else of its UIWidget.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			return panel != null ? panel.alpha : GetComponent<UIWidget>().alpha;
		}
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
				panel.alpha = value;
			else
				GetComponent<UIWidget>().alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = from + (to - from) * factor;
	}

	/// <summary>
	/// Reuses the object's tween or adds one, and plays it from the current alpha to the given one.
	/// </summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = NGUITools.AddMissingComponent<TweenAlpha>(go);
		comp.from = comp.value;
		comp.to = alpha;
		comp.duration = duration;
		comp.PlayForward();
		comp.ResetToBeginning();
		return comp;
	}
}
