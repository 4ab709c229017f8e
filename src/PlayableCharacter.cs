using UnityEngine;
using System.Collections.Generic;

public class PlayableCharacter : GameCharacter {
	private static Dictionary<string, int> quests = new Dictionary<string, int>();

	/// <summary>
	/// True when the quest is held at the phase or later; phase -1 takes any phase.
	/// </summary>
	public static bool HasQuest(string quest, int phase) {
		int held;
		return quests.TryGetValue(quest, out held) && held >= phase;
	}

	public static void SetQuestPhase(string quest, int phase) {
		quests[quest] = phase;
		GameLogic.instance.QuestTriggered(quest, phase);
	}

	protected override void SetStats() {
	}
}
