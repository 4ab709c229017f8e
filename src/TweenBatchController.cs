/*
 * Starts and rewinds NGUI tweens on this object and on the character sprites in groupSprites;
 * children whose names contain "Ghost" are handled specially. Play runs the tweens on this object
 * only, and Reset rewinds them along with every tween under each group sprite. PlayDesignated
 * activates and plays a given set, then hands over to PlayGroupAnim. That method collects the
 * group tweens and plays forward all except group 1. The exit flag hides the sprites' children and
 * leaves Ghost tweens out.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweenBatchController : MonoBehaviour
{
	// these enums have to be in the same order as the groupSprites list (or tween groups) itself
	public enum DesignatedTween
	{
		Position,
		Alpha
	};
	public enum GroupSprite
	{
		Main,
		First,
		Second,
		Third
	};

	public UITweener[] designatedTweens;
	public UITweener test;
	public UITweener[] exitTweens;
	public UI2DSprite[] groupSprites;
	
	public void Play()
	{
		// GetComponents looks only at this GameObject, not its children.
		UITweener[] tweens = GetComponents<UITweener>();
		foreach(UITweener t in tweens)
		{
			t.PlayForward();
		}
	}

	public void Reset()
	{
		foreach(UITweener t in GetComponents<UITweener>())
		{
			t.enabled = false;
			t.ResetToBeginning();
		}

		if (groupSprites != null)
		{
			foreach(UI2DSprite sprite in groupSprites)
			{
				NGUITools.SetActive( sprite.gameObject , true);
				UITweener[] tweens = sprite.GetComponentsInChildren<UITweener>();
				foreach(UITweener t in tweens)
				{
					// Calling PlayForward first sets the forward direction; disabling then stops
					// it, so ResetToBeginning leaves the tween at its start, idle and facing
					// forward.
					t.PlayForward();
					t.enabled = false;
					t.ResetToBeginning();
				}
			}
		}
	}
	
	public void PlayDesignated(UITweener[] tweens, bool exit = false)
	{
		// A null array only logs an error; the group animation below still runs.
		if (tweens != null)
		{
			foreach(UITweener t in tweens)
			{
				NGUITools.SetActive( t.gameObject , true );
				t.PlayForward();
			}
		}
		else
		{
			Debug.LogError("DesignatedTweens = null!");
		}
		CheckForGroupAnim(exit);
	}

	public void ReverseCharacterTweens()
	{
		foreach(UI2DSprite sprite in groupSprites)
		{
			NGUITools.SetActive( sprite.gameObject , true);
			foreach(Transform t in sprite.transform)
			{
				// Any child whose name contains "Ghost" is hidden and every other child is shown.
				bool isGhost = t.name.Contains("Ghost");
				NGUITools.SetActive( t.gameObject , !isGhost );
			}
			UITweener[] tweens = sprite.GetComponentsInChildren<UITweener>();
			foreach(UITweener t in tweens)
			{
				if (t.gameObject.name.Contains("Ghost"))
					continue;
				// Only non-Ghost tweens in group 0 are reversed; other groups keep their state.
				if (t.tweenGroup == 0)
					t.PlayReverse();
			}
		}
	}

	public void PlayTest()
	{
		test.PlayForward();
	}

	public void CheckForGroupAnim(bool exit = false)
	{
		PlayGroupAnim(exit);
	}

	private void PlayGroupAnim(bool exit = false)
	{
		//go through groupsprites, find tweens found under them, put them in a list, then play them in order.
		List<UITweener> tweenList = new List<UITweener>();

		foreach(UI2DSprite sprite in groupSprites)
		{
			// Sprites without an assigned sprite2D are skipped whole, neither activated nor
			// animated.
			if (sprite.sprite2D == null)
				continue;
			NGUITools.SetActive( sprite.gameObject , true);
			foreach (Transform t in sprite.transform)
			{
				// On exit every child is hidden; on entry every child is shown.
				NGUITools.SetActive( t.gameObject , !exit );
			}
			UITweener[] tweens = sprite.GetComponentsInChildren<UITweener>();
			foreach(UITweener t in tweens)
			{
				// This is the same as !exit || not Ghost: on entry every found tween is queued,
				// and on exit the Ghost ones are left out.
				if (!exit || (exit && !t.transform.gameObject.name.Contains("Ghost")))
					tweenList.Add(t);
			}
		}
		//play them in order
		foreach(UITweener t in tweenList)
		{
			// Tweens in group 1 are never started here; all other groups play forward in the order
			// they were collected.
			if (t.tweenGroup !=1)
				t.PlayForward();
		}
	}
}
