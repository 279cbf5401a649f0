/*
 * An overlay that highlights one widget and hooks into its click list. ShowMaskButton opens the
 * shared mask frame, sets the skip options and attaches an EventDelegate to the target's UIButton,
 * UIEventTrigger or UIToggle event list. Each click counts _nListenClickCount down; at zero the
 * delegate is removed, the state is cleared, the frame hides, and then the stored action runs.
 * Skip clears the same state without running the action and, in guide mode, tells GuideManager to
 * skip the current step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrameMask : IFrame
{
    public Elem_MaskWidget _maskElem;
    public UILabel _lbSkip;

    private bool _bShowSkip;
    private bool _bUseInGuide = false;

    private UIWidget _targetWidget;
    /// <summary>
    /// The event list the mask's delegate was added to; it is kept so that delegate can be removed
    /// later.
    /// </summary>
    private List<EventDelegate> _lstTargetEvent;
    private System.Action _actionOnClick;
    private EventDelegate _OnClickEvent;
    /// <summary>
    /// Clicks still needed before the action runs.
    /// </summary>
    private int _nListenClickCount = 1;

    public static void ShowMaskButton(UIWidget target, System.Action onClickButton = null, Transform trsEventContainer = null, bool bShowSkip = false, bool bUseInGuide = false, int nListenClickCount = 1)
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEMASK, null, false);

        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEMASK);
        if (frame == null)
            return;
        FrameMask f = (FrameMask)frame;
        f.SetSkip(bShowSkip, bUseInGuide);
        f.ShowTargetMask_ClickEvent(target, onClickButton, trsEventContainer, nListenClickCount);
    }

    public void ShowTargetMask_ClickEvent(UIWidget maskTarget, System.Action actionOnClick = null, Transform trsEventContainer = null, int nListenClickCount = 1)
    {
        _nListenClickCount = nListenClickCount;
        _targetWidget = maskTarget;

        if (trsEventContainer == null)
            trsEventContainer = maskTarget.transform;

        // Removes the delegate left by an earlier call, so reusing the one mask frame doesn't
        // leave stale handlers on a previous target.
        if (_lstTargetEvent != null && _OnClickEvent != null)
            _lstTargetEvent.Remove(_OnClickEvent);
        _lstTargetEvent = null;
        // Components are checked in this order: UIButton, UIEventTrigger, UIToggle. The first one
        // found supplies the event list.
        if (trsEventContainer.GetComponent<UIButton>())
        {
            _lstTargetEvent = trsEventContainer.GetComponent<UIButton>().onClick;
        }
        else if (trsEventContainer.GetComponent<UIEventTrigger>())
        {
            UIEventTrigger eventTrigger = trsEventContainer.GetComponent<UIEventTrigger>();
            _lstTargetEvent = eventTrigger.onClick;
            // For a trigger the first non-empty list among onClick, onRelease and onPress is used;
            // if all are empty, onPress is kept.
            if (_lstTargetEvent == null || _lstTargetEvent.Count == 0)
            {
                _lstTargetEvent = eventTrigger.onRelease;
            }
            if (_lstTargetEvent == null || _lstTargetEvent.Count == 0)
            {
                _lstTargetEvent = eventTrigger.onPress;
            }
        }
        else if (trsEventContainer.GetComponent<UIToggle>())
        {
            _lstTargetEvent = trsEventContainer.GetComponent<UIToggle>().onChange;
        }

        // A container with none of those components hides the mask and logs an error instead of
        // waiting for a click that can't be detected.
        if (_lstTargetEvent == null)
        {
            _targetWidget = null;
            Hide();
            Debug.LogError("<color=red>[Error]</color>---" + trsEventContainer + "无法处理点击事件！！");
            return;
        }

        _actionOnClick = actionOnClick;
        _OnClickEvent = new EventDelegate(OnBnClickAction);
        _lstTargetEvent.Add(_OnClickEvent);
        _maskElem.SetMask(_targetWidget.GetComponent<UIWidget>());
    }
   

    public void OnBnClickAction()
    {
        // With a count of 3, the first two clicks only log 2 and 1 remaining, and the third runs
        // the code below.
        _nListenClickCount--;
        if (_nListenClickCount > 0)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---当前还剩余点击次数：" + _nListenClickCount);
            return;
        }
        _lstTargetEvent.Remove(_OnClickEvent);
        // The action is copied before the fields are cleared and run after Hide. Because the state
        // is already reset, the action can open a new mask.
        System.Action action = _actionOnClick;
        _lstTargetEvent = null;
        _actionOnClick = null;
        _OnClickEvent = null;
        Hide();
        if (action != null)
            action();
    }

    public void OnBnClickSkip()
    {
        // In guide mode the current guide step is skipped as well; the stored click action is
        // dropped and not run.
        if (_bUseInGuide)
        {
            GuideManager.Instance.SkipCur();
        }
        if (_lstTargetEvent != null)
            _lstTargetEvent.Remove(_OnClickEvent);
        _lstTargetEvent = null;
        _actionOnClick = null;
        _OnClickEvent = null;
        Hide();
    }


    /// <summary>
    /// 引导管理器会一次性多次设置ShowMask。但是_bShowSkip不一定是和上一次是一样的
    /// </summary>
    /// <param name="bShowSkip"></param>
    /// <param name="bUseInGuide"></param>
    public void SetSkip(bool bShowSkip, bool bUseInGuide = false)
    {
        _bShowSkip = bShowSkip;
        _bUseInGuide = bUseInGuide;
        // The skip label follows the latest call, since successive masks may differ.
        _lbSkip.gameObject.SetActive(_bShowSkip);
    }
}
