/*
 * Shows a Card on NGUI widgets. Setting the card property fills the object name, assault mark,
 * texts, owner icon, mana cogwheel and colors, in that order. UsesManaType sorts the card's costs
 * into none, gaudium or dolorum, and that choice drives the mana display. The depth helpers
 * forward to a SetPanelDepth on the parent. ResetPosition returns the card to its slot and ends
 * any DraggableTacticEffect drag.
 */
using UnityEngine;

public class UICard : MonoBehaviour
{
	private Card _card;

    public UISprite background;
    public UILabel label;
    public UILabel cardType;
    public UILabel desc;
    public UISprite manaBg;
    public UILabel manaLabel;
    public UISprite assaultSprite;
    public UISprite cardOwnerSprite;
    public UIDragObject dragObject;
    
	public bool isWildcard = false;
	public bool hideOwner = false;

    public Card card
    {
        set
        {
            _card = value;

            // The GameObject name uses GetName(true), while the visible label uses GetName(false).
            gameObject.name = _card.GetName(true);
			
            SetAssault();
            SetTexts();

            SetOwner();
            SetMana();
            SetColor();
        }
        get
        {
            return _card;
        }
    }

	public int UsesManaType()
	{
		// Gaudium is checked first, so a card with both costs counts as type 1 and shows only its
		// gaudium cost.
		if (card.GetGaudiumCost() > 0)
			return 1;

		if (card.GetDolorumCost() > 0)
			return 2;

		return 0;
	}

	public void BringToFront()
	{
		// The component is looked up on the parent, not on this card; without it the call does
		// nothing.
		SetPanelDepth depth = transform.parent.GetComponent<SetPanelDepth>();
		if (depth != null)
		{
			depth.BringToFront();
		}
	}

	public void ResetDepth()
	{
		SetPanelDepth depth = transform.parent.GetComponent<SetPanelDepth>();
		if (depth != null)
		{
			depth.ResetDepth();
		}
	}

	public void ResetPosition()
	{
		transform.localPosition = Vector3.zero;
		DraggableTacticEffect dragEffect = GetComponent<DraggableTacticEffect>();
		// The collider is switched back on before the drag effect is told the drag ended with
		// false.
		collider.enabled = true;
		if (dragEffect != null)
		{
			dragEffect.OnEnded(false);
		}
	}

    virtual public void SetAssault()
    {
        if (_card.assault)
        {
            assaultSprite.alpha = 1;
        }
        else
        {
            assaultSprite.alpha = 0;
        }
    }
    
	public void SetTexts()
	{
		label.text = _card.GetName(false);
		// The prefix is NGUI color markup applied ahead of the description text.
		desc.text = "[2a2a2a]"+_card.GetDescription(false); 
		cardType.text = _card.GetBattleActionTypeString();
	}

    public void SetOwner()
    {

        if (_card.HasDesignatedCharacter() && !hideOwner )
        {
            cardOwnerSprite.alpha = 1;

            // The sprite name is "card_" plus the designated character in lower case.
            cardOwnerSprite.spriteName = "card_" + _card.GetDesignatedCharacter().ToLower();
        }
        else
        {
            cardOwnerSprite.alpha = 0;
        }
    }

    public void SetMana()
    {
		// The cost label is hidden when the card has no mana cost. For a wildcard that has a cost,
		// it stays active but its text is cleared below.
		NGUITools.SetActive(manaLabel.gameObject,UsesManaType()!=0);

		if (!isWildcard)
		{
			// The switch covers all three values UsesManaType can return.
			switch (UsesManaType())
			{
				case 0:
					//by default, no mana
					manaBg.spriteName = "cogwheel_nomana";
					break;
				case 1:
					//gaudium
					manaBg.spriteName = "cogwheel_gaudium";
					manaLabel.text = card.GetGaudiumCost()+"";
					break;
				case 2:
					//dolorum
					manaBg.spriteName = "cogwheel_dolorum";
					manaLabel.text = card.GetDolorumCost()+"";
					break;
			}
		}
		else
		{
			manaBg.spriteName = "cogwheel_wildstar";
			manaLabel.text = string.Empty;
		}
    }
    
    public void SetColor()
	{
		Color labelColor;
		Color labelColorEffect;
		string spriteName;
		// cardLabelColors is read in pairs: the odd index is the text color and the even index
		// below it is the outline effect color. Attack uses 1/0, Deception 3/2, Move 5/4, and any
		// other type 7/6, so GameUI.current needs at least eight entries.
		switch(card.GetBattleActionType())
		{
		case BattleActionType.Attack:
			spriteName = "card_attack";
			cardType.color = new Color(0.44705883f, 0.16862746f, 0.16862746f);
			labelColor = GameUI.current.cardLabelColors[1];
			labelColorEffect = GameUI.current.cardLabelColors[0];
			break;
		case BattleActionType.Deception:
			spriteName = "card_deceive";
			cardType.color = new Color(0.38039216f, 0.22745098f, 0.3882353f);
			labelColor = GameUI.current.cardLabelColors[3];
			labelColorEffect = GameUI.current.cardLabelColors[2];
			break;
		case BattleActionType.Move:
			spriteName = "card_manouver";
			cardType.color = new Color(0.22352941f, 0.34117648f, 0.21176471f);
			labelColor = GameUI.current.cardLabelColors[5];
			labelColorEffect = GameUI.current.cardLabelColors[4];
			break;
		default:
			spriteName = "card_spell";
			cardType.color = new Color(0.22745098f, 0.29803923f, 0.3882353f);
			labelColor = GameUI.current.cardLabelColors[7];
			labelColorEffect = GameUI.current.cardLabelColors[6];
			break;
		}
		
		background.spriteName = spriteName;
		label.color = labelColor;
		label.effectColor = labelColorEffect;
	}
}
