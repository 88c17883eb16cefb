// Stand-in for the NGUI UI kit's tweens (not the real kit): a tween moves its factor 0..1 over duration (real time unless ignoreTimeScale is off), applies it, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	/// <summary>The tween whose onFinished list is running.</summary>
	public static UITweener current;

	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mDirection = 1f;

	public void PlayReverse() { Play(false); }

	public void Play(bool forward) {
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	protected virtual void Update() {
		float dt = ignoreTimeScale ? NGUITools.realDeltaTime : Time.deltaTime;
		mFactor += (duration > 0f ? dt / duration : 1f) * mDirection;
		bool done = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
		mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor);
		if (!done)
			return;
		enabled = false;
		UITweener before = current;
		current = this;
		try {
			EventDelegate.Execute(onFinished);
		} finally {
			current = before;
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }
}
