/*
 * Base class for guide listeners. It holds the completion callback and a one-shot flag, and
 * defines hooks that subclasses override to attach and detach their events. SetListenerData
 * configures a listener and StartListener attaches it. A subclass calls RunProcess when its
 * condition is met; RunProcess fires the callback and, for one-shot listeners, tears everything
 * down.
 */
using UnityEngine;
using System;
using System.Collections;

public abstract class GuideListener_Base
{
    int _nCurRunId;
    protected Action _actionRunProcess;
    protected bool _bOneShot = true;

    protected GuideListener_Base()
    {
    }


    //外部接口
    public int CurRunId
    {
        get { return _nCurRunId; }
        set { _nCurRunId = value; }
    }
    public bool IsOneShot
    {
        get { return _bOneShot; }
    }
    public Action ActionRunProcess
    {
        get { return _actionRunProcess; }
    }

    public virtual void Clear()
    {
        UnSetListenerEvent();

        _bOneShot = true;
        _actionRunProcess = null;
    }
    public virtual void PreSetFromLastGuideLister( GuideListener_Base preListener, Hashtable tableParam )
    {
    }
    public virtual GuideListener_Base SetListenerData( Hashtable tableParam, Action actionRunProcess )
    {
        // Clears first so a reused instance drops events attached by an earlier setup. oneShot
        // defaults to true when the table lacks the key.
        Clear();
        if( !tableParam.GetTableParam( "oneShot", ref _bOneShot ) )
        {
            _bOneShot = true;
        }
        _actionRunProcess = actionRunProcess;

        return this;
    }
    public virtual bool CheckNow()
    {
        return false;
    }
    public virtual void StartListener()
    {
        SetListenerEvent();
    }
    /// <summary>
    /// Unlike the table overload, this one neither clears prior state nor unhooks events.
    /// </summary>
    public virtual GuideListener_Base SetListenerData( Action actionRunProcess, bool bIsOneShot )
    {
        _actionRunProcess = actionRunProcess;
        _bOneShot = bIsOneShot;

        return this;
    }

    public virtual object GetListenerData( string strKey )
    {
        return null;
    }



    // internal
    protected virtual void RunProcess()
    {
        if( _actionRunProcess != null )
        {
            _actionRunProcess();
        }

        // A one-shot listener detaches after firing once; otherwise it stays hooked and can fire
        // again.
        if( _bOneShot )
        {
            Clear();
        }
    }
    protected virtual void SetListenerEvent()
    {
    }
    protected virtual void UnSetListenerEvent()
    {
    }
    public abstract GuideListenerSeqData GenerateSeqData( GuideSequence config, object extraData = null );
}
