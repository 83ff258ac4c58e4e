// Stand-in for NGUI (the UI plug-in): widgets (size, pivot, colour, anchors), labels, sprites, fonts,
// buttons, progress bars, popup lists, inputs and scroll views. Nothing is drawn; the state is kept.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float absolute;
		public void Set(Transform t, float offset) { target = t; absolute = offset; }
		// Anchors this side at localPos from the parent's position.
		public void SetHorizontal(Transform parent, float localPos) => Set(parent, localPos);
	}

	public AnchorPoint leftAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public int width = 100, height = 100;
	public Pivot pivot = Pivot.Center;
	public Color color = Color.white;

	// Where the pivot sits in the widget: (0,0) bottom-left .. (1,1) top-right.
	public Vector2 pivotOffset
	{
		get
		{
			int p = (int)pivot;
			return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
		}
	}

	public void SetAnchor(Transform t)
	{
		leftAnchor.Set(t, 0); bottomAnchor.Set(t, 0);
	}

	// The left and bottom anchors place the widget's edges at their target's position plus the offset.
	void Update()
	{
		if (!leftAnchor.target && !bottomAnchor.target) return;
		Transform p = transform.parent;
		Vector3 pos = transform.localPosition;
		if (leftAnchor.target)
			pos.x = Local(p, leftAnchor.target).x + leftAnchor.absolute + pivotOffset.x * width;
		if (bottomAnchor.target)
			pos.y = Local(p, bottomAnchor.target).y + bottomAnchor.absolute + pivotOffset.y * height;
		transform.localPosition = pos;
	}
	static Vector3 Local(Transform parent, Transform target) => parent ? parent.InverseTransformPoint(target.position) : target.position;

	// Snaps the position to whole pixels.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ResizeFreely }

	string mText = "";
	public string text { get => mText; set => mText = value ?? ""; }
	public UIFont bitmapFont;
	public Overflow overflowMethod = Overflow.ShrinkContent;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIFont : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour
{
	float mValue;
	public float value { get => mValue; set => mValue = Mathf.Clamp01(value); }
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value;
	public UIFont bitmapFont;
}

// Typing sets value, and the label shows it.
public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mValue = "";
	public string value
	{
		get => mValue;
		set { mValue = value ?? ""; if (label) label.text = mValue; }
	}
}

public class UIScrollView : MonoBehaviour { }

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
