// Stand-in for the NGUI widgets: the members the game calls, in their plainest working form.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class EventDelegate {
	public delegate void Callback ();
	readonly Callback callback;
	EventDelegate (Callback call) { callback = call; }
	public static void Add (List<EventDelegate> list, Callback call) { list.Add(new EventDelegate(call)); }
	public static void Execute (List<EventDelegate> list) { foreach (EventDelegate d in list.ToArray()) d.callback(); }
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
	public void MarkAsChanged () { }
}

public class UI2DSprite : UIBasicSprite {
	public Sprite sprite2D;
}

// Keeps the scroll position that SetDragAmount gives it.
public class UIScrollView : MonoBehaviour {
	public float dragX, dragY;
	public void SetDragAmount (float x, float y, bool updateScrollbars) { dragX = x; dragY = y; }
	public void Press (bool pressed) { }
	public void ResetPosition () { }
}
