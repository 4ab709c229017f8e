using UnityEngine;
using System;

public class LevelData : MonoBehaviour {
	private static bool levelStarted;
	private static Action levelStartedNotifications;

	void Awake() {
		// A new LevelData starts a new level.
		levelStarted = false;
		levelStartedNotifications = null;
	}

	void Start() {
		levelStarted = true;
		if (levelStartedNotifications != null) {
			levelStartedNotifications();
		}
	}

	/// <summary>
	/// Runs the notification when the level starts, or at once if it has started already.
	/// </summary>
	public static void AddLevelStartedNotification(Action notification) {
		if (levelStarted) {
			notification();
		} else {
			levelStartedNotifications += notification;
		}
	}
}
