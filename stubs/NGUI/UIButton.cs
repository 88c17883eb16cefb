// Stand-in for the NGUI UI kit's buttons and event lists (not the real kit): button state and tint, onClick lists, UIEventListener delegates; touches come from NGUIHost.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback();

	readonly Callback mCallback;

	EventDelegate(Callback callback) { mCallback = callback; }

	/// <summary>Adds the callback unless the list already holds it; returns its entry.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		if (list == null)
			return null;
		foreach (EventDelegate d in list)
			if (d.mCallback == callback)
				return d;
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	/// <summary>Calls every entry in order, skipping those whose target object was destroyed.</summary>
	public static void Execute(List<EventDelegate> list) {
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray()) {
			Callback cb = d.mCallback;
			Object target = cb == null ? null : cb.Target as Object;
			if (cb != null && (target != null || !(cb.Target is Object)))
				cb();
		}
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;
	public VoidDelegate onDragOut;

	public static UIEventListener Get(GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UICamera : MonoBehaviour {
	/// <summary>The finger of the touch being handled (0 while NGUIHost delivers one), -1 otherwise.</summary>
	public static int currentTouchID = -1;
}

/// <summary>Tints its target widget (itself unless set) by state: the default colour when Normal.</summary>
public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }

	static readonly Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	static readonly Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
	static readonly Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	public GameObject tweenTarget;

	protected UIWidget mWidget;
	State mState = State.Normal;
	Color mStartingColor, mDefaultColor;
	bool mInitDone;

	protected virtual void Awake() { Init(); }

	protected void Init() {
		if (mInitDone)
			return;
		mInitDone = true;
		OnInit();
	}

	protected virtual void OnInit() {
		if (tweenTarget == null)
			tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		mStartingColor = mDefaultColor = mWidget != null ? mWidget.color : Color.white;
	}

	public State state { get { return mState; } set { SetState(value, false); } }

	public Color defaultColor {
		get { Init(); return mDefaultColor; }
		set {
			Init();
			mDefaultColor = value;
			if (mState == State.Normal)
				Tint();
		}
	}

	/// <summary>Back to the colour the target had when the button started.</summary>
	public void ResetDefaultColor() { Init(); defaultColor = mStartingColor; }

	public virtual void SetState(State state, bool immediate) {
		Init();
		mState = state;
		Tint();
	}

	void Tint() {
		if (mWidget != null)
			mWidget.color = mState == State.Normal ? mDefaultColor : mState == State.Hover ? hover : mState == State.Pressed ? pressed : disabledColor;
	}
}

public class UIButton : UIButtonColor {
	/// <summary>The button whose onClick list is running.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	UISprite mSprite;
	string mNormalSprite;

	protected override void OnInit() {
		base.OnInit();
		mSprite = mWidget as UISprite;
		if (mSprite != null)
			mNormalSprite = mSprite.spriteName;
	}

	/// <summary>Clickable: the component is enabled and its collider, if any, too.</summary>
	public bool isEnabled {
		get {
			if (!enabled)
				return false;
			Collider c = collider;
			return c == null || c.enabled;
		}
	}

	/// <summary>The sprite shown in the Normal state.</summary>
	public string normalSprite {
		get { Init(); return mNormalSprite; }
		set {
			Init();
			mNormalSprite = value;
			if (mSprite != null && state == State.Normal)
				mSprite.spriteName = value;
		}
	}

	public override void SetState(State state, bool immediate) {
		base.SetState(state, immediate);
		if (mSprite != null && state == State.Normal && mNormalSprite != null)
			mSprite.spriteName = mNormalSprite;
	}
}
