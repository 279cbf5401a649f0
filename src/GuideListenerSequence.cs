/*
 * Runs a chain of guide listeners one after another. Init or InitByEditor builds a list of steps,
 * from consecutive GuideSequence ids or from editor data, and starts the first step. Each listener
 * signals completion through a callback that only sets a flag, and the owner's per-frame Update
 * call then advances to the next step. When the steps run out, the optional end action is invoked.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GuideListenerSeqData
{
    public GuideListenerType _eType;
    public Hashtable _tableParam;
    public GuideListenerSeqData( GuideListenerType eType, Hashtable tableParam )
    {
        _eType = eType;
        _tableParam = tableParam;
    }
}


public class GuideListenerSequence
{
    Action _actionRunEnd;
    MonoBehaviour _monoHanger;
    GuideListenerEventManager _leMgr;
    int _nCurIndex;
    int _nFirstSeqId;
    GuideListener_Base _lastListener;

    bool _bRunNext;
    List<GuideListenerSeqData> _lstListenData = new List<GuideListenerSeqData>();



    //外部接口
    public GuideListener_Base LastListener
    {
        get { return _lastListener; }
    }
    public int CurRunSeqId
    {
        get
        {
            // Returns -1 when the index is outside the step list. Otherwise, with _nFirstSeqId 100
            // and _nCurIndex 2, it reports 102.
            if( _nCurIndex < 0 || _nCurIndex >= _lstListenData.Count )
            {
                return -1;
            }
            return _nFirstSeqId + _nCurIndex;
        }
    }


    private void Clear()
    {
        _lstListenData.Clear();
        _actionRunEnd = null;
        _monoHanger = null;
        _leMgr = null;
        _nCurIndex = 0;
        _nFirstSeqId = 0;
        _lastListener = null;
    }
    public void Init( int nFirstSeqId, GuideListenerEventManager leMgr, MonoBehaviour monoHanger, Action actionRunEnd = null )
    {
        Clear();

        _nFirstSeqId = nFirstSeqId;
        _leMgr = leMgr;
        _monoHanger = monoHanger;
        _actionRunEnd = actionRunEnd;

        LoadFromConfigId();

        RunNextSeq();
    }
    private void LoadFromConfigId()
    {
        // Reads consecutive ids until the first missing one: with ids 100, 101 and 102 present and
        // 103 absent, starting at 100 loads three steps. Steps whose listener returns null data
        // are dropped.
        for( int i = _nFirstSeqId; GuideSequence.dic.ContainsKey( i ); ++i )
        {
            GuideListenerSeqData seqData = GenerateSeqData( GuideSequence.dic[i] );
            if( seqData != null )
            {
                _lstListenData.Add( seqData );
            }
        }
    }
    private void RunNextSeq()
    {
        if( _nCurIndex >= _lstListenData.Count )
        {
            RunEnd();
            return;
        }
        {
            GuideListenerSeqData seqData = _lstListenData[_nCurIndex];
            // The previous step's listener is passed in before SetListenerData, which clears the
            // target listener's earlier state. On the first step the previous listener is null.
            _leMgr.GetListenerEvent( seqData._eType ).PreSetFromLastGuideLister( _lastListener, seqData._tableParam );
            _leMgr.GetListenerEvent( seqData._eType ).SetListenerData( seqData._tableParam, () =>
            {
                _bRunNext = true;
            } ).StartListener();
        }
    }

    public void Update()
    {
        // Advancing here, not inside the callback, matters because RunProcess runs a one-shot
        // listener's own Clear right after the callback. Advancing earlier would let that Clear
        // wipe a setup the next step made on the same shared instance.
        if( _bRunNext )
        {
            _bRunNext = false;
            RunAccessProcess();
        }
    }

    private void RunAccessProcess()
    {
        GuideListenerSeqData seqData = _lstListenData[_nCurIndex];
        _lastListener = _leMgr.GetListenerEvent( seqData._eType );
        _nCurIndex++;
        if( seqData._eType == GuideListenerType.ListenMultiCheck )
        {
            // A multi-check step also skips the steps it covers: with startId 5 and endId 7, the
            // index moves on by 1 plus 3. Both keys must hold boxed ints, or the casts throw.
            _nCurIndex += ( int )seqData._tableParam["endId"] - ( int )seqData._tableParam["startId"] + 1;
        }
        RunNextSeq();
    }
    private void RunEnd()
    {
        if( _actionRunEnd != null )
        {
            _actionRunEnd();
        }
    }

    private GuideListenerSeqData GenerateSeqData( GuideSequence config )
    {
        GuideListenerType eType = ( GuideListenerType )config.listenerType;

        return _leMgr.GetListenerEvent( eType ).GenerateSeqData( config, _monoHanger );
    }

    public void InitByEditor( int nFirstSeqId, GuideListenerEventManager leMgr, MonoBehaviour monoHanger, List<GuideSeqDataMonoForEditor> lstEditorData, Action actionRunEnd = null )
    {
        Clear();

        _nFirstSeqId = nFirstSeqId;
        _leMgr = leMgr;
        _monoHanger = monoHanger;
        _actionRunEnd = actionRunEnd;

        LoadFromEditor( lstEditorData );

        RunNextSeq();
    }
    private void LoadFromEditor( List<GuideSeqDataMonoForEditor> lstEditorData )
    {
        int nTempStartId = _nFirstSeqId;
        for( int i = 0; i < lstEditorData.Count; ++i )
        {
            // Ids are assigned from _nFirstSeqId by list position, and the counter advances even
            // when a step is dropped.
            GuideListenerSeqData seqData = GenerateSeqData( lstEditorData[i].GenerateGuideSeqConfig( nTempStartId ) );
            if( seqData != null )
            {
                _lstListenData.Add( seqData );
            }
            nTempStartId++;
        }
    }
}
