/*
 * Awake records the panel's starting depth. BringToFront applies frontDepth, 10 by default, and
 * ResetDepth restores the recorded depth.
 */
using UnityEngine;

public class SetPanelDepth : MonoBehaviour {
	public int frontDepth = 10;
	private UIPanel panel;
	private int originalDepth;

	void Awake() {
		panel = GetComponent<UIPanel>();
		originalDepth = panel.depth;
	}

	public void BringToFront() {
		panel.depth = frontDepth;
	}

	public void ResetDepth() {
		panel.depth = originalDepth;
	}
}
