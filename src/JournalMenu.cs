/*
 * Registers itself as MenuUI.JournalMenu on Awake and fills the title and text labels with a
 * quest's strings.
 */
using UnityEngine;

public class JournalMenu : MonoBehaviour {
	public UILabel titleLabel;
	public UILabel textLabel;

	void Awake() {
		MenuUI.JournalMenu = this;
	}

	public void SelectedQuest(Quest quest) {
		titleLabel.text = Strings.Get(quest.title);
		textLabel.text = Strings.Get(quest.text);
	}
}
