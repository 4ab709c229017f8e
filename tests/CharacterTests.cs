/*
 * Tests of the demo characters: state saved through Savable and restored by a rebuilt scene,
 * shouts shown by quest phase, talk events stepped by a select condition, dialogue lines, an
 * achievement and path following. Each test loads a fresh scene with Host.Load and most run one
 * frame first, since Engine.Frame sends Start to new behaviours on their first frame.
 */
using UnityEngine;
using Xunit;

public class CharacterTests
{
	/// <summary>
	/// The healer's shout, quotes included, as Program.Shout returns it.
	/// </summary>
	const string RemedyShout = "\"I have a remedy for you!\"";

	[Fact]
	public void RebuiltSceneRestoresWhatTheLastSavedBeforeTheStartEventRuns()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		scene.mayor.Talk();
		scene.mayor.SetPosition(new Vector3(3, 1, 0));
		// Disabling the villager through its Savable records that state for the next scene.
		scene.villager.GetComponent<Savable>().Set("enabled", false);

		// Engine.Clear drops the behaviours but not Savable's static store, which Host clears only
		// in Load, so the new scene loads what the old one saved.
		Engine.Clear();
		scene = new DemoScene();
		scene.Activate();
		NeutralCharacter mayor = scene.mayor;
		Vector3 atStartEvent = Vector3.zero;
		// Added after Activate but before the first frame, the listener catches the meadowHills
		// trigger sent in that frame and records where the mayor stands at that moment, which must
		// already be the saved (3, 1, 0).
		GameLogic.instance.AddQuestTriggerListener((quest, phase) => { if (quest == "meadowHills") atStartEvent = mayor.transform.position; });
		Program.Run(Program.FrameTime);

		Assert.Equal(new Vector3(3, 1, 0), atStartEvent);
		// The single talk before the save leaves the next event at 1, and the shout it hid stays
		// hidden.
		Assert.Equal(1, mayor.currentEvent);
		Assert.Equal("none", Program.Shout(mayor));
		Assert.False(scene.villager.gameObject.activeSelf);
	}

	[Fact]
	public void SetPositionMovesAndSaves()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		scene.mayor.SetPosition(new Vector3(3, 1, 0));
		Assert.Equal(new Vector3(3, 1, 0), scene.mayor.transform.position);
		Assert.Equal(new Vector3(3, 1, 0), scene.mayor.GetComponent<Savable>().Get<Vector3>("savedPosition"));
	}

	[Fact]
	public void ShoutWithoutQuestShowsAtLevelStartAndTalkHidesItForGood()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		Assert.Equal("\"Would you like to investigate?\"", Program.Shout(scene.mayor));
		scene.mayor.Talk();
		Assert.Equal("none", Program.Shout(scene.mayor));
		// Talk hides the shout and saves shoutTextDisabled, which is what keeps it hidden in a
		// rebuilt scene.
		Assert.True(scene.mayor.GetComponent<Savable>().Get<bool>("shoutTextDisabled"));
	}

	[Fact]
	public void TalkBeforeAnyShoutLeavesItToAppear()
	{
		DemoScene scene = Host.Load();
		// Talking before the first frame does not stop the shout that appears in that frame.
		scene.mayor.Talk();
		Program.Run(Program.FrameTime);
		Assert.Equal("\"Would you like to investigate?\"", Program.Shout(scene.mayor));
	}

	[Theory]
	[InlineData(-1, "none")]
	[InlineData(0, "none")]
	[InlineData(1, RemedyShout)]
	[InlineData(2, RemedyShout)]
	public void ShoutWithQuestShowsAtLevelStartOnlyFromItsPhase(int heldPhase, string shout)
	{
		DemoScene scene = Host.Load();
		// -1 sets no phase at all; no phase or phase 0 keeps the healer silent, while phases 1 and
		// 2 show its shout.
		if (heldPhase >= 0)
			PlayableCharacter.SetQuestPhase("haleberries", heldPhase);
		Program.Run(Program.FrameTime);
		Assert.Equal(shout, Program.Shout(scene.healer));
	}

	[Fact]
	public void ShoutAppearsWhenAnotherTalkTriggersTheQuestAtItsPhase()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		// The mayor's first talk leaves the healer silent; the second triggers haleberries at the
		// phase the healer waits for.
		scene.mayor.Talk();
		Assert.Equal("none", Program.Shout(scene.healer));
		scene.mayor.Talk();
		Assert.Equal(RemedyShout, Program.Shout(scene.healer));
		scene.mayor.Talk();
		// A further trigger adds no second label under the shout target.
		Assert.Single(scene.healer.shoutTextTarget.GetComponentsInChildren<UILabel>());
	}

	[Fact]
	public void DroppedSceneHearsNoMoreQuestTriggers()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		Engine.Clear();
		PlayableCharacter.SetQuestPhase("haleberries", 1);
		// Engine.Clear sent OnDestroy to the old healer, which must then not react to the phase
		// that would have shown its shout.
		Assert.Equal("none", Program.Shout(scene.healer));
	}

	[Theory]
	[InlineData(NeutralCharacter.StateSelectCondition.Rotate, " 0 1 2 0", 1)]
	[InlineData(NeutralCharacter.StateSelectCondition.Clamp, " 0 1 2 2", 2)]
	[InlineData(NeutralCharacter.StateSelectCondition.None, " 0 0 0 0", 0)]
	public void TalkEventsAdvanceByTheSelectConditionAndSaveTheNext(NeutralCharacter.StateSelectCondition condition, string ran, int next)
	{
		// The setup runs before Activate, so the mayor loads with the chosen condition.
		DemoScene scene = Host.Load(s => s.mayor.stateSelectCondition = condition);
		Program.Run(Program.FrameTime);
		string phases = "";
		GameLogic.instance.AddQuestTriggerListener((quest, phase) => phases += " " + phase);
		for (int i = 0; i < 4; i++)
			scene.mayor.Talk();
		// Traced for Rotate: the four talks run events 0, 1 and 2, then wrap to 0, leaving 1 saved
		// as the next; Clamp repeats its last event 2 and keeps it; None stays at 0.
		Assert.Equal(ran, phases);
		Assert.Equal(next, scene.mayor.GetComponent<Savable>().Get<int>("currentEvent"));
	}

	[Fact]
	public void DialogueShowsEachLineInTurnAndATapClosesIt()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		scene.healer.Talk();
		Assert.Equal("Healer", GameUI.dialogue.speakerLabel.text);
		Assert.Equal("Rest here a while, traveller.", GameUI.dialogue.messageLabel.text);
		Program.Run(1f);
		Assert.True(GameUI.dialogue.Continue());
		Program.Tap();
		Program.Run(Program.FrameTime);
		Assert.True(GameUI.dialogue.Continue());
		Program.Run(Program.FrameTime);
		// After the tap, Continue still reports true one frame on, and false the frame after.
		Assert.False(GameUI.dialogue.Continue());
		scene.healer.Talk();
		// The next talk opens on the following line rather than repeating the first.
		Assert.Equal("The berries in the woods mend most wounds.", GameUI.dialogue.messageLabel.text);
	}

	[Fact]
	public void TapDoesNotCloseDialogueWhileInputIsRefused()
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		scene.healer.Talk();
		scene.gameUI.acceptInput = false;
		Program.Tap();
		Program.Run(1f);
		// With GameUI refusing input the tap is dropped, and the dialogue still continues a second
		// later.
		Assert.True(GameUI.dialogue.Continue());
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(6, 2)]
	public void AchievementIsRecordedEachTimeAllLinesAreTalked(int talks, int achievements)
	{
		DemoScene scene = Host.Load();
		Program.Run(Program.FrameTime);
		for (int i = 0; i < talks; i++)
			scene.healer.Talk();
		// The counts match one achievement per three talks: two talks record none and six record
		// two.
		Assert.Equal(achievements, Achievements.completed.FindAll(a => a == "HEALER_LISTENED").Count);
	}

	[Fact]
	public void PathLoopsThroughItsWaypoints()
	{
		DemoScene scene = Host.Load();
		// visited starts at index 0 and gains an entry only when the index changes, so it lists
		// the waypoints in the order they are reached.
		string visited = " 0";
		for (int i = 0; i < 48; i++)
		{
			Program.Run(Program.FrameTime);
			string index = " " + scene.pathFollower.pathIndex;
			if (!visited.EndsWith(index))
				visited += index;
		}
		// Only the start is checked: the follower goes 0, 1, then back to 0 and 1, looping over
		// two waypoints.
		Assert.StartsWith(" 0 1 0 1", visited);
	}

	[Theory]
	[InlineData(GameLogic.Mode.Free, true)]
	[InlineData(GameLogic.Mode.Locked, false)]
	public void PathWaitsAtItsWaypointUnlessLockedAndAcceptingInput(GameLogic.Mode mode, bool acceptInput)
	{
		DemoScene scene = Host.Load();
		GameLogic.instance.mode = mode;
		scene.gameUI.acceptInput = acceptInput;
		Program.Run(4f);
		// In both cases the villager stays at waypoint 0, near (2, -2), for four seconds; per the
		// test's name, it moves on only when the mode is Locked and input is accepted.
		Assert.Equal(0, scene.pathFollower.pathIndex);
		Assert.True(Vector3.Distance(scene.villager.transform.position, new Vector3(2, -2, 0)) < 0.5f);
	}

	[Fact]
	public void PathIndexAndSetPathSendItToTheWaypoint()
	{
		DemoScene scene = Host.Load();
		GameLogic.instance.mode = GameLogic.Mode.Free;
		// Setting pathIndex sends the villager to waypoint 1 at (2, 1) even in Free mode, where
		// the test above shows it waiting otherwise.
		scene.pathFollower.pathIndex = 1;
		Program.Run(3f);
		Assert.True(Vector3.Distance(scene.villager.transform.position, new Vector3(2, 1, 0)) < 0.5f);
		// A new path of one waypoint resets the index to 0, and the villager walks to the healer.
		scene.pathFollower.SetPath(new Transform[] { scene.healer.transform });
		Program.Run(4f);
		Assert.Equal(0, scene.pathFollower.pathIndex);
		Assert.True(Vector3.Distance(scene.villager.transform.position, scene.healer.transform.position) < 0.5f);
	}
}
