using UnityEngine;

public class CardCountOrnament : MonoBehaviour {
	public UILabel countLabel;

	/// <summary>
	/// Shows the count on the card.
	/// </summary>
	public void Setup(int count, Transform card) {
		transform.parent = card;
		countLabel.text = "x" + count;
	}
}
