// A stand-in for the Unity engine: the host's frame loop, time, coroutines, Invoke and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part: runs frames over the behaviours that exist, and drops the scene.
	/// </summary>
	public static class Engine
	{
		private class Routine
		{
			public IEnumerator body;
			public int frame;
			public float due;
		}

		private class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static List<Routine> routines = new List<Routine>();
		private static List<Invocation> invocations = new List<Invocation>();

		public static int frameCount { get; private set; }
		public static float time { get; private set; }

		/// <summary>
		/// Runs one frame: Start, then Update of every active enabled behaviour in creation order,
		/// then the coroutines and Invokes that are due; then time advances.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			frameCount++;
			MonoBehaviour[] current = behaviours.ToArray();
			foreach (MonoBehaviour b in current)
			{
				if (b.isLive && !b.isStarted)
				{
					b.isStarted = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in current)
			{
				if (b.isLive)
					Send(b, "Update");
			}
			foreach (Routine r in routines.ToArray())
			{
				if (frameCount >= r.frame && time >= r.due)
				{
					routines.Remove(r);
					Step(r);
				}
			}
			foreach (Invocation i in invocations.ToArray())
			{
				if (time >= i.due)
				{
					invocations.Remove(i);
					Send(i.target, i.method);
				}
			}
			time += seconds;
			Input.EndFrame();
		}

		/// <summary>
		/// Drops the scene: each awake behaviour gets OnDestroy, then no more frames, coroutines or Invokes.
		/// </summary>
		public static void Clear()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.isAwake)
					Send(b, "OnDestroy");
			}
			behaviours.Clear();
			routines.Clear();
			invocations.Clear();
		}

		internal static void StartRoutine(IEnumerator body)
		{
			Step(new Routine { body = body });
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invocations.Add(new Invocation { target = target, method = method, due = time + delay });
		}

		/// <summary>
		/// Runs a routine up to its next yield: null resumes next frame, WaitForSeconds after that time.
		/// </summary>
		private static void Step(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount + 1;
			r.due = wait != null ? time + wait.seconds : 0f;
			routines.Add(r);
		}

		/// <summary>
		/// Calls a parameterless method by name, private and inherited ones too, as the engine's messages.
		/// </summary>
		internal static void Send(object target, string method)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
