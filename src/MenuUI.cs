/*
 * Awake publishes the menu as MenuUI.current. SelectTab shows only the tab at the index, so an
 * out-of-range index hides them all.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour {
	public enum MenuStyle { Tablet, Phone };
	public enum MenuTabStyle { Journal };

	public static MenuUI current;
	public static JournalMenu JournalMenu;

	// One object per MenuTabStyle, in its order.
	public GameObject[] tabs;

	void Awake() {
		current = this;
	}

	public void SelectTab(int tab) {
		for (int i = 0; i < tabs.Length; i++) {
			NGUITools.SetActive(tabs[i], i == tab);
		}
	}
}
