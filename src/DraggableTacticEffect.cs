using UnityEngine;

public class DraggableTacticEffect : MonoBehaviour {
	public GameObject marker;

	/// <summary>
	/// Ends the drag effect, hiding its marker.
	/// </summary>
	public void OnEnded(bool used) {
		NGUITools.SetActive(marker, false);
	}
}
