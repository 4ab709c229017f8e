/*
 * Shows a localized message panel that fades in over 0.5 s, starts taking input 0.5 s after the
 * fade ends, and on any key or TapTap fades out over 0.5 s and deactivates. Each fade stores its
 * tween in ta, and the finished callbacks remove themselves, so the next Begin call on the same
 * tween does not fire an old handler.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{
	private UIPanel panel;
	private UILabel label;
	private bool acceptInput;
	private TweenAlpha ta;
	private EventDelegate fadeInDelegate;
	private EventDelegate fadeOutDelegate;
	private int originalFontSize;

	void Awake()
	{
		panel = GetComponent<UIPanel>();
		// Starting fully transparent makes the first fade begin from invisible.
		panel.alpha = 0;

		label = GetComponentInChildren<UILabel>();
		// The base size is kept so each Phone-style Setup scales from it, not from an already
		// scaled size (20 becomes 30 every time, never 45).
		originalFontSize = label.fontSize;
		DisableInput();

		// The delegates are created once so RemoveOnFinished can match the same instances that
		// AddOnFinished registered.
		fadeInDelegate = new EventDelegate(this, "FadedIn");
		fadeOutDelegate = new EventDelegate(this, "FadedOut");
	}

	public void Setup(StringIDs text)
	{
		NGUITools.SetActive(gameObject, true);
		panel.alpha = 0;

		if (Settings.menuStyle == MenuUI.MenuStyle.Phone)
		{
			label.fontSize = Mathf.RoundToInt(originalFontSize * 1.5f);
		}
		label.text = Strings.Get(text);
		FadeIn();
	}

	public void FadeIn()
	{
		DisableInput();
		ta = TweenAlpha.Begin(gameObject, 0.5f, 1);
		// A fade-out cut short by Setup must not hide the panel when this fade ends.
		ta.RemoveOnFinished(fadeOutDelegate);
		ta.AddOnFinished(fadeInDelegate);
	}

	private void FadedIn()
	{
		ta.RemoveOnFinished(fadeInDelegate);
		// Input stays off for another 0.5 s after the fade ends, so a key still held from before
		// cannot close the panel at once.
		Invoke("EnableInput", 0.5f);
	}

	public void FadeOut()
	{
		DisableInput();
		ta = TweenAlpha.Begin(gameObject, 0.5f, 0);
		ta.AddOnFinished(fadeOutDelegate);
	}

	private void FadedOut()
	{
		ta.RemoveOnFinished(fadeOutDelegate);
		NGUITools.SetActive(gameObject, false);
	}

	private void EnableInput()
	{
		acceptInput = true;
	}

	private void DisableInput()
	{
		acceptInput = false;
	}

	public void TapTap()
	{
		if (!acceptInput)
			return;
		FadeOut();
	}

	void Update()
	{
		// Input.anyKey is true while any key or mouse button is held, not only on the frame it is
		// pressed.
		if (acceptInput && Input.anyKey)
		{
			TapTap();
		}
	}
}
