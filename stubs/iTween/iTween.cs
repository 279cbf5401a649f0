// Stand-in for the iTween plug-in: moves, scales, rotates or shakes a transform over time on the frame loop, then sends its oncomplete message.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these four ease types exist in this stub, far fewer than iTween offers.
	/// </summary>
	public enum EaseType { linear, spring, easeInBack, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	string mType;
	Hashtable mArgs;
	float mTime, mDelay, mPercent;
	bool mLocal, mRunning, mReverse;
	/// <summary>
	/// With no easetype given the tween is linear here, while iTween's own default easing is
	/// easeOutExpo.
	/// </summary>
	EaseType mEase = EaseType.linear;
	LoopType mLoop = LoopType.none;
	Vector3 mFrom, mTo, mShakeBase;

	/// <summary>Arguments as name/value pairs; names are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable ht = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
		// An odd trailing argument is dropped without notice here. iTween's Hash logs an error and
		// returns null instead.
		for (int i = 0; i + 1 < args.Length; i += 2) ht[(string)args[i]] = args[i + 1];
		return ht;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }

	/// <summary>Stops every iTween running on the object.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween it in On(target)) it.Kill();
	}

	// The iTweens on the object itself.
	static List<iTween> On(GameObject go)
	{
		List<iTween> list = new List<iTween>();
		foreach (iTween it in go.GetComponentsInChildren<iTween>(true)) if (it.gameObject == go) list.Add(it);
		return list;
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		if (target == null) return;
		Hashtable ht = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) ht[e.Key] = e.Value;
		iTween it = target.AddComponent<iTween>();
		it.mType = type;
		it.mArgs = ht;
		// Only time and delay set the timing. A speed argument, which iTween turns into a time, is
		// ignored by this stub.
		it.mTime = ht.ContainsKey("time") ? System.Convert.ToSingle(ht["time"]) : 1f;
		it.mDelay = ht.ContainsKey("delay") ? System.Convert.ToSingle(ht["delay"]) : 0f;
		it.mLocal = ht.ContainsKey("islocal") && (bool)ht["islocal"];
		if (ht.ContainsKey("easetype")) it.mEase = (EaseType)ht["easetype"];
		if (ht.ContainsKey("looptype")) it.mLoop = (LoopType)ht["looptype"];
	}

	void Kill()
	{
		mArgs = null;
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		if (mArgs == null) return;
		if (!mRunning)
		{
			mDelay -= Time.deltaTime;
			if (mDelay > 0f) return;
			TweenStart();
		}
		mPercent += mTime > 0f ? Time.deltaTime / mTime : 1f;
		if (mPercent < 1f) { Apply(mReverse ? 1f - mPercent : mPercent); return; }

		if (mLoop == LoopType.loop) { Apply(1f); mPercent = 0f; Apply(0f); return; }
		if (mLoop == LoopType.pingPong) { Apply(mReverse ? 0f : 1f); mPercent = 0f; mReverse = !mReverse; return; }
		Apply(1f);
		if (mType == "shake") transform.position = mShakeBase;
		Complete();
	}

	// Takes the start value and the end value from the hash; other running tweens of the same kind stop.
	void TweenStart()
	{
		mRunning = true;
		foreach (iTween it in On(gameObject))
			if (it != this && it.mRunning && it.mType == mType) it.Kill();
		Transform t = transform;
		switch (mType)
		{
			case "move":
				mFrom = mLocal ? t.localPosition : t.position;
				mTo = Target("position", mFrom, tr => mLocal ? tr.localPosition : tr.position);
				break;
			case "scale":
				mFrom = t.localScale;
				mTo = Target("scale", mFrom, tr => tr.localScale);
				break;
			case "rotate":
				mFrom = mLocal ? t.localEulerAngles : t.eulerAngles;
				mTo = Target("rotation", mFrom, tr => mLocal ? tr.localEulerAngles : tr.eulerAngles);
				mTo = new Vector3(mFrom.x + Clerp(mFrom.x, mTo.x), mFrom.y + Clerp(mFrom.y, mTo.y), mFrom.z + Clerp(mFrom.z, mTo.z));
				break;
			case "shake":
				mShakeBase = t.position;
				mTo = Target("amount", Vector3.zero, tr => tr.position);
				break;
		}
	}

	// The shortest turn from angle a to angle b, in degrees.
	static float Clerp(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		else if (d < -180f) d += 360f;
		return d;
	}

	Vector3 Target(string key, Vector3 current, System.Func<Transform, Vector3> fromTransform)
	{
		Vector3 v = current;
		if (mArgs.ContainsKey(key))
		{
			object o = mArgs[key];
			if (o is Transform) v = fromTransform((Transform)o);
			else v = (Vector3)o;
		}
		if (mArgs.ContainsKey("x")) v.x = System.Convert.ToSingle(mArgs["x"]);
		if (mArgs.ContainsKey("y")) v.y = System.Convert.ToSingle(mArgs["y"]);
		if (mArgs.ContainsKey("z")) v.z = System.Convert.ToSingle(mArgs["z"]);
		return v;
	}

	void Apply(float p)
	{
		Transform t = transform;
		float e = Ease(mEase, p);
		Vector3 v = mFrom + (mTo - mFrom) * e;
		switch (mType)
		{
			case "move": if (mLocal) t.localPosition = v; else t.position = v; break;
			case "scale": t.localScale = v; break;
			case "rotate": if (mLocal) t.localEulerAngles = v; else t.eulerAngles = v; break;
			case "shake":
				float k = 1f - p;
				t.position = mShakeBase + new Vector3(Random.Range(-mTo.x, mTo.x) * k, Random.Range(-mTo.y, mTo.y) * k, Random.Range(-mTo.z, mTo.z) * k);
				break;
		}
	}

	static float Ease(EaseType type, float p)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.easeInBack: return p * p * ((s + 1f) * p - s);
			case EaseType.easeOutBack: p -= 1f; return p * p * ((s + 1f) * p + s) + 1f;
			case EaseType.spring:
				return (Mathf.Sin(p * Mathf.PI * (0.2f + 2.5f * p * p * p)) * Mathf.Pow(1f - p, 2.2f) + p) * (1f + (1.2f * (1f - p)));
			default: return p;
		}
	}

	// Sends oncomplete (with oncompleteparams) to oncompletetarget, or to this object, then goes away.
	void Complete()
	{
		Hashtable args = mArgs;
		Kill();
		if (!args.ContainsKey("oncomplete")) return;
		GameObject target = args.ContainsKey("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
		if (target == null) return;
		string msg = (string)args["oncomplete"];
		if (args.ContainsKey("oncompleteparams")) target.SendMessage(msg, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
	}
}
