public class Card {
	public StringIDs name;
	// Its own field, since Name + 1 does not always reach the description.
	public StringIDs description;
	public BattleActionType battleActionType;
	public int gaudiumCost;
	public int dolorumCost;
	public bool assault;
	public string designatedCharacter;

	/// <summary>
	/// True gives the identifier, false the shown text.
	/// </summary>
	public string GetName(bool identifier) {
		return identifier ? name.ToString() : Strings.Get(name);
	}

	public string GetDescription(bool identifier) {
		return identifier ? description.ToString() : Strings.Get(description);
	}

	public BattleActionType GetBattleActionType() {
		return battleActionType;
	}

	public string GetBattleActionTypeString() {
		return Strings.Get(StringIDs.cardTypeAttack + (int)battleActionType);
	}

	public int GetGaudiumCost() {
		return gaudiumCost;
	}

	public int GetDolorumCost() {
		return dolorumCost;
	}

	public bool HasDesignatedCharacter() {
		return !string.IsNullOrEmpty(designatedCharacter);
	}

	public string GetDesignatedCharacter() {
		return designatedCharacter;
	}
}
