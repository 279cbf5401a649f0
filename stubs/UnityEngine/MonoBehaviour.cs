// Stands in for the Unity engine's Behaviour and MonoBehaviour: life cycle, Invoke and coroutines.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (_go != null && _go._lc && !_destroyed) { if (value) Activate(); else EnabledOff(); }
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && _go != null && _go._lc; } }
		internal virtual void EnabledOff() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _onEnabled, _started;

		internal override void Activate()
		{
			if (!_awoken) { _awoken = true; Engine.CallMessage(this, "Awake", null); }
			if (_enabled && !_onEnabled && _go._lc && !_destroyed)
			{
				_onEnabled = true;
				Engine.CallMessage(this, "OnEnable", null);
			}
		}
		internal override void Deactivate()
		{
			EnabledOff();
			Engine.StopCoroutines(this, null);
		}
		internal override void EnabledOff()
		{
			if (!_onEnabled) return;
			_onEnabled = false;
			Engine.CallMessage(this, "OnDisable", null);
		}
		internal override void Destroyed(bool wasActive)
		{
			if (wasActive) EnabledOff();
			Engine.StopCoroutines(this, null);
			Engine.invokes.RemoveAll(i => i.owner == this);
			if (_awoken) Engine.CallMessage(this, "OnDestroy", null);
		}

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.InvokeEntry { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking() { return Engine.invokes.Exists(i => i.owner == this); }

		/// <summary>
		/// Unlike Unity, which refuses with an error when the game object is inactive, this
		/// overload starts the routine without checking whether the object is active.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!_go._lc) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
			var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Engine.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A running coroutine: a stack of enumerators (nested ones on top) and what the top one waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int waitFrame;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal float _progress;
		internal bool _done;
		public bool isDone { get { return _done; } }
		public float progress { get { return _progress; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
	}
}
