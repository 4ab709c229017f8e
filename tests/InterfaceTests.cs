/*
 * Tests of the interface views: the tutorial popup's fade and key handling, text looked up from
 * the string table, the card view and its tactics-menu copy, the quest tracker opening the
 * journal, and the volume label. Each test starts from Host.Load, which also sets the menu style
 * back to Tablet. A card view is filled by assigning a Card to its card property.
 */
using UnityEngine;
using Xunit;

public class InterfaceTests
{
	/// <summary>
	/// A sample card: Gladia's 2-gaudium assault, an Attack unless another type is given.
	/// </summary>
	static Card DaringBlow(BattleActionType type = BattleActionType.Attack)
	{
		return new Card { name = StringIDs.tacticDaringBlowName, description = StringIDs.tacticDaringBlowDescription, battleActionType = type, gaudiumCost = 2, assault = true, designatedCharacter = "Gladia" };
	}

	[Fact]
	public void TutorialFadesInIgnoresKeysForHalfASecondThenAKeyClosesIt()
	{
		DemoScene scene = Host.Load();
		scene.tutorial.Setup(StringIDs.battleTutorial1);
		UIPanel panel = scene.tutorial.GetComponent<UIPanel>();
		Assert.Equal("Drag a tactic card onto an enemy to use it.", scene.tutorial.GetComponentInChildren<UILabel>().text);
		// Setup shows the popup at alpha 0, ready to fade in.
		Assert.Equal(0, panel.alpha);
		Input.SetKey(true);
		Program.Run(1f);
		// The key is held from the start, yet the panel reaches full alpha after a second, so the
		// key has no effect until then.
		Assert.Equal(1, panel.alpha);
		Program.Run(Program.FrameTime);
		// One frame later the held key has started the fade-out, at 0.75; half a second after that
		// the popup is inactive.
		Assert.Equal(0.75f, panel.alpha);
		Program.Run(0.5f);
		Assert.False(scene.tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialSetUpWhileFadingOutStaysShown()
	{
		DemoScene scene = Host.Load();
		scene.tutorial.Setup(StringIDs.battleTutorial1);
		Input.SetKey(true);
		Program.Run(1.125f);
		Input.SetKey(false);
		// Holding the key for 1.125 s starts the fade-out, and this second Setup arrives during
		// it; a second later the popup is still active, so Setup cancels the close.
		scene.tutorial.Setup(StringIDs.battleTutorial1);
		Program.Run(1f);
		Assert.True(scene.tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void TextWithoutATableLineShowsItsIdentifier()
	{
		DemoScene scene = Host.Load();
		scene.tutorial.Setup(StringIDs.victory);
		// victory has no line in the string table, so its identifier's name is shown as it is.
		Assert.Equal("victory", scene.tutorial.GetComponentInChildren<UILabel>().text);
	}

	[Theory]
	[InlineData(MenuUI.MenuStyle.Tablet, 20)]
	[InlineData(MenuUI.MenuStyle.Phone, 30)]
	public void TutorialFontIsLargerInPhoneStyle(MenuUI.MenuStyle style, int fontSize)
	{
		DemoScene scene = Host.Load();
		// The style changes after the scene loads, so the font size follows the style in force at
		// Setup or later, not at load.
		Settings.menuStyle = style;
		scene.tutorial.Setup(StringIDs.battleTutorial1);
		scene.tutorial.Setup(StringIDs.battleTutorial1);
		Assert.Equal(fontSize, scene.tutorial.GetComponentInChildren<UILabel>().fontSize);
	}

	[Fact]
	public void CardShowsItsCard()
	{
		UICard view = Host.Load().card;
		view.card = DaringBlow();
		// The view's object takes the card's name identifier as its name, while the label shows
		// the text from the table.
		Assert.Equal("tacticDaringBlowName", view.name);
		Assert.Equal("Daring Blow", view.label.text);
		// The description is prefixed with an NGUI colour tag.
		Assert.Equal("[2a2a2a]Strike hard and leave yourself open.", view.desc.text);
		Assert.Equal("Attack", view.cardType.text);
		Assert.Equal("cogwheel_gaudium", view.manaBg.spriteName);
		Assert.Equal("2", view.manaLabel.text);
		Assert.Equal("card_gladia", view.cardOwnerSprite.spriteName);
		// The owner sprite and the assault mark are fully shown for a card that has an owner and
		// assault set.
		Assert.Equal(1, view.cardOwnerSprite.alpha);
		Assert.Equal(1, view.assaultSprite.alpha);
	}

	[Theory]
	[InlineData(BattleActionType.Attack, "card_attack", "Attack", 0)]
	[InlineData(BattleActionType.Deception, "card_deceive", "Deception", 2)]
	[InlineData(BattleActionType.Move, "card_manouver", "Manoeuvre", 4)]
	[InlineData(BattleActionType.Spell, "card_spell", "Spell", 6)]
	public void CardBackgroundAndColoursFollowItsType(BattleActionType type, string background, string typeText, int effectColour)
	{
		UICard view = Host.Load().card;
		view.card = DaringBlow(type);
		Assert.Equal(background, view.background.spriteName);
		Assert.Equal(typeText, view.cardType.text);
		// Each type uses a pair in cardLabelColors, the effect colour at an even index and the
		// text colour after it; Deception, for example, takes entries 2 and 3.
		Assert.Equal(GameUI.current.cardLabelColors[effectColour], view.label.effectColor);
		Assert.Equal(GameUI.current.cardLabelColors[effectColour + 1], view.label.color);
	}

	[Theory]
	[InlineData(0, 3, false, "cogwheel_dolorum", "3", true)]
	[InlineData(1, 3, false, "cogwheel_gaudium", "1", true)]
	[InlineData(0, 0, false, "cogwheel_nomana", "", false)]
	[InlineData(2, 0, true, "cogwheel_wildstar", "", true)]
	[InlineData(0, 0, true, "cogwheel_wildstar", "", false)]
	public void CardManaFollowsCostAndWildcard(int gaudium, int dolorum, bool wildcard, string cogwheel, string cost, bool costShown)
	{
		UICard view = Host.Load(s => s.card.isWildcard = wildcard).card;
		view.card = new Card { gaudiumCost = gaudium, dolorumCost = dolorum };
		// Traced rows: a dolorum cost of 3 alone gives the dolorum cogwheel showing 3; with a
		// gaudium cost of 1 as well, gaudium wins and shows 1; no cost gives the no-mana cogwheel
		// with the label hidden; a wildcard always takes the wildstar cogwheel with an empty
		// label, shown only if the card has a cost.
		Assert.Equal(cogwheel, view.manaBg.spriteName);
		Assert.Equal(cost, view.manaLabel.text);
		Assert.Equal(costShown, view.manaLabel.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("Gladia", true)]
	[InlineData(null, false)]
	public void CardOwnerIsHiddenWhenAskedOrWithoutOwner(string owner, bool hideOwner)
	{
		UICard view = Host.Load(s => s.card.hideOwner = hideOwner).card;
		view.card = new Card { designatedCharacter = owner };
		// The owner sprite reads 0 in both rows, whether the view hides owners or the card has
		// none.
		Assert.Equal(0, view.cardOwnerSprite.alpha);
	}

	[Fact]
	public void CardDepthAndResetPosition()
	{
		UICard view = Host.Load().card;
		UIPanel hand = view.transform.parent.GetComponent<UIPanel>();
		view.BringToFront();
		// BringToFront raises the parent hand panel's depth to 10, and ResetDepth returns it to 2.
		Assert.Equal(10, hand.depth);
		view.ResetDepth();
		Assert.Equal(2, hand.depth);
		view.transform.localPosition = new Vector3(1, 2, 0);
		view.collider.enabled = false;
		view.ResetPosition();
		Assert.Equal(Vector3.zero, view.transform.localPosition);
		// ResetPosition also turns the collider back on and hides the marker of
		// DraggableTacticEffect.
		Assert.True(view.collider.enabled);
		Assert.False(view.GetComponent<DraggableTacticEffect>().marker.activeSelf);
	}

	[Fact]
	public void TacticsCardCopiesAViewNeverShowsAssaultAndShowsChangedCounts()
	{
		DemoScene scene = Host.Load();
		scene.card.card = DaringBlow();
		UICard_TacticsMenu tactic = scene.tacticCard;
		tactic.CopyFrom(scene.card);
		// CopyFrom takes over the view's components themselves, not copies: the label is the same
		// object.
		Assert.Same(scene.card.label, tactic.label);
		Assert.Equal("tacticDaringBlowName", tactic.name);
		// The assault mark stays at 0 even though the copied card has assault set.
		Assert.Equal(0, tactic.assaultSprite.alpha);
		tactic.Count = 3;
		Assert.Equal("x3", tactic.cco.countLabel.text);
		// Count shows its value as x3 on a counter placed as a child of the tactic card.
		Assert.Same(tactic.transform, tactic.cco.transform.parent);
		tactic.cco.countLabel.text = "";
		tactic.Count = 3;
		// Setting the same count again writes nothing, so the cleared text stays empty.
		Assert.Equal("", tactic.cco.countLabel.text);
	}

	[Fact]
	public void TrackerClickOpensTheJournalOnItsQuest()
	{
		DemoScene scene = Host.Load();
		// Init with a quest: the title identifier is shown as its text from the table, and the
		// quest is kept for the click.
		scene.tracker.Init(StringIDs.haleberries_questname, "icon_quest", scene.grid, new Quest { title = StringIDs.haleberries_questname, text = StringIDs.haleberries_questtext });
		Assert.Equal("Haleberries", scene.tracker.GetComponentInChildren<UILabel>().text);
		Assert.Equal("icon_quest", scene.tracker.GetComponentInChildren<UISprite>().spriteName);
		Assert.Equal(new Vector2(300, 60), scene.tracker.GetSize());
		// The click opens the menu on the first tab, the journal, filled with the quest's title
		// and text.
		scene.tracker.GetComponent<UIButton>().OnClick();
		Assert.True(scene.menu.gameObject.activeSelf);
		Assert.True(scene.menu.tabs[0].activeSelf);
		Assert.False(scene.menu.tabs[1].activeSelf);
		UILabel[] journal = scene.menu.tabs[0].GetComponentsInChildren<UILabel>();
		Assert.Equal("Haleberries", journal[0].text);
		Assert.Equal("Gather haleberries in the woods for the healer.", journal[1].text);
	}

	[Fact]
	public void TrackerByTextWithoutQuestOpensTheJournalAlone()
	{
		DemoScene scene = Host.Load();
		// Plain text is shown as given, and without a quest the journal opens with an empty first
		// label.
		scene.tracker.Init("Find the well", "icon_quest", scene.grid);
		Assert.Equal("Find the well", scene.tracker.GetComponentInChildren<UILabel>().text);
		scene.tracker.GetComponent<UIButton>().OnClick();
		Assert.True(scene.menu.tabs[0].activeSelf);
		Assert.Equal("", scene.menu.tabs[0].GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void TrackerClickDoesNothingWhileInputIsRefused()
	{
		DemoScene scene = Host.Load();
		scene.tracker.Init("Find the well", "icon_quest", scene.grid);
		scene.gameUI.acceptInput = false;
		// With GameUI refusing input, the click leaves the menu closed.
		scene.tracker.GetComponent<UIButton>().OnClick();
		Assert.False(scene.menu.gameObject.activeSelf);
	}

	[Fact]
	public void VolumeShowsAPercent()
	{
		VolumeValue volume = Host.Load().volume;
		volume.SetVolumeValue(0.456f);
		// 0.456 is 45.6 percent, rounded to 46.
		Assert.Equal("46%", volume.volumeLabel.text);
	}
}
