// Stand-in only (no NGUI counterpart): delivers the player's touches to NGUI objects, as the kit's camera would, for the host's typed commands and tests.
using UnityEngine;

public static class NGUIHost {
	/// <summary>A click on the object: the UIButton's onClick list (with UIButton.current set, when the button isEnabled) and UIEventListener.onClick.</summary>
	public static void Click(GameObject go) {
		if (!Touchable(go, true))
			return;
		UICamera.currentTouchID = 0;
		try {
			UIButton button = go.GetComponent<UIButton>();
			if (button != null && button.isEnabled && UIButton.current == null) {
				UIButton.current = button;
				try {
					EventDelegate.Execute(button.onClick);
				} finally {
					UIButton.current = null;
				}
			}
			UIEventListener listener = go.GetComponent<UIEventListener>();
			if (listener != null && listener.onClick != null)
				listener.onClick(go);
		} finally {
			UICamera.currentTouchID = -1;
		}
	}

	/// <summary>A finger down (true) or up (false) on the object: UIEventListener.onPress.</summary>
	public static void Press(GameObject go, bool pressed) {
		if (!Touchable(go, pressed))
			return;
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null || listener.onPress == null)
			return;
		UICamera.currentTouchID = 0;
		try {
			listener.onPress(go, pressed);
		} finally {
			UICamera.currentTouchID = -1;
		}
	}

	// Only active objects take touches; a touch starts only where the collider (if any) is enabled.
	static bool Touchable(GameObject go, bool starting) {
		if (go == null || !go.activeInHierarchy)
			return false;
		Collider c = go.collider;
		return !starting || c == null || c.enabled;
	}
}
