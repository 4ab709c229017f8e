using UnityEngine;

public class GameUI : MonoBehaviour {
	public static GameUI current;
	public static DialogueUI dialogue;

	public bool acceptInput = true;
	public MenuUI menu;

	// Pairs per card type (attack, deception, move, spell): effect colour, then text colour.
	public Color[] cardLabelColors = {
		new Color(0.30f, 0.08f, 0.08f), new Color(1f, 0.92f, 0.88f),
		new Color(0.25f, 0.12f, 0.26f), new Color(0.96f, 0.9f, 1f),
		new Color(0.12f, 0.22f, 0.11f), new Color(0.9f, 1f, 0.9f),
		new Color(0.12f, 0.18f, 0.26f), new Color(0.9f, 0.95f, 1f)
	};

	void Awake() {
		current = this;
		dialogue = GetComponentInChildren<DialogueUI>();
	}

	/// <summary>
	/// A label showing the text, placed on the target.
	/// </summary>
	public GameObject CreateHudText(string name, Transform target, StringIDs id) {
		GameObject hudText = new GameObject(name);
		hudText.transform.parent = target;
		hudText.transform.localPosition = Vector3.zero;
		hudText.AddComponent<UILabel>().text = Strings.Get(id);
		return hudText;
	}

	/// <summary>
	/// True on a tap while input is accepted.
	/// </summary>
	public bool AdvanceDialogue() {
		return acceptInput && Input.GetMouseButtonDown(0);
	}

	/// <summary>
	/// Opens the menu, unless input is refused.
	/// </summary>
	public bool ShowMenuBool() {
		if (!acceptInput) {
			return false;
		}
		NGUITools.SetActive(menu.gameObject, true);
		return true;
	}
}
