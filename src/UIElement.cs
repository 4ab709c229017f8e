/*
 * Base for 2D mouse-driven UI elements that have a vertical slide animation. A caller passes a
 * world-space point to ProcessInput. The element then tracks enter and leave through its 2D
 * collider and sends button down and up to overridable hooks, returning their result. Awake only
 * calls OnAwake, so subclasses override that.
 */
using UnityEngine;
using System.Collections;

public class UIElement : MonoBehaviour
{
	protected enum AnimationType
	{
		TransformY
	}

	public AnimationCurve bringInCurve;
	public SpriteRenderer backgroundSprite;

	protected bool mouseInsideRect;

	public string tag;
	
	public bool acceptInput = true;

	public virtual bool receiveFullscreenInput { get { return false; } }

	void Awake()
	{
		OnAwake();
	}

	protected virtual void OnAwake()
	{
	}

	public void BringIn()
	{
		// Slides y from -6.2 to -3.8 over 0.5 s. TakeOut runs the same curve backwards and ends at
		// -6.2.
		StartCoroutine(Animate(AnimationType.TransformY, -6.2f, -3.8f, 0.5f, bringInCurve, false));
	}

	public void TakeOut()
	{
		StartCoroutine(Animate(AnimationType.TransformY, -6.2f, -3.8f, 0.5f, bringInCurve, true));
	}

	/// <summary>
	/// t grows by deltaTime/duration each frame; with duration 0.5, speed is 2, so at 60 fps t
	/// rises by about 0.033 and the move takes about 30 frames. The x and z values are read once at
	/// the start.
	/// </summary>
	protected IEnumerator Animate(AnimationType type, float min, float max, float duration, AnimationCurve curve, bool invertCurve)
	{
		float speed = 1 / duration;
		float diff = max - min;

		Vector3 position = transform.position;
		
		float t = 0;
		while (t < 1)
		{
			switch (type)
			{
				case AnimationType.TransformY:
					position.y = min + (diff * curve.Evaluate(invertCurve ? 1f - t : t));
					break;
			}

			transform.position = position;

			yield return null;
			
			t += Time.deltaTime * speed;
		}

		// The loop can end with the last frame drawn short of t = 1, so the end position is set
		// exactly here.
		position.y = invertCurve ? min : max;
		transform.position = position;
	}

	public bool ProcessInput(Vector2 mousePosition)
	{
		// An element that is inactive or not accepting input returns false without calling any
		// hook or changing its inside state.
		if (!acceptInput || !gameObject.activeInHierarchy)
			return false;

		if (collider2D != null)
		{
			if (collider2D.OverlapPoint(mousePosition))
			{
				mouseInsideRect = true;
				// OnMouseInside runs on every call while the point overlaps the collider, but
				// OnMouseLeft runs once on leaving.
				OnMouseInside(Input.GetMouseButton(0));
			}
			else if (mouseInsideRect)
			{
				mouseInsideRect = false;
				OnMouseLeft();
			}
		}

		// The press and release hooks run even when the point is outside the collider or there is
		// no collider.
		if (Input.GetMouseButtonDown(0))
		{
			return OnMouseDown();
		}
		else if (Input.GetMouseButtonUp(0))
		{
			return OnMouseUp();
		}

		return false;
	}

	protected virtual void OnMouseInside(bool isButtonDown)
	{
	}

	protected virtual void OnMouseLeft()
	{
	}

	protected virtual bool OnMouseDown()
	{
		return false;
	}

	protected virtual bool OnMouseUp()
	{
		return false;
	}
}
