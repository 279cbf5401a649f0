/*
 * Runs the step's process once a given UI frame is open and active. StartListener checks right
 * away in case the frame is already showing. After that, CommonUIManager's frame-loaded event
 * triggers the process when the loaded frame id matches.
 */
using System.Collections;
using UnityEngine;
using System;

public class GuideListener_OpenFrame : GuideListener_Base
{
    protected ID_FRAME _idCheck;

    public GuideListener_OpenFrame()
    {
    }

    public override void Clear()
    {
        base.Clear();
        _idCheck = ID_FRAME.ID_NONE;
    }

    public override GuideListener_Base SetListenerData(Hashtable tableParam, Action actionRunProcess)
    {
        base.SetListenerData(tableParam, actionRunProcess);
        ID_FRAME idCheck = ID_FRAME.ID_NONE;
        // "idCheck" is required. Without it, an error is logged and the frame id is not set.
        if (!ToolsUseful.GetTableParam<ID_FRAME>(tableParam, "idCheck", ref idCheck))
        {
            Debug.LogError("<color=red>[Error]</color>---必须指定 idCheck !!!!!!!!!!!!!!!");
            return this;
        }

        // Delegates to the typed overload, passing IsOneShot and ActionRunProcess as they stand
        // after the base call.
        SetListenerData(idCheck, IsOneShot, ActionRunProcess);
        return this;
    }

    public override bool CheckNow()
    {
        //查看界面判断是否存在
        IFrame frame = CommonUIManager.Instance.GetFrame(_idCheck);
        // A frame that exists but is inactive in the hierarchy does not count as open.
        if (frame != null && frame.gameObject.activeInHierarchy == true)
        {
            return true;
        }
        return false;
    }

    public override void StartListener()
    {
        base.StartListener();
        if (CheckNow()) RunProcess();
    }

    protected override void SetListenerEvent()
    {
        CommonUIManager.Instance._event._eventLoaded += _event__eventLoaded;
    }

    protected override void UnSetListenerEvent()
    {
        CommonUIManager.Instance._event._eventLoaded -= _event__eventLoaded;
    }

    public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
    {
        // nParam1 is cast directly to ID_FRAME.
        return new GuideListenerSeqData(GuideListenerType.ListenOpenFrame,
                                        ToolsUseful.Hash(
                                            "idCheck", (ID_FRAME)config.nParam1
                                        ));
    }

    public GuideListener_Base SetListenerData(ID_FRAME idCheck, bool bOneShot = true, Action actionRunProcess = null)
    {
        base.SetListenerData(actionRunProcess, bOneShot);

        _idCheck = idCheck;
        return this;
    }

    void _event__eventLoaded(ID_FRAME idFrame)
    {
        // The loaded event runs the process on an id match alone, without the activeInHierarchy
        // test that CheckNow makes.
        if (idFrame == _idCheck)
        {
            Debug.Log(idFrame + " is Loaded !!!!");
            RunProcess();
        }
    }
}
