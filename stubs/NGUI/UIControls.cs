// Stand-in for the NGUI UI kit's controls (not the real kit): grid layout, popup list, slider/progress bar with change lists, scroll view and its spring.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in rows of maxPerLine (0: one row), cellWidth by cellHeight apart.</summary>
public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;

	bool mReposition;

	/// <summary>Lays the children out again in the next Update.</summary>
	public bool repositionNow { set { mReposition = value; } }

	public List<Transform> GetChildList() {
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
			list.Add(transform.GetChild(i));
		return list;
	}

	public Transform GetChild(int index) {
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	protected virtual void Start() { Reposition(); }

	protected virtual void Update() {
		if (mReposition)
			Reposition();
	}

	void Reposition() {
		mReposition = false;
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; i++) {
			int x = maxPerLine > 0 ? i % maxPerLine : i;
			int y = maxPerLine > 0 ? i / maxPerLine : 0;
			list[i].localPosition = new Vector3(x * cellWidth, -y * cellHeight, list[i].localPosition.z);
		}
	}
}

public class UIPopupList : MonoBehaviour {
	/// <summary>The popup whose onChange list is running.</summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mSelected;

	/// <summary>The selected item; a change runs onChange.</summary>
	public string value {
		get { return mSelected; }
		set {
			if (mSelected == value)
				return;
			mSelected = value;
			UIPopupList before = current;
			current = this;
			try {
				EventDelegate.Execute(onChange);
			} finally {
				current = before;
			}
		}
	}
}

/// <summary>A 0..1 value; onChange runs once at Start and on each change made outside an onChange call.</summary>
public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float mValue = 1f;

	public float value {
		get { return mValue; }
		set {
			float v = Mathf.Clamp01(value);
			if (mValue == v)
				return;
			mValue = v;
			Changed();
		}
	}

	protected virtual void Start() { Changed(); }

	void Changed() {
		if (current != null)
			return;
		current = this;
		try {
			EventDelegate.Execute(onChange);
		} finally {
			current = null;
		}
	}
}

public class UISlider : UIProgressBar {
}

public class UIScrollView : MonoBehaviour {
}

/// <summary>Springs its object's local position to a target (in real time), shifting a UIPanel's clip offset along.</summary>
public class SpringPanel : MonoBehaviour {
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength) {
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	protected virtual void Update() {
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * NGUITools.realDeltaTime));
		if (Vector3.Distance(after, target) < 0.01f) {
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));
	}
}
