// Stand-in for NGUI's UICamera: the touch state the game reads, Notify, and the calls the host and tests use to tap, press, drag and type like a player.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public bool dragStarted;
	}

	static readonly List<UICamera> list = new List<UICamera>();

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static List<MouseOrTouch> activeTouches = new List<MouseOrTouch>();
	public static GameObject hoveredObject;

	/// <summary>The camera of the first enabled, active UICamera.</summary>
	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera c in list)
				if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c.GetComponent<Camera>();
			return null;
		}
	}

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	/// <summary>Sends the message to the object's components, when the object is active.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// An object takes touches when it is active and no button on it has been switched off (isEnabled false).
	static bool Touchable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		foreach (UIButton b in NGUITools.GetOn<UIButton>(go)) if (!b.colliderEnabled) return false;
		return true;
	}

	static MouseOrTouch Begin(GameObject go)
	{
		MouseOrTouch t = new MouseOrTouch();
		t.current = t.last = t.pressed = go;
		Camera cam = mainCamera;
		if (cam != null)
		{
			Vector3 sp = cam.WorldToScreenPoint(go.transform.position);
			t.pos = new Vector2(sp.x, sp.y);
		}
		currentCamera = cam;
		currentTouch = t;
		hoveredObject = go;
		activeTouches.Add(t);
		return t;
	}

	static void End(MouseOrTouch t)
	{
		activeTouches.Remove(t);
		if (currentTouch == t) currentTouch = null;
		hoveredObject = null;
	}

	/// <summary>A tap: OnPress(true), OnPress(false), then OnClick to the object's components
	/// (UIButton.onClick, UIEventTrigger, UIToggle and the game's own OnClick run from these).</summary>
	public static bool Click(GameObject go)
	{
		if (!Touchable(go)) return false;
		MouseOrTouch t = Begin(go);
		try
		{
			Notify(go, "OnPress", true);
			Notify(t.pressed, "OnPress", false);
			Notify(go, "OnClick", null);
		}
		finally { End(t); }
		return true;
	}

	/// <summary>Presses (true) or releases (false) the object, as a touch held down on it.</summary>
	public static bool Press(GameObject go, bool pressed)
	{
		if (pressed)
		{
			if (!Touchable(go)) return false;
			Begin(go);
			Notify(go, "OnPress", true);
			return true;
		}
		MouseOrTouch t = currentTouch;
		if (t == null || t.pressed != go) { t = Begin(go); t.pressed = go; }
		try { Notify(t.pressed, "OnPress", false); }
		finally { End(t); }
		return true;
	}

	/// <summary>Presses the item, holds it long enough to start a drag, drags it onto the target and
	/// lets go there: OnPress, OnDragStart, OnDrag, OnDragEnd and OnPress(false) go to the item (or the
	/// clone a UIDragDropItem hands the touch to), then the target gets OnDrop(dragged object).</summary>
	public static bool DragAndDrop(GameObject item, GameObject target)
	{
		if (!Touchable(item)) return false;
		MouseOrTouch t = Begin(item);
		try
		{
			t.dragged = item;
			Notify(item, "OnPress", true);
			foreach (UIDragDropItem d in NGUITools.GetOn<UIDragDropItem>(item)) d.HoldElapsed();
			t.dragStarted = true;
			Notify(t.dragged, "OnDragStart", null);
			if (target != null && t.dragged != null)
			{
				Vector3 d = target.transform.position - t.dragged.transform.position;
				t.delta = new Vector2(d.x, d.y);
				Notify(t.dragged, "OnDrag", t.delta);
			}
			hoveredObject = target;
			t.current = t.last = target;
			Notify(t.dragged, "OnDragEnd", null);
			Notify(t.pressed, "OnPress", false);
			if (target != null) Notify(target, "OnDrop", t.dragged);
		}
		finally { End(t); }
		return true;
	}

	/// <summary>Types the text into the object's UIInput (onChange runs) and submits it (onSubmit runs).</summary>
	public static bool Type(GameObject go, string text)
	{
		if (!Touchable(go)) return false;
		UIInput[] inputs = NGUITools.GetOn<UIInput>(go);
		if (inputs.Length == 0) return false;
		MouseOrTouch t = Begin(go);
		try
		{
			inputs[0].value = text;
			inputs[0].Submit();
		}
		finally { End(t); }
		return true;
	}
}
