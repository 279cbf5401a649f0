// Stands in for the Unity engine's animation, particles and audio: they keep their state and run their clocks, nothing moves or sounds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public class TrackedReference
	{
		public static bool operator ==(TrackedReference a, TrackedReference b) { return ReferenceEquals(a, b); }
		public static bool operator !=(TrackedReference a, TrackedReference b) { return !ReferenceEquals(a, b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Motion : Object { }

	public class AnimationClip : Motion
	{
		public float length { get; set; } = 1f;	// clips are not written: a blank clip lasts a second
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState : TrackedReference
	{
		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float speed { get; set; } = 1;
		public float time { get; set; }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		public WrapMode wrapMode { get; set; }
		public int layer { get; set; }
		public bool enabled { get; set; }
	}

	// Play/CrossFade record the state and run its time; a clip that doesn't loop stops at its end.
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationClip _clip;
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public AnimationClip clip
		{
			// On a placeholder object, a clip named after the object is made on first read; Unity
			// gives only the assigned clip, or null.
			get { if (_clip == null && _go != null && _go._placeholder) _clip = new AnimationClip { name = _go.name }; return _clip; }
			set { _clip = value; }
		}
		/// <summary>
		/// An unknown name makes a new state here; Unity's indexer gives null.
		/// </summary>
		public AnimationState this[string name] { get { return State(name, true); } }
		AnimationState State(string name, bool make)
		{
			if (name == null) return null;
			if (!states.TryGetValue(name, out AnimationState s) && make)
			{
				AnimationClip c = _clip != null && _clip.name == name ? _clip : new AnimationClip { name = name };
				states[name] = s = new AnimationState { name = name, clip = c, wrapMode = c.wrapMode };
			}
			return s;
		}
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = State(name, false); return s != null && s.enabled; }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, clip = clip, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default };
		}
		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// Always returns true, making a state for an unknown name; Unity returns false when no
		/// such clip exists.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState s = State(animation, true);
			foreach (AnimationState o in states.Values) if (o != s && o.layer == s.layer) o.enabled = false;
			if (!s.enabled) s.time = 0;
			s.enabled = true;
			return true;
		}
		/// <summary>
		/// Switches at once with no blend, and fadeLength is ignored.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = State(name, false); if (s != null) { s.enabled = false; s.time = 0; } }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		public void Rewind(string name) { AnimationState s = State(name, false); if (s != null) s.time = 0; }
		public void SyncLayer(int layer) { }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }

		internal override void Activate() { if (playAutomatically && _enabled && _clip != null && !isPlaying) Play(_clip.name); }
		internal override void Tick()
		{
			if (!_enabled) return;
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if ((w == WrapMode.Default || w == WrapMode.Once) && s.time >= s.length) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return this.name == name; }
	}

	// Keeps its parameters; with no controller written, the current state is the last one played or triggered.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "";
		float stateStart;
		public float speed { get; set; } = 1;
		/// <summary>
		/// In Unity a trigger only feeds the controller's transitions; here it jumps straight to a
		/// state of that name.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; Enter(name); }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
		public void Play(string stateName) { Enter(stateName); }
		void Enter(string name) { state = name; stateStart = Time.time; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// normalizedTime is seconds since entry times speed, not divided by a clip length as
			// in Unity; after 2 s at speed 1 it reads 2.
			return new AnimatorStateInfo { name = state, normalizedTime = (Time.time - stateStart) * speed };
		}
		public void Rebind() { state = ""; stateStart = Time.time; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool enableEmission { get; set; } = true;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float time { get; private set; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { isPlaying = true; if (withChildren) foreach (ParticleSystem p in Children()) p.isPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { isPlaying = false; if (withChildren) foreach (ParticleSystem p in Children()) p.isPlaying = false; }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { time = 0; if (withChildren) foreach (ParticleSystem p in Children()) p.time = 0; }
		public void Simulate(float t, bool withChildren = true, bool restart = true)
		{
			foreach (ParticleSystem p in withChildren ? Children() : new[] { this }) { p.time = restart ? t : p.time + t; p.isPlaying = false; }
		}
		ParticleSystem[] Children() { return GetComponentsInChildren<ParticleSystem>(true); }
		internal override void Activate() { if (playOnAwake) isPlaying = true; }
		internal override void Deactivate() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Stays true until Stop, even for a clip that doesn't loop; Unity's turns false when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
}
