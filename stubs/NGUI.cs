// Stand-in for the NGUI widgets: the members the game calls.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class EventDelegate {
	public delegate void Callback ();
	Callback callback;
	public static void Add (List<EventDelegate> list, Callback call) { list.Add(new EventDelegate { callback = call }); }
	public static void Execute (List<EventDelegate> list) { foreach (EventDelegate d in list) d.callback(); }
}

public class UISlider : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float current;

	public float value {
		get { return current; }
		set {
			if (current == value) return;
			current = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIBasicSprite : MonoBehaviour {
	public enum AdvancedType { Invisible, Sliced }
	public AdvancedType centerType = AdvancedType.Sliced;
	/// <summary>
	/// Does nothing here; in NGUI it marks the widget for a redraw.
	/// </summary>
	public void MarkAsChanged () { }
}

public class UI2DSprite : UIBasicSprite { public Sprite sprite2D; }

// Keeps the scroll position that SetDragAmount gives it.
public class UIScrollView : MonoBehaviour {
	public float dragX;
	public void SetDragAmount (float x, float y, bool updateScrollbars) { dragX = x; }
	public void Press (bool pressed) { }
	public void ResetPosition () { }
}
