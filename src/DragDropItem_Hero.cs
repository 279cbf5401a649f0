using UnityEngine;

[RequireComponent(typeof(SingleHero))]
public class DragDropItem_Hero : UIDragDropItem
{
	public GameObject myClone;
    private SingleHero singleHero;

    protected override void Start()
    {
        base.Start();
		singleHero = GetComponent<SingleHero>();
        pressAndHoldDelay = 0.5f;
    }

    protected override void OnPress(bool isPressed)
    {
        if (!interactable) return;

        if (isPressed)
        {
            // Remember the touch
            mTouch = UICamera.currentTouch;

            // Shouldn't we be dragging this item?
            mDragStartTime = Time.realtimeSinceStartup + pressAndHoldDelay;
            mPressed = true;
        }
        else
        {
            mPressed = false;
            mTouch = null;
        }
    }

    protected override void Update()
    {
        if (restriction == Restriction.PressAndHold && mPressed && !mDragging &&
            mDragStartTime < Time.realtimeSinceStartup) StartDragging();
    }

    protected override void StartDragging()
    {
        if (!interactable) return;

        // Check to see if we need to create a clone
        if (!mDragging)
        {
            if (cloneOnDrag)
            {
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
                    mTouch.current = _gbjClone;
                    mTouch.pressed = _gbjClone;
                    mTouch.dragged = _gbjClone;
                    mTouch.last = _gbjClone;
                }

                // Notifiy the widget that is being dragged that it should not send out additional press or click events
                DragDropItem_Hero item = _gbjClone.GetComponent<DragDropItem_Hero>();

                item.mTouch = mTouch;
                item.mPressed = true;
                item.mDragging = true;
                item.Start();
                item.OnDragDropStart();
                item.cloneOnDrag = true;

				singleHero.trIsSelect.gameObject.SetActive(true);
                _gbjClone.GetComponent<DragDropItem_HeroIcon>().Init(singleHero.heroID);
                CharacterInterfaceFrame _frameCharacter = (CharacterInterfaceFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
                _frameCharacter.ShowArrows();
                // Set the clone as the current input target, effectively transfering the input to it
                if (UICamera.currentTouch == null) UICamera.currentTouch = mTouch;
                mTouch = null;

                // The input is now locked to the clone, so all future events should go to it
                UICamera.Notify(gameObject, "OnPress", false);
                UICamera.Notify(gameObject, "OnHover", false);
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
        DragDropItem_HeroIcon _ddiComponent = GetComponent<DragDropItem_HeroIcon>();
        if(null!=_ddiComponent)
        {
            IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
            if(null!=_frame)
            {
                CharacterInterfaceFrame _characterFrame = _frame as CharacterInterfaceFrame;
                _characterFrame.ResetSingleItemContent(_ddiComponent.heroID);
                _characterFrame.HideArrows();
            }
        }

        base.OnDragDropRelease(surface);
    }
}
