using UnityEngine;

public class MapEvent : MonoBehaviour {
	public string quest;
	public int questPhase;

	/// <summary>
	/// Triggers the quest at the phase, which GameLogic's quest trigger listeners hear.
	/// </summary>
	public void Run(GameObject actor) {
		PlayableCharacter.SetQuestPhase(quest, questPhase);
	}
}
