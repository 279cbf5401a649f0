using UnityEngine;

/// <summary>
/// Drag source for a team slot; dragging spawns a hero-icon clone and hands the touch over to it.
/// </summary>
public class DragDropItem_SingleSlot : UIDragDropItem
{
	public GameObject myClone;
    private SingleHeroSlot singleHeroSlot;

    protected override void Start()
    {
        base.Start();
		singleHeroSlot = GetComponent<SingleHeroSlot>();
    }

    protected override void StartDragging()
    {
        if (!interactable) return;

        // Check to see if we need to create a clone
        if (!mDragging)
        {
            if (cloneOnDrag)
            {
				// An empty slot (heroID 0) starts no drag, since there is no hero to carry.
				if(singleHeroSlot.heroID!=0)
				{
	                // The press is cleared here because the clone takes over the touch, and this
	                // item must not begin a second drag.
	                mPressed = false;
	                GameObject _gbjClone = NGUITools.AddChild(transform.parent.gameObject, myClone);
					
	                _gbjClone.SetActive(true);
	                // Create a clone of the object
	                _gbjClone.transform.localPosition = transform.localPosition;
	                _gbjClone.transform.localRotation = transform.localRotation;
	                _gbjClone.transform.localScale = transform.localScale;
					UIButtonColor _btnColor = _gbjClone.GetComponent<UIButtonColor>();
					if(null!=_btnColor)
					{
						_btnColor.defaultColor = GetComponent<UIButtonColor>().defaultColor;
					}
	                // If the press event is still active, send the press notification to the parent
	                if (mTouch != null && mTouch.pressed == gameObject)
	                {
	                    // Redirecting every touch reference to the clone keeps later move and
	                    // release events going to it instead of the slot.
	                    mTouch.current = _gbjClone;
	                    mTouch.pressed = _gbjClone;
	                    mTouch.dragged = _gbjClone;
	                    mTouch.last = _gbjClone;
	                }

	                // Notifiy the widget that is being dragged that it should not send out additional press or click events
	                DragDropItem_SingleSlot item = _gbjClone.GetComponent<DragDropItem_SingleSlot>();

	                // The clone is put straight into dragging state with this touch, so it skips
	                // its own press-and-hold wait.
	                item.mTouch = mTouch;
	                item.mPressed = true;
	                item.mDragging = true;
	                item.Start();
	                item.OnDragDropStart();
	                item.cloneOnDrag = true;

	                // The clone shows the hero that occupies this slot.
	                _gbjClone.GetComponent<DragDropItem_HeroIcon>().Init(singleHeroSlot.heroID);

	                // Set the clone as the current input target, effectively transfering the input to it
	                if (UICamera.currentTouch == null) UICamera.currentTouch = mTouch;
	                mTouch = null;

	                // The input is now locked to the clone, so all future events should go to it
	                UICamera.Notify(gameObject, "OnPress", false);
	                UICamera.Notify(gameObject, "OnHover", false);
				}
            }
            else
            {
                mDragging = true;
                OnDragDropStart();
            }
        }
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
       
        base.OnDragDropRelease(surface);
    }
}
