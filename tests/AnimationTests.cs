/*
 * Each test loads a fresh scene through Host.Load, drives it with Program.Run and checks tween
 * results through the strings Program.Alpha and Program.Group return, or checks UIElement's input
 * routing through a probe subclass. Mouse state set with Input.SetMouseButton stays held across
 * calls until it is changed, and Host.Load releases it at the start of the next test.
 */
using UnityEngine;
using Xunit;

public class AnimationTests
{
	/// <summary>
	/// Records what UIElement routes to its handlers, and consumes presses and releases.
	/// </summary>
	class ProbeElement : UIElement
	{
		/// <summary>
		/// Each routed callback appends its name with a leading space, so a whole sequence can be
		/// checked as one string.
		/// </summary>
		public string seen = "";

		protected override void OnMouseInside(bool isButtonDown) { seen += isButtonDown ? " inside-held" : " inside"; }
		protected override void OnMouseLeft() { seen += " left"; }
		protected override bool OnMouseDown() { seen += " down"; return true; }
		protected override bool OnMouseUp() { seen += " up"; return true; }
	}

	[Fact]
	public void BatchPlayPlaysItsOwnTweensAndResetRewindsThemAndItsGroups()
	{
		TweenBatchController batch = Host.Load().batch;
		batch.Play();
		// A null list plays no designated tween: the first designated tween still reads 0 after
		// the run.
		batch.PlayDesignated(null);
		Program.Run(0.5f);
		Assert.Equal("1", Program.Alpha(batch.gameObject));
		Assert.Equal("0", Program.Alpha(batch.designatedTweens[0].gameObject));
		batch.Reset();
		// The batch reads 0 again after this run, so Reset rewinds to the start instead of
		// replaying, and group zero's sprites are rewound too.
		Program.Run(0.5f);
		Assert.Equal("0", Program.Alpha(batch.gameObject));
		Assert.Equal("Portrait 0, Portrait Ghost 0, Glow 0", Program.Group(batch.groupSprites[0]));
	}

	[Fact]
	public void PlayDesignatedPlaysItsTweensAndGroupZeroOfGroupsWithASprite()
	{
		TweenBatchController batch = Host.Load().batch;
		batch.PlayDesignated(batch.designatedTweens);
		Program.Run(0.5f);
		Assert.Equal("1", Program.Alpha(batch.designatedTweens[0].gameObject));
		// Group zero's Portrait and Ghost reach 1 while its Glow stays 0, and the second group
		// stays at 0.
		Assert.Equal("Portrait 1, Portrait Ghost 1, Glow 0", Program.Group(batch.groupSprites[0]));
		Assert.Equal("Portrait 0, Portrait Ghost 0, Glow 0", Program.Group(batch.groupSprites[1]));
	}

	[Fact]
	public void ReverseCharacterTweensHidesGhostsAndReversesGroupZeroOnly()
	{
		TweenBatchController batch = Host.Load().batch;
		// Every tween under group zero, Glow included, is first played to its end, so there is
		// something to reverse.
		foreach (UITweener t in batch.groupSprites[0].GetComponentsInChildren<UITweener>())
			t.PlayForward();
		Program.Run(0.5f);
		batch.ReverseCharacterTweens();
		Program.Run(0.5f);
		// Only the Portrait is rewound to 0; the Ghost is hidden rather than faded, and Glow keeps
		// the 1 it reached.
		Assert.Equal("Portrait 0, Portrait Ghost hidden, Glow 1", Program.Group(batch.groupSprites[0]));
	}

	[Fact]
	public void ExitPlaysExitTweensAndHidesTheCharacters()
	{
		TweenBatchController batch = Host.Load().batch;
		// The second argument hides the characters: all three sprites of group zero end hidden
		// while the exit tween reaches 1.
		batch.PlayDesignated(batch.exitTweens, true);
		Program.Run(0.5f);
		Assert.Equal("1", Program.Alpha(batch.exitTweens[0].gameObject));
		Assert.Equal("Portrait hidden, Portrait Ghost hidden, Glow hidden", Program.Group(batch.groupSprites[0]));
	}

	[Fact]
	public void PlayTestPlaysTheTestTween()
	{
		TweenBatchController batch = Host.Load().batch;
		batch.PlayTest();
		Program.Run(0.5f);
		Assert.Equal("1", Program.Alpha(batch.test.gameObject));
	}

	[Fact]
	public void TweenOnEnableReplaysFromTheStartOnEachEnable()
	{
		GameObject fade = Host.Load().fadeIn.gameObject;
		Program.Run(0.5f);
		Assert.Equal("1", Program.Alpha(fade));
		fade.SetActive(false);
		fade.SetActive(true);
		Program.Run(0.25f);
		// Re-enabling restarts from 0: a quarter second in, it reads 0.5, half of the half second
		// that was enough to reach 1 above.
		Assert.Equal("0.5", Program.Alpha(fade));
	}

	[Fact]
	public void BringInSlidesUpByTheCurveAndTakeOutSlidesBack()
	{
		UIElement element = Host.Load().element;
		element.BringIn();
		Program.Run(0.25f);
		// These are world y positions: -5 to four decimal places after a quarter second, up 1.2 to
		// -3.8 after 0.75 s in all, then 2.4 below that at -6.2 once TakeOut has run for 0.75 s.
		Assert.Equal(-5f, element.transform.position.y, 4);
		Program.Run(0.5f);
		Assert.Equal(-3.8f, element.transform.position.y);
		element.TakeOut();
		Program.Run(0.75f);
		Assert.Equal(-6.2f, element.transform.position.y);
	}

	[Fact]
	public void ProcessInputRoutesHoverAndReportsPressAndReleaseAnywhere()
	{
		Host.Load();
		ProbeElement probe = DemoScene.Add<ProbeElement>("Probe", null);
		// A 2 by 1 box: OverlapPoint accepts points within 1 in x and within 0.5 in y of the
		// probe, so (0.5, 0) is inside and (3, 0) is outside.
		probe.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 1);
		Assert.False(probe.ProcessInput(new Vector2(0.5f, 0)));
		Input.SetMouseButton(0, true);
		// The press records both inside-held and down, and ProcessInput returns true because
		// OnMouseDown consumed it.
		Assert.True(probe.ProcessInput(new Vector2(0.5f, 0)));
		// One frame clears the Down flag while the button stays held, so the next call sees no new
		// press.
		Program.Run(Program.FrameTime);
		Assert.False(probe.ProcessInput(new Vector2(3, 0)));
		Input.SetMouseButton(0, false);
		// The release is reported and consumed even though the pointer is outside the box.
		Assert.True(probe.ProcessInput(new Vector2(3, 0)));
		Assert.Equal(" inside inside-held down left up", probe.seen);
	}

	[Fact]
	public void ProcessInputWithoutColliderPassesClicksOnly()
	{
		Host.Load();
		ProbeElement probe = DemoScene.Add<ProbeElement>("Probe", null);
		Input.SetMouseButton(0, true);
		// Without a collider there is no hover, but the press still reaches OnMouseDown.
		Assert.True(probe.ProcessInput(new Vector2(0, 0)));
		Assert.Equal(" down", probe.seen);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void ProcessInputIgnoresInactiveOrRefusingElements(bool active, bool acceptInput)
	{
		Host.Load();
		ProbeElement probe = DemoScene.Add<ProbeElement>("Probe", null);
		probe.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 1);
		probe.acceptInput = acceptInput;
		probe.gameObject.SetActive(active);
		Input.SetMouseButton(0, true);
		// With the button held, an active probe that accepts input would record a press here;
		// inactive or refusing, it records nothing and returns false.
		Assert.False(probe.ProcessInput(new Vector2(0, 0)));
		Assert.Equal("", probe.seen);
	}
}
