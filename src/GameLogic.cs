/*
 * Keeps the game mode and a multicast quest callback. Awake publishes the newest instance
 * statically, and QuestTriggered passes quest and phase to every listener, or does nothing if
 * there is none.
 */
using UnityEngine;
using System;

public class GameLogic : MonoBehaviour {
	public static GameLogic instance;

	public enum Mode { Free, Locked };
	public Mode mode;

	private Action<string, int> questTriggerListeners;

	void Awake() {
		instance = this;
	}

	public void AddQuestTriggerListener(Action<string, int> listener) {
		questTriggerListeners += listener;
	}

	public void RemoveQuestTriggerListener(Action<string, int> listener) {
		questTriggerListeners -= listener;
	}

	public void QuestTriggered(string quest, int phase) {
		if (questTriggerListeners != null) {
			questTriggerListeners(quest, phase);
		}
	}
}
