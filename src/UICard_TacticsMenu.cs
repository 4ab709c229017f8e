/*
 * A tactics-menu card that shows a copy count through a CardCountOrnament and never shows the
 * assault mark.
 */
using UnityEngine;

public class UICard_TacticsMenu : UICard
{
	private int count;
	public int Count{
		get{
			return count;
		}
		set{
			// The ornament is refreshed only on a real change, so setting the current value again,
			// including 0 at the start, never calls Setup.
			if (count!=value)
			{
				count = value;
				RefreshCount();
			}
		}
	}

	public CardCountOrnament cco;

	public void RefreshCount()
	{
		cco.Setup(count,transform);
	}

	public override void SetAssault ()
	{
		assaultSprite.alpha = 0;
	}

	public void CopyFrom(UICard uic)
	{
		background = uic.background;
		label = uic.label ;
		cardType = uic.cardType ;
		desc = uic.desc ;
		manaBg = uic.manaBg ;
		manaLabel = uic.manaLabel ;
		assaultSprite = uic.assaultSprite ;
		dragObject = uic.dragObject ;
		cardOwnerSprite = uic.cardOwnerSprite;
		isWildcard = uic.isWildcard;
		// Assigned last because the card setter fills the widgets copied just above; hideOwner
		// keeps this object's own value.
		card = uic.card;
	}
}
