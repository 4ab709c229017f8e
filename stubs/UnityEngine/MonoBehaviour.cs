// A stand-in for the Unity engine: scripts, with their messages, coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Awake runs when the object is first active in the hierarchy, then OnEnable while enabled;
	/// OnDisable when either goes off. The Engine sends Start and Update.
	/// </summary>
	public class MonoBehaviour : Component
	{
		private bool isEnabled = true;
		internal bool isAwake;
		internal bool isLive;
		internal bool isStarted;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				Refresh();
			}
		}

		internal void Refresh()
		{
			if (gameObject.activeInHierarchy && !isAwake)
			{
				isAwake = true;
				Engine.Send(this, "Awake");
			}
			bool live = isEnabled && gameObject.activeInHierarchy;
			if (live != isLive)
			{
				isLive = live;
				Engine.Send(this, live ? "OnEnable" : "OnDisable");
			}
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}
	}
}
