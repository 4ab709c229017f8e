// In the order of the StringIDs cardType* lines.
public enum BattleActionType { Attack, Spell, Move, Deception };
