/// <summary>
/// Nests the ActorPosition type that DialogueUI.ShowMessage accepts but does not read.
/// </summary>
public class DialogueAction {
	public class DialogueNode {
		public enum ActorPosition { None };
	}
}
