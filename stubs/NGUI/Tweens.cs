// Stand-in for NGUI's tweens (UITweener and TweenAlpha/Color/Position/Rotation/Scale), SpringPosition and UIPlayTween: values run from 'from' to 'to' over the duration on the frame loop.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mDuration;
	float mAmountPerDelta = 1000f;
	float mFactor;

	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	protected virtual void Start() { Update(); }

	protected virtual void Update()
	{
		float delta = ignoreTimeScale ? RealDelta() : Time.deltaTime;
		float time = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onFinished); }
				finally { current = null; }
			}
		}
		else Sample(mFactor, false);
	}

	// Frame time that ignores Time.timeScale: the real time elapsed since the previous frame.
	static int sFrame = -1;
	static float sLast, sDelta;
	static float RealDelta()
	{
		if (Time.frameCount != sFrame)
		{
			float now = Time.realtimeSinceStartup;
			if (sFrame == Time.frameCount - 1) sDelta = Mathf.Max(0f, now - sLast);
			else sDelta = Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : 0f;
			sFrame = Time.frameCount;
			sLast = now;
		}
		return sDelta;
	}

	/// <summary>
	/// Sampling here is linear in the factor, with no easing method or animation curve. NGUI's
	/// UITweener passes the factor through its method and animationCurve before OnUpdate, so eased
	/// tweens move differently in NGUI.
	/// </summary>
	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Plays towards 'to' (forward) or back towards 'from', from the current factor.</summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	public virtual void SetStartToCurrentValue() { }

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;
	float mAlpha = 1f;

	// The alpha of the UIWidget or UIPanel on this object (or else under it).
	public float value
	{
		get
		{
			if (mRect == null) mRect = FindRect();
			return mRect != null ? mRect.alpha : mAlpha;
		}
		set
		{
			if (mRect == null) mRect = FindRect();
			if (mRect != null) mRect.alpha = value; else mAlpha = value;
		}
	}

	UIRect FindRect()
	{
		UIRect[] rs = NGUITools.GetOn<UIRect>(gameObject);
		if (rs.Length > 0) return rs[0];
		rs = GetComponentsInChildren<UIRect>(true);
		return rs.Length > 0 ? rs[0] : null;
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
	public override void SetStartToCurrentValue() { from = value; }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;
	Color mColor = Color.white;

	public Color value
	{
		get
		{
			if (mWidget == null) mWidget = FindWidget();
			return mWidget != null ? mWidget.color : mColor;
		}
		set
		{
			if (mWidget == null) mWidget = FindWidget();
			if (mWidget != null) mWidget.color = value; else mColor = value;
		}
	}

	UIWidget FindWidget()
	{
		UIWidget[] ws = GetComponentsInChildren<UIWidget>(true);
		return ws.Length > 0 ? ws[0] : null;
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
	public override void SetStartToCurrentValue() { from = value; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.Lerp(from, to, factor); }
	public override void SetStartToCurrentValue() { from = value; }
}

/// <summary>
/// SetStartToCurrentValue is not overridden here, so it keeps the empty base and leaves 'from'
/// unchanged. In NGUI's TweenRotation, it sets 'from' to the current Euler angles.
/// </summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	/// <summary>Asks the UITable above to reposition while the scale changes.</summary>
	public bool updateTable;

	UITable mTable;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Vector3.Lerp(from, to, factor);
		if (!updateTable) return;
		if (mTable == null)
		{
			for (Transform t = transform; t != null && mTable == null; t = t.parent)
			{
				UITable[] ts = NGUITools.GetOn<UITable>(t.gameObject);
				if (ts.Length > 0) mTable = ts[0];
			}
			if (mTable == null) { updateTable = false; return; }
		}
		mTable.repositionNow = true;
	}

	public override void SetStartToCurrentValue() { from = value; }
}

/// <summary>Moves the object's local position towards the target with a spring, then runs onFinished.</summary>
public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = null;
		SpringPosition[] found = NGUITools.GetOn<SpringPosition>(go);
		sp = found.Length > 0 ? found[0] : go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		if (!sp.enabled) sp.enabled = true;
		return sp;
	}

	void Update()
	{
		float delta = Time.deltaTime;
		Transform t = transform;
		Vector3 pos = t.localPosition;
		pos = Vector3.Lerp(pos, target, 1f - (float)System.Math.Exp(-strength * delta));
		if ((pos - target).sqrMagnitude < 0.01f)
		{
			t.localPosition = target;
			enabled = false;
			if (onFinished != null) onFinished();
		}
		else t.localPosition = pos;
	}
}

/// <summary>Plays the tweens of its target (its own object by default) that belong to its tween group.</summary>
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren;

	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeInHierarchy) return;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : NGUITools.GetOn<UITweener>(go);
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			tw.Play(forward);
		}
	}
}
