/*
 * Gives a non-player character its talk behaviour and a floating "shout" label, and saves its
 * progress in an optional Savable component. OnStart restores the talk-event index, the
 * shout-disabled flag, the position and the active state, then runs startEvent and waits for the
 * level to start before it creates the label. Talk either runs the next entry of talkEvents or,
 * when there are none, shows the next line of dialogues. Once the player talks while the quest
 * requirement is met, the label is hidden for good.
 */
using UnityEngine;
using System.Collections;

public class NeutralCharacter : GameCharacter {
	public MapEvent[] talkEvents;
	public MapEvent startEvent;
    private int _currentEvent;
    /// <summary>
    /// Each assignment is written straight to Savable, so the index that Talk advances comes back
    /// after a reload.
    /// </summary>
    public int currentEvent {
        set {
            _currentEvent = value;
            var savable = GetComponent<Savable>();
            if (savable != null) {
                savable.Set("currentEvent", _currentEvent);
            }
        }
        get { return _currentEvent; }
    }

	public Transform shoutTextTarget;
	public StringIDs shoutTextID;
    private bool shoutTextDisabled;
    private GameObject shoutText;

	public int requireQuestPhaseForShout = -1;
    public string requireQuestForShout;
    public StringIDs[] dialogues;
    private int currentDialogue = 0;
	public float facing;

	public string achievementForAllTalks;

    public enum StateSelectCondition { None, Rotate, Clamp };
    public StateSelectCondition stateSelectCondition;


	protected override void OnStart() {
		base.OnStart();
        var savable = GetComponent<Savable>();
        if (savable != null) {
            // Reads currentEvent without checking Has, unlike the keys below it.
            _currentEvent = savable.Get<int>("currentEvent");
            if (savable.Has("shoutTextDisabled")) {
                shoutTextDisabled = savable.Get<bool>("shoutTextDisabled");
            }
            if (savable.Has("savedPosition")) {
                base.SetPosition(savable.Get<Vector3>("savedPosition"));
            }
            if (savable.Has("enabled")) {
                gameObject.SetActive(savable.Get<bool>("enabled"));
            }
        }
		if (startEvent != null) {
			startEvent.Run(gameObject);
		}
		LevelData.AddLevelStartedNotification(LevelStarted);
	}

    void LevelStarted() {
        if (!shoutTextDisabled && shoutTextTarget != null) {
            // An empty requireQuestForShout means no quest is needed before the shout appears.
            if (string.IsNullOrEmpty(requireQuestForShout) || PlayableCharacter.HasQuest(requireQuestForShout, requireQuestPhaseForShout)) {
                shoutText = GameUI.current.CreateHudText("Shout Text", shoutTextTarget, shoutTextID);
            }
        }
        // Registers for later quests, so a label held back here can still appear once the quest
        // reaches the required phase.
        if (!string.IsNullOrEmpty(requireQuestForShout)) {
            GameLogic.instance.AddQuestTriggerListener(QuestAdded);
        }
    }

    void QuestAdded(string quest, int phase) {
        // The shoutText == null check stops a second label from being made when LevelStarted
        // already created one.
        if (quest == requireQuestForShout && phase >= requireQuestPhaseForShout && !shoutTextDisabled && shoutText == null) {
            shoutText = GameUI.current.CreateHudText("Shout Text", shoutTextTarget, shoutTextID);
        }
    }

    void OnDestroy() {
        if (GameLogic.instance != null) {
            GameLogic.instance.RemoveQuestTriggerListener(QuestAdded);
        }
    }

    void OnEnable() {
        TriggerAnimation(null, facing);
    }

	protected override void SetStats() {
	}


    /// <summary>
    /// Does nothing until a label exists, so the disabled flag is saved only after the label has
    /// been shown.
    /// </summary>
    private void DisableShout() {
        if (shoutText != null) {
            shoutTextDisabled = true;
            NGUITools.SetActive(shoutText, false);
            var savable = GetComponent<Savable>();
            if (savable != null) {
                savable.Set("shoutTextDisabled", true);
            }
        }
    }

	public void Talk() {
		if (talkEvents != null && talkEvents.Length > 0) {
			if (string.IsNullOrEmpty(requireQuestForShout) || PlayableCharacter.HasQuest(requireQuestForShout, requireQuestPhaseForShout)) {
                DisableShout();
			}
            talkEvents[currentEvent].Run(gameObject);
			// With three events, Rotate runs 0,1,2,0,… and Clamp runs 0,1,2,2,…. With None the
			// index never moves, so event 0 repeats.
			if (stateSelectCondition == StateSelectCondition.Rotate || stateSelectCondition == StateSelectCondition.Clamp) {
				currentEvent++;
				if (currentEvent >= talkEvents.Length) {
					if (stateSelectCondition == StateSelectCondition.Rotate) {
						currentEvent = 0;
					}
					if (stateSelectCondition == StateSelectCondition.Clamp) {
						currentEvent = talkEvents.Length - 1;
					}
				}
			}
		} else if (dialogues != null && dialogues.Length > 0) {
			GameUI.dialogue.ShowMessage(this, dialogues[currentDialogue], DialogueAction.DialogueNode.ActorPosition.None);
            StartCoroutine(DialogueLoop());
            currentDialogue++;
            // With two dialogues, the second talk shows index 1, wraps the index to 0 and awards
            // the achievement. The achievement fires on every full cycle.
            if (currentDialogue == dialogues.Length) {
                currentDialogue = 0;
				if (!string.IsNullOrEmpty(achievementForAllTalks)) {
					Achievements.AchievementCompleted(achievementForAllTalks);
				}
            }
        }
    }

    IEnumerator DialogueLoop() {
        var end = false;
        while (!end) {
            // Continue is called only on frames where AdvanceDialogue returns true.
            if (GameUI.current.AdvanceDialogue() && GameUI.dialogue.Continue()) {
                end = true;
            }
            yield return null;
	    }
        // After the short pause, the dialogue closes.
        yield return new WaitForSeconds(0.1f);
        GameUI.dialogue.Close();
    }

	public override void SetPosition(Vector3 position) {
		base.SetPosition(position);
		if (savable != null) {
			savable.Set("savedPosition", position);
		}
	}
}
