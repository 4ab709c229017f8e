/// <summary>
/// Pairs the string identifiers for a quest's title and text.
/// </summary>
public class Quest {
	public StringIDs title;
	public StringIDs text;
}
