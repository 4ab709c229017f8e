/*
 * Builds a whole test scene in code under one root that is deactivated first, so every field can
 * be wired before any component's Awake or Start runs; Activate() then turns the root on. The
 * constructor fills the public fields with the components a host drives. Add makes a named child
 * carrying one component, and private helpers build characters, shouts, quest events, waypoints,
 * alpha tweens and portrait groups. Character, Waypoint and Group read root or batch, so they only
 * work once those are set.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// What a scene file holds, built in code under an inactive root with its fields set, as a scene
/// load sets serialized fields before Awake. Activate() then loads it.
/// </summary>
public class DemoScene
{
	/// <summary>
	/// Every object built below hangs under this root, directly or through a child, so one
	/// SetActive call wakes them all.
	/// </summary>
	public GameObject root = new GameObject("Scene");
	public GameUI gameUI;
	public MenuUI menu;
	public NeutralCharacter mayor;
	public NeutralCharacter healer;
	public NeutralCharacter villager;
	public PathFollower pathFollower;
	public TutorialPanel tutorial;
	public UICard card;
	public UICard_TacticsMenu tacticCard;
	public UITracker tracker;
	public UIGrid grid;
	public VolumeValue volume;
	public TweenBatchController batch;
	public TweenOnEnable fadeIn;
	public UIElement element;

	public DemoScene()
	{
		// This must come before any child is added: Unity holds back Awake on components in an
		// inactive hierarchy, so the fields assigned below are in place when those callbacks run.
		root.SetActive(false);
		Transform scene = root.transform;

		gameUI = Add<GameUI>("GameUI", scene);
		// GameUI.Awake finds the dialogue with GetComponentInChildren, so it has to sit under
		// gameUI. DialogueUI.Awake reads its UIPanel and sets alpha 0, so the panel must be added
		// too.
		DialogueUI dialogue = Add<DialogueUI>("Dialogue", gameUI.transform);
		dialogue.gameObject.AddComponent<UIPanel>();
		dialogue.speakerLabel = Add<UILabel>("Speaker", dialogue.transform);
		dialogue.messageLabel = Add<UILabel>("Message", dialogue.transform);
		menu = Add<MenuUI>("Menu", gameUI.transform);
		// The menu is hidden until GameUI.ShowMenuBool activates it. While it is hidden, the
		// JournalMenu under it has not yet set MenuUI.JournalMenu.
		menu.gameObject.SetActive(false);
		JournalMenu journal = Add<JournalMenu>("Journal", menu.transform);
		journal.titleLabel = Add<UILabel>("Title", journal.transform);
		journal.textLabel = Add<UILabel>("Text", journal.transform);
		// Tab order follows MenuUI.MenuTabStyle, with Journal at index 0, so SelectTab(0) shows
		// the journal and hides Settings.
		menu.tabs = new GameObject[] { journal.gameObject, Add<UIWidget>("Settings", menu.transform).gameObject };
		gameUI.menu = menu;
		// GameLogic.Awake makes this the static instance that PlayableCharacter.SetQuestPhase
		// reports to.
		Add<GameLogic>("GameLogic", scene).mode = GameLogic.Mode.Locked;
		// LevelData.Awake clears the level-started flag and its notifications, so each build of
		// the scene starts a fresh level.
		Add<LevelData>("Level", scene);

		// Savable stores values by object name, so these names are the save keys and must stay
		// unique and the same across rebuilds.
		mayor = Character("Mayor", new Vector3(0, 0, 0));
		Shout(mayor, StringIDs.wouldYouLikeToInvestigate);
		// Each MapEvent.Run sets its quest to its phase: meadowHills 0 here, and haleberries 0, 1
		// and 2 below.
		mayor.startEvent = Event("Arrival", mayor.transform, "meadowHills", 0);
		mayor.talkEvents = new MapEvent[] {
			Event("Greeting", mayor.transform, "haleberries", 0),
			Event("Request", mayor.transform, "haleberries", 1),
			Event("Reminder", mayor.transform, "haleberries", 2)
		};
		mayor.stateSelectCondition = NeutralCharacter.StateSelectCondition.Rotate;

		healer = Character("Healer", new Vector3(5, 0, 0));
		Shout(healer, StringIDs.meadowHillsHealer3);
		healer.requireQuestForShout = "haleberries";
		healer.requireQuestPhaseForShout = 1;
		healer.dialogues = new StringIDs[] { StringIDs.meadowHillsHealer0, StringIDs.meadowHillsHealer1, StringIDs.meadowHillsHealer2 };
		healer.achievementForAllTalks = "HEALER_LISTENED";

		villager = Character("Villager", new Vector3(0, -2, 0));
		pathFollower = villager.gameObject.AddComponent<PathFollower>();
		// The waypoints are parented to the root, not to the villager, so they stay in place while
		// the villager walks.
		pathFollower.path = new Transform[] { Waypoint("Well", new Vector3(2, -2, 0)), Waypoint("Gate", new Vector3(2, 1, 0)) };

		tutorial = Add<TutorialPanel>("Tutorial", scene);
		tutorial.gameObject.AddComponent<UIPanel>();
		Add<UILabel>("Text", tutorial.transform).fontSize = 20;
		tutorial.gameObject.SetActive(false);

		UIPanel hand = Add<UIPanel>("Hand", scene);
		// This depth must be set before activation, because SetPanelDepth.Awake records it:
		// ResetDepth then gives 2, and BringToFront gives the default frontDepth of 10.
		hand.depth = 2;
		hand.gameObject.AddComponent<SetPanelDepth>();
		card = Add<UICard>("Card", hand.transform);
		card.gameObject.AddComponent<BoxCollider>();
		// The marker is a child of the card; DraggableTacticEffect.OnEnded deactivates it.
		card.gameObject.AddComponent<DraggableTacticEffect>().marker = Add<UIWidget>("Drag Marker", card.transform).gameObject;
		card.background = Add<UISprite>("Background", card.transform);
		card.label = Add<UILabel>("Name", card.transform);
		card.cardType = Add<UILabel>("Type", card.transform);
		card.desc = Add<UILabel>("Description", card.transform);
		card.manaBg = Add<UISprite>("Mana", card.transform);
		card.manaLabel = Add<UILabel>("Mana Cost", card.transform);
		card.assaultSprite = Add<UISprite>("Assault", card.transform);
		card.cardOwnerSprite = Add<UISprite>("Owner", card.transform);
		card.dragObject = card.gameObject.AddComponent<UIDragObject>();
		tacticCard = Add<UICard_TacticsMenu>("Tactic Card", scene);
		// The ornament starts under the root. CardCountOrnament.Setup moves it onto a card and
		// writes "x" plus the count, so 3 gives x3.
		tacticCard.cco = Add<CardCountOrnament>("Count", scene);
		tacticCard.cco.countLabel = tacticCard.cco.gameObject.AddComponent<UILabel>();

		grid = Add<UIGrid>("Quest Grid", scene);
		tracker = Add<UITracker>("Tracker", grid.transform);
		tracker.gameObject.AddComponent<UIWidget>();
		// UITracker's fields are private, so they are set by reflection under their exact names. A
		// misspelt name makes GetField return null, and the call then throws.
		SetField(tracker, "label", Add<UILabel>("Label", tracker.transform));
		SetField(tracker, "sprite", Add<UISprite>("Icon", tracker.transform));
		UISprite background = Add<UISprite>("Background", tracker.transform);
		background.width = 300;
		background.height = 60;
		SetField(tracker, "background", background);

		volume = Add<VolumeValue>("Volume", scene);
		volume.volumeLabel = volume.gameObject.AddComponent<UILabel>();

		batch = Add<TweenBatchController>("Batch", scene);
		batch.gameObject.AddComponent<UIWidget>();
		// The UIWidget added just before is required, because Tween's ResetToBeginning writes
		// alpha 0 to it at once.
		Tween(batch.gameObject, 0);
		batch.designatedTweens = new UITweener[] { Tween(Add<UIWidget>("Banner", batch.transform).gameObject, 0) };
		batch.exitTweens = new UITweener[] { Tween(Add<UIWidget>("Curtain", batch.transform).gameObject, 0) };
		batch.test = Tween(Add<UIWidget>("Test", batch.transform).gameObject, 0);
		// Two portrait groups, one with a sprite and one with null. Each holds Portrait and
		// Portrait Ghost tweens in group 0 and a Glow tween in group 1.
		batch.groupSprites = new UI2DSprite[] { Group("Main", new Sprite()), Group("First", null) };

		GameObject fade = Add<UIWidget>("Fade In", scene).gameObject;
		Tween(fade, 0);
		fadeIn = fade.AddComponent<TweenOnEnable>();

		element = Add<UIElement>("Element", scene);
		element.bringInCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		element.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 1);
		element.transform.position = new Vector3(0, -6.2f, 0);
	}

	public void Activate()
	{
		// Wakes everything the constructor built; call it once, after all fields are set.
		root.SetActive(true);
	}

	/// <summary>
	/// Creates a named GameObject under parent with a single component T and returns that
	/// component. Whether it is active depends on its parents.
	/// </summary>
	public static T Add<T>(string name, Transform parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Sets a private serialized field, as a scene load does.
	/// </summary>
	public static void SetField(object target, string field, object value)
	{
		// This lookup only finds private instance fields declared on the target's own type. The
		// value must be assignable to the field's type, or SetValue throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	private NeutralCharacter Character(string name, Vector3 position)
	{
		NeutralCharacter npc = Add<NeutralCharacter>(name, root.transform);
		npc.gameObject.AddComponent<Savable>();
		npc.transform.position = position;
		return npc;
	}

	private void Shout(NeutralCharacter npc, StringIDs shout)
	{
		// An empty child of the NPC marks where its shout appears and moves with the NPC.
		npc.shoutTextTarget = new GameObject(npc.name + " Head").transform;
		npc.shoutTextTarget.parent = npc.transform;
		npc.shoutTextID = shout;
	}

	private MapEvent Event(string name, Transform parent, string quest, int phase)
	{
		MapEvent mapEvent = Add<MapEvent>(name, parent);
		mapEvent.quest = quest;
		mapEvent.questPhase = phase;
		return mapEvent;
	}

	private Transform Waypoint(string name, Vector3 position)
	{
		Transform waypoint = new GameObject(name).transform;
		waypoint.parent = root.transform;
		waypoint.position = position;
		return waypoint;
	}

	/// <summary>
	/// A fade from 0 to 1 over half a second, at its beginning and off until something plays it.
	/// </summary>
	public static TweenAlpha Tween(GameObject go, int group)
	{
		// The object needs a UIPanel or a UIWidget, since TweenAlpha writes its alpha to one of
		// them.
		TweenAlpha tween = go.AddComponent<TweenAlpha>();
		tween.from = 0;
		tween.to = 1;
		tween.duration = 0.5f;
		tween.tweenGroup = group;
		// Disabled so that Update does not advance it; PlayForward or PlayReverse switches it on.
		tween.enabled = false;
		// With forward still true, this sets factor 0 and at once writes alpha = from, which is 0.
		tween.ResetToBeginning();
		return tween;
	}

	private UI2DSprite Group(string name, Sprite sprite)
	{
		// Uses batch, so Group can only be called after batch is assigned.
		UI2DSprite group = Add<UI2DSprite>(name, batch.transform);
		group.sprite2D = sprite;
		Tween(Add<UIWidget>("Portrait", group.transform).gameObject, 0);
		Tween(Add<UIWidget>("Portrait Ghost", group.transform).gameObject, 0);
		Tween(Add<UIWidget>("Glow", group.transform).gameObject, 1);
		return group;
	}
}
