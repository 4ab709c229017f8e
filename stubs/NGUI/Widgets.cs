// A stand-in for the NGUI library: widgets, panels and buttons; layout is kept as values, not computed.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	public class AnchorPoint
	{
		public Transform target;
		public float relative;
	}

	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public AspectRatioSource keepAspectRatio;
	public bool autoResizeBoxCollider;
	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void MakePixelPerfect()
	{
	}

	public void ResetAnchors()
	{
	}

	public void UpdateAnchors()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
	public Color effectColor = new Color(0, 0, 0);
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;
}

public class UIGrid : MonoBehaviour
{
}

public class UIDragObject : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public Color defaultColor = Color.white;

	/// <summary>
	/// Sent by NGUI's camera on a click; the host calls it where a player would click.
	/// </summary>
	public void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}
