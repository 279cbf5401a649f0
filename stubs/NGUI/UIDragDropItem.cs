// Stand-in for NGUI's UIDragDropItem: the press / drag / release life cycle that the game's DragDropItem_* classes override.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }

	public Restriction restriction = Restriction.None;
	public bool cloneOnDrag;
	public float pressAndHoldDelay = 1f;
	public bool interactable = true;

	protected Transform mTrans;
	protected Transform mParent;
	protected UICamera.MouseOrTouch mTouch;
	protected bool mDragging;
	protected bool mPressed;
	protected float mDragStartTime;

	protected virtual void Start()
	{
		mTrans = transform;
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!interactable) return;
		if (isPressed)
		{
			mTouch = UICamera.currentTouch;
			mDragStartTime = Time.realtimeSinceStartup + pressAndHoldDelay;
			mPressed = true;
		}
		else mPressed = false;
	}

	protected virtual void Update()
	{
		if (restriction == Restriction.PressAndHold && mPressed && !mDragging && mDragStartTime < Time.realtimeSinceStartup)
			StartDragging();
	}

	// Called by UICamera.DragAndDrop: the press has been held past pressAndHoldDelay.
	internal void HoldElapsed()
	{
		if (restriction == Restriction.PressAndHold && mPressed && !mDragging) StartDragging();
	}

	protected virtual void OnDragStart()
	{
		if (!interactable || !enabled || mTouch != UICamera.currentTouch) return;
		if (restriction == Restriction.PressAndHold) return;
		StartDragging();
	}

	protected virtual void StartDragging()
	{
		if (!interactable || mDragging) return;
		if (cloneOnDrag)
		{
			mPressed = false;
			GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			if (mTouch != null && mTouch.pressed == gameObject)
			{
				mTouch.current = clone;
				mTouch.pressed = clone;
				mTouch.dragged = clone;
				mTouch.last = clone;
			}
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			item.mTouch = mTouch;
			item.mPressed = true;
			item.mDragging = true;
			item.Start();
			item.OnDragDropStart();
			if (UICamera.currentTouch == null) UICamera.currentTouch = mTouch;
			mTouch = null;
			UICamera.Notify(gameObject, "OnPress", false);
			UICamera.Notify(gameObject, "OnHover", false);
		}
		else
		{
			mDragging = true;
			OnDragDropStart();
		}
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (!interactable || !mDragging || !enabled || mTouch != UICamera.currentTouch) return;
		OnDragDropMove(delta);
	}

	protected virtual void OnDragEnd()
	{
		if (!interactable || !enabled || mTouch != UICamera.currentTouch) return;
		StopDragging(UICamera.hoveredObject);
	}

	protected void StopDragging(GameObject go)
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(go);
	}

	/// <summary>
	/// Only the parent is recorded here; NGUI's version also turns off the item's collider and
	/// moves it under the drag-and-drop root while it is dragged.
	/// </summary>
	protected virtual void OnDragDropStart()
	{
		if (mTrans == null) mTrans = transform;
		mParent = mTrans.parent;
	}

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		mTrans.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	/// <summary>A clone is destroyed when let go; the original item goes back under its parent.</summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (cloneOnDrag)
		{
			Destroy(gameObject);
			return;
		}
		// NGUI would also put the item under a drop container found on the surface and turn its
		// collider back on; here the surface is ignored.
		if (mParent != null && mTrans.parent != mParent) mTrans.parent = mParent;
	}
}
