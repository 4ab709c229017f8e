/*
 * Drives the demo scene as a player would and prints numbered lines describing what it then shows.
 * Main builds and activates a DemoScene and advances time through Run in fixed 0.125 s frames.
 * Between runs it calls what talks, taps, key presses and buttons would reach: NPC talks,
 * dialogue, path following, the tutorial, cards, the quest tracker, volume, tweens and a UI
 * element. At the end it rebuilds the scene under the same object names and reads quest phases and
 * Savable values again. Shout, Dialogue, Alpha and Group format screen state for Say.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: builds the scene, runs frames, taps and presses keys where a player would, makes the
/// calls the scene's buttons would make, and prints what the screen then holds.
/// </summary>
public static class Program
{
	/// <summary>
	/// Run(0.5f) is 4 frames of this length and Run(0.25f) is 2; other times are rounded to whole
	/// frames.
	/// </summary>
	public const float FrameTime = 0.125f;
	static int step;

	public static void Main()
	{
		DemoScene scene = new DemoScene();
		scene.Activate();
		// Runs one frame before reading anything, so per-frame callbacks have had one pass.
		Run(FrameTime);
		Say("Level started: Mayor shout " + Shout(scene.mayor) + ", Healer shout " + Shout(scene.healer) + " (needs haleberries at phase 1)");

		// HasQuest compares held >= phase, so a check for phase 0 still passes once a later phase
		// is held.
		scene.mayor.Talk();
		Say("Talk to the Mayor: haleberries held at phase 0 " + PlayableCharacter.HasQuest("haleberries", 0) + ", next event " + scene.mayor.currentEvent + ", Mayor shout " + Shout(scene.mayor));
		scene.mayor.Talk();
		Say("Talk to the Mayor again: haleberries at phase 1 " + PlayableCharacter.HasQuest("haleberries", 1) + ", Healer shout " + Shout(scene.healer));

		// Each round prints the dialogue right after the talk, right after a one-frame tap, and
		// 0.25 s later, along with the achievements recorded so far.
		for (int talk = 1; talk <= 3; talk++)
		{
			scene.healer.Talk();
			string shown = Dialogue();
			Tap();
			string afterTap = Dialogue();
			Run(0.25f);
			Say("Talk to the Healer (" + talk + "): " + shown + "; a tap, then " + afterTap + "; 0.25 s later " + Dialogue() + "; achievements [" + string.Join(", ", Achievements.completed) + "]");
		}

		scene.mayor.SetPosition(new Vector3(3, 1, 0));
		// Savable.Get returns (0, 0, 0) if nothing is stored under savedPosition.
		Say("Mayor.SetPosition(3, 1, 0): at " + scene.mayor.transform.position + ", saved " + scene.mayor.GetComponent<Savable>().Get<Vector3>("savedPosition"));

		string walk = "";
		// Eight samples 0.5 s apart cover 4 s of walking.
		for (int i = 0; i < 8; i++)
		{
			Run(0.5f);
			walk += " " + scene.pathFollower.pathIndex;
		}
		Say("Villager in Locked mode, waypoint it heads for every 0.5 s:" + walk + " (0 the Well, 1 the Gate: the path loops)");
		scene.gameUI.acceptInput = false;
		Vector3 at = scene.villager.transform.position;
		Run(2f);
		Say("GameUI refuses input, 2 s: Villager at " + at + ", then " + scene.villager.transform.position + ", waypoint " + scene.pathFollower.pathIndex + " (walks on to it and waits)");
		scene.gameUI.acceptInput = true;
		GameLogic.instance.mode = GameLogic.Mode.Free;
		scene.pathFollower.pathIndex = 1;
		Run(2f);
		Say("Free mode, pathIndex = 1, 2 s: Villager at " + scene.villager.transform.position + ", waypoint " + scene.pathFollower.pathIndex);
		scene.pathFollower.SetPath(new Transform[] { scene.mayor.transform });
		Run(2f);
		Say("SetPath to the Mayor, 2 s: Villager at " + scene.villager.transform.position);
		// Restores Locked, the mode the scene starts in.
		GameLogic.instance.mode = GameLogic.Mode.Locked;

		scene.tutorial.Setup(StringIDs.battleTutorial1);
		UIPanel tutorialPanel = scene.tutorial.GetComponent<UIPanel>();
		UILabel tutorialText = scene.tutorial.GetComponentInChildren<UILabel>();
		Say("Tutorial Setup: \"" + tutorialText.text + "\" at font " + tutorialText.fontSize + ", alpha " + tutorialPanel.alpha);
		Run(0.25f);
		Say("0.25 s: alpha " + tutorialPanel.alpha);
		// The key goes down 0.25 s after Setup and is released at 1.25 s (0.25 + 0.5 + 0.5), so
		// the checks fall at 0.75 s and 1.5 s.
		Input.SetKey(true);
		Run(0.5f);
		Say("0.75 s, a key held since 0.25 s: alpha " + tutorialPanel.alpha + ", shown " + scene.tutorial.gameObject.activeSelf + " (keys wait 0.5 s after the fade)");
		Run(0.5f);
		Input.SetKey(false);
		Run(0.25f);
		Say("1.5 s, key still held until 1.25 s: shown " + scene.tutorial.gameObject.activeSelf + ", alpha " + tutorialPanel.alpha);
		// The static style is switched only around the second Setup and then set back to Tablet,
		// its initial value.
		Settings.menuStyle = MenuUI.MenuStyle.Phone;
		scene.tutorial.Setup(StringIDs.battleTutorial1);
		Say("Phone menu style, Setup again: font " + tutorialText.fontSize + ", shown " + scene.tutorial.gameObject.activeSelf);
		Settings.menuStyle = MenuUI.MenuStyle.Tablet;

		UICard card = scene.card;
		card.card = new Card { name = StringIDs.tacticDaringBlowName, description = StringIDs.tacticDaringBlowDescription, battleActionType = BattleActionType.Attack, gaudiumCost = 2, assault = true, designatedCharacter = "Gladia" };
		Say("Card: object " + card.name + ", \"" + card.label.text + "\" / \"" + card.desc.text + "\" / " + card.cardType.text + ", background " + card.background.spriteName + ", mana " + card.manaBg.spriteName + " " + card.manaLabel.text + ", owner " + card.cardOwnerSprite.spriteName + " alpha " + card.cardOwnerSprite.alpha + ", assault alpha " + card.assaultSprite.alpha);
		Say("Card colours: type " + card.cardType.color + ", name " + card.label.color + ", effect " + card.label.effectColor);
		UIPanel hand = card.transform.parent.GetComponent<UIPanel>();
		card.BringToFront();
		// The hand's SetPanelDepth holds a front depth of 10 and the depth of 2 it recorded in
		// Awake.
		int front = hand.depth;
		card.ResetDepth();
		Say("BringToFront: hand depth " + front + "; ResetDepth: " + hand.depth);
		card.transform.localPosition = new Vector3(1.5f, 2, 0);
		// The card is moved away and its collider turned off first, so the printed values show
		// what ResetPosition puts back.
		card.collider.enabled = false;
		card.ResetPosition();
		Say("Dropped, ResetPosition: at " + card.transform.localPosition + ", collider " + card.collider.enabled + ", drag marker shown " + card.GetComponent<DraggableTacticEffect>().marker.activeSelf);
		card.isWildcard = true;
		card.card = new Card { name = StringIDs.tacticDaringBlowName, description = StringIDs.tacticDaringBlowDescription, battleActionType = BattleActionType.Deception, dolorumCost = 1 };
		Say("Wildcard deception card: background " + card.background.spriteName + ", mana " + card.manaBg.spriteName + " \"" + card.manaLabel.text + "\", owner alpha " + card.cardOwnerSprite.alpha + ", assault alpha " + card.assaultSprite.alpha);

		scene.tacticCard.CopyFrom(card);
		scene.tacticCard.Count = 3;
		Say("Tactics menu card CopyFrom: object " + scene.tacticCard.name + ", name \"" + scene.tacticCard.label.text + "\", assault alpha " + scene.tacticCard.assaultSprite.alpha + ", Count 3 shows " + scene.tacticCard.cco.countLabel.text);

		Quest quest = new Quest { title = StringIDs.haleberries_questname, text = StringIDs.haleberries_questtext };
		scene.tracker.Init(StringIDs.haleberries_questname, "icon_quest", scene.grid, quest);
		Say("Tracker Init: \"" + scene.tracker.GetComponentsInChildren<UILabel>()[0].text + "\", icon " + scene.tracker.GetComponentsInChildren<UISprite>()[0].spriteName + ", size " + scene.tracker.GetSize() + ", clickable " + (scene.tracker.GetComponent<UIButton>() != null));
		scene.gameUI.acceptInput = false;
		// While acceptInput is false, GameUI.ShowMenuBool opens nothing, so the printed menu state
		// shows whether the click got through.
		scene.tracker.GetComponent<UIButton>().OnClick();
		Say("Click while input is refused: menu open " + scene.menu.gameObject.activeSelf);
		scene.gameUI.acceptInput = true;
		scene.tracker.GetComponent<UIButton>().OnClick();
		// The journal's labels come in the order they were added: title, then text.
		UILabel[] journal = scene.menu.tabs[0].GetComponentsInChildren<UILabel>();
		Say("Click: menu open " + scene.menu.gameObject.activeSelf + ", journal tab " + scene.menu.tabs[0].activeSelf + ", settings tab " + scene.menu.tabs[1].activeSelf + ", quest \"" + journal[0].text + "\": " + journal[1].text);

		scene.volume.SetVolumeValue(0.456f);
		Say("SetVolumeValue(0.456): " + scene.volume.volumeLabel.text);

		TweenBatchController batch = scene.batch;
		batch.Play();
		// Each tween lasts 0.5 s, so every frame adds 0.125 / 0.5 = 0.25 to its factor, and 4
		// frames take a played tween from 0 to 1.
		Run(0.5f);
		Say("Batch Play, 0.5 s: batch alpha " + Alpha(batch.gameObject) + ", banner alpha " + Alpha(batch.designatedTweens[0].gameObject));
		batch.Reset();
		Say("Batch Reset: batch alpha " + Alpha(batch.gameObject));
		batch.PlayDesignated(batch.designatedTweens);
		Run(0.5f);
		Say("PlayDesignated, 0.5 s: banner " + Alpha(batch.designatedTweens[0].gameObject) + "; group Main " + Group(batch.groupSprites[0]) + "; group First (no sprite) " + Group(batch.groupSprites[1]));
		batch.ReverseCharacterTweens();
		Run(0.5f);
		Say("ReverseCharacterTweens, 0.5 s: group Main " + Group(batch.groupSprites[0]));
		batch.PlayTest();
		Run(0.5f);
		Say("PlayTest, 0.5 s: test alpha " + Alpha(batch.test.gameObject));
		batch.PlayDesignated(batch.exitTweens, true);
		Run(0.5f);
		Say("Exit: curtain " + Alpha(batch.exitTweens[0].gameObject) + "; group Main " + Group(batch.groupSprites[0]));

		GameObject fade = scene.fadeIn.gameObject;
		Run(0.5f);
		string faded = Alpha(fade);
		fade.SetActive(false);
		// The tween is sampled right after it is re-enabled, then 0.25 s later, half of its 0.5 s.
		fade.SetActive(true);
		string replay = Alpha(fade);
		Run(0.25f);
		Say("TweenOnEnable: alpha " + faded + " after loading; enabled again: " + replay + ", 0.25 s later " + Alpha(fade));

		UIElement element = scene.element;
		element.BringIn();
		Run(0.25f);
		string half = element.transform.position.ToString();
		Run(0.5f);
		Say("BringIn: y at 0.25 s " + half + ", at 0.75 s " + element.transform.position);
		element.TakeOut();
		Run(0.75f);
		Say("TakeOut: at " + element.transform.position);
		// The button stays held across both calls at the element's own position, so acceptInput is
		// the only thing that differs between them.
		Input.SetMouseButton(0, true);
		bool pressed = element.ProcessInput(new Vector2(0, -6.2f));
		element.acceptInput = false;
		Say("ProcessInput on a press inside: consumed " + pressed + "; with input off: " + element.ProcessInput(new Vector2(0, -6.2f)));
		Input.SetMouseButton(0, false);

		// Savable's table is static and keyed by name, so the rebuilt scene's Villager, which has
		// the same name, finds this value.
		scene.villager.GetComponent<Savable>().Set("enabled", false);
		Say("A quest script saves the Villager as gone (Savable enabled = false)");

		Engine.Clear();
		scene = new DemoScene();
		scene.Activate();
		Run(FrameTime);
		Say("Scene rebuilt: Mayor at " + scene.mayor.transform.position + ", Mayor shout " + Shout(scene.mayor) + ", next event " + scene.mayor.currentEvent + ", Villager shown " + scene.villager.gameObject.activeSelf + ", Healer shout " + Shout(scene.healer));
		scene.mayor.Talk();
		Say("Talk to the Mayor: haleberries at phase 2 " + PlayableCharacter.HasQuest("haleberries", 2));
	}

	static void Say(string line)
	{
		Console.WriteLine(++step + ". " + line);
	}

	public static void Run(float seconds)
	{
		// 0.5 gives 4 frames and 2 gives 16; a time below half a frame runs none.
		for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--)
			Engine.Frame(FrameTime);
	}

	public static void Tap()
	{
		// The button is down for exactly one frame, then released.
		Input.SetMouseButton(0, true);
		Run(FrameTime);
		Input.SetMouseButton(0, false);
	}

	public static string Shout(NeutralCharacter npc)
	{
		// Only for NPCs given a head object, such as the mayor and healer. Returns "none" when no
		// label sits under it.
		UILabel label = npc.shoutTextTarget.GetComponentInChildren<UILabel>();
		return label == null ? "none" : "\"" + label.text + "\"";
	}

	static string Dialogue()
	{
		DialogueUI dialogue = GameUI.dialogue;
		// Continue is true while the panel's alpha is above 0, so the labels are reported only
		// while a message shows.
		return dialogue.Continue() ? "dialogue \"" + dialogue.speakerLabel.text + ": " + dialogue.messageLabel.text + "\"" : "no dialogue";
	}

	public static string Alpha(GameObject go)
	{
		// InvariantCulture keeps "." as the decimal point whatever the locale; go needs a
		// UIWidget.
		return go.GetComponent<UIWidget>().alpha.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string Group(UI2DSprite group)
	{
		// Each direct child is listed in order, such as Portrait, Portrait Ghost and Glow, with
		// its alpha, or "hidden" if it is inactive.
		return string.Join(", ", group.transform.Cast<Transform>().Select(t => t.name + (t.gameObject.activeSelf ? " " + Alpha(t.gameObject) : " hidden")));
	}
}
