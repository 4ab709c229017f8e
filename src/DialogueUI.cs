using UnityEngine;

public class DialogueUI : MonoBehaviour {
	public UILabel speakerLabel;
	public UILabel messageLabel;
	private UIPanel panel;

	void Awake() {
		panel = GetComponent<UIPanel>();
		panel.alpha = 0;
	}

	/// <summary>
	/// Shows the whole message at once, with the speaker's name.
	/// </summary>
	public void ShowMessage(GameCharacter speaker, StringIDs text, DialogueAction.DialogueNode.ActorPosition position) {
		speakerLabel.text = speaker.name;
		messageLabel.text = Strings.Get(text);
		panel.alpha = 1;
	}

	/// <summary>
	/// True while a message is shown, since messages show whole.
	/// </summary>
	public bool Continue() {
		return panel.alpha > 0;
	}

	public void Close() {
		panel.alpha = 0;
	}
}
