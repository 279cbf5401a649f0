/*
 * Waits for the player to click a masked UI target, then runs the step's process. The target can
 * come from the previous listener: PreSetFromLastGuideLister reads that listener's "findObj"
 * object and adds the UIWidget found on it or its children, plus the object's transform, to the
 * parameter table. SetListenerData then reads those entries. StartListener shows the mask button
 * with ActionRunProcess as its action, and CheckNow returns false, so progress comes only from the
 * click.
 */
using System.Collections;
using UnityEngine;
using System;

public class GuideListener_MaskClick : GuideListener_Base
{
    UIWidget _widgetTarget;
    Transform _trsEventListener;
    bool _bShowSkip;
    /// <summary>
    /// The number of clicks the mask waits for. A table without "clickCount" sets it to 1.
    /// </summary>
    int _nListenClickCount = 1;
    //===========================================//

    public GuideListener_MaskClick()
    {

    }

    public override void Clear()
    {
        base.Clear();
        _widgetTarget = null;
        _trsEventListener = null;
        _bShowSkip = false;
    }
    public override void PreSetFromLastGuideLister(GuideListener_Base preListener, Hashtable tabelParam)
    {
        // With no previous listener the table is left unchanged.
        if (preListener == null) return;

        base.PreSetFromLastGuideLister(preListener, tabelParam);
        // The cast throws if "findObj" holds something other than a GameObject.
        GameObject targetObj = (GameObject)preListener.GetListenerData("findObj");
        if (targetObj == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到要mask的对象");
            return;
        }

        UIWidget widget = targetObj.GetComponentInChildren<UIWidget>();
        if (widget == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + targetObj + "或其子对象必须有UIWidget");
            return;
        }

        // Hashtable.Add throws ArgumentException if either key is already in the table.
        tabelParam.Add("widgetTarget", widget);
        tabelParam.Add("trsEventListener", targetObj.transform);
        return;
    }

    public override GuideListener_Base SetListenerData(Hashtable tableParam, Action actionRunProcess)
    {
        base.SetListenerData(tableParam, actionRunProcess);

        if (!ToolsUseful.GetTableParam<UIWidget>(tableParam, "widgetTarget", ref _widgetTarget))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有指定 widgetTarget");
        }
        if (!ToolsUseful.GetTableParam<Transform>(tableParam, "trsEventListener", ref _trsEventListener))
        {
            // Falls back to the widget's own transform, or null if widgetTarget was not given
            // either.
            _trsEventListener = _widgetTarget != null ? _widgetTarget.transform : null;
        }

        if (!ToolsUseful.GetTableParam<int>(tableParam, "clickCount", ref _nListenClickCount))
        {
            _nListenClickCount = 1;
        }

        // Optional. A missing "showSkip" entry does not log anything.
        ToolsUseful.GetTableParam<bool>(tableParam, "showSkip", ref _bShowSkip);
        return this;
    }

    public override bool CheckNow()
    {
        //这个监听器不能直接检测

        return false;
    }

    public override void StartListener()
    {
        base.StartListener();
        // With no target widget there is nothing to mask: no mask is shown and the step waits.
        if (_widgetTarget == null)
        {
            return;
        }
        // The click count goes to the mask, so the process runs from the mask's click handling
        // rather than from this class.
        FrameMask.ShowMaskButton(_widgetTarget, ActionRunProcess, _trsEventListener, _bShowSkip, true, _nListenClickCount);
    }

    public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
    {
        // The skip button shows only when nParam1 equals 1. A click count of zero or less becomes
        // 1, for example 0 → 1 and 3 → 3.
        return new GuideListenerSeqData(GuideListenerType.ListenFrameMaskClick,
                                            ToolsUseful.Hash(
                                                "showSkip", config.nParam1 == 1 ? true : false,
                                                "clickCount", config.nParam2 <= 0 ? 1 : config.nParam2
                                            ));
    }

    /// <summary>
    /// This overload does not set the click count, so it keeps its current value.
    /// </summary>
    public GuideListener_Base SetListenerData(UIWidget wigetTarget, Transform trsEventListener, bool bShowSkip, Action actionProcess, bool bIsOneShot)
    {
        base.SetListenerData(actionProcess, bIsOneShot);
        _widgetTarget = wigetTarget;
        _trsEventListener = trsEventListener;
        _bShowSkip = bShowSkip;
        return this;
    }
}
