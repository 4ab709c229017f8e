/*
 * One row of a tracker list, made of a text label, an icon and a background stretched to the
 * grid's width. Clicking it opens the menu's Journal tab and, when a quest was given, selects that
 * quest. The StringIDs overload resolves the text and then passes it to the string overload.
 */
using UnityEngine;

public class UITracker : MonoBehaviour{

	[SerializeField]
	private UILabel label;
	[SerializeField]
	private UISprite sprite;
	[SerializeField]
	private UISprite background;

	private Quest quest;

	public void Init(StringIDs stringID, string spriteName,UIGrid grid, Quest q=null)
	{
		Init (Strings.Get(stringID),spriteName,grid,q);
	}

	public void Init(string text, string spriteName, UIGrid grid,Quest q=null)
	{
		label.text = text;
		sprite.spriteName = spriteName;

		quest = q;

		// A box collider is added if missing and resizes with the widget, so the click area
		// follows the row; GetComponent needs a UIWidget on this object.
		NGUITools.AddMissingComponent<BoxCollider>(gameObject);
		UIWidget widget = GetComponent<UIWidget>();
		widget.autoResizeBoxCollider = true;

		UIButton button = NGUITools.AddMissingComponent<UIButton>(gameObject);

		// Init replaces the click delegate, so a repeated Init still runs the handler once.
		button.onClick.Clear();
		button.onClick.Add(new EventDelegate(this, "TrackerItemClicked"));
		button.defaultColor = Color.white;

		background.MakePixelPerfect();
		background.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
		// The background spans the grid from its left edge (0) to its right edge (1), and its
		// height follows that width.
		background.leftAnchor.target = grid.transform;
		background.leftAnchor.relative = 0f;
		background.rightAnchor.target = grid.transform;
		background.rightAnchor.relative = 1f;
		background.ResetAnchors();
		background.UpdateAnchors();

		sprite.MakePixelPerfect();
		sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
		// The icon spans the full height of the background, and its width follows that height.
		sprite.bottomAnchor.target = background.transform;
		sprite.bottomAnchor.relative = 0f;
		sprite.topAnchor.target = background.transform;
		sprite.topAnchor.relative = 1f;
		sprite.ResetAnchors();
		sprite.UpdateAnchors();
	}

	public Vector2 GetSize()
	{
		return new Vector2(background.width,background.height);
	}

	public void TrackerItemClicked()
	{
		// Nothing happens unless ShowMenuBool allows the menu; with a null quest, only the tab is
		// selected.
		if(GameUI.current.ShowMenuBool())
		{
			MenuUI.current.SelectTab((int)MenuUI.MenuTabStyle.Journal);
			if(quest != null)
			{
				MenuUI.JournalMenu.SelectedQuest(quest);
			}
		}
	}
}
