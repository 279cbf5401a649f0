/*
 * Snapshots which frames are active and restores a snapshot later. PushCurState records each frame
 * CommonUIManager currently holds with its activeInHierarchy flag and pushes the record.
 * RestoreState pops the latest record, or uses a fixed record holding only the main frame as
 * active when the stack is empty. Restoring first hides active frames absent from the record, then
 * shows or hides each recorded frame by its flag.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A struct wrapping a reference-type dictionary: copies share one dictionary, and _dictFrame must
/// be assigned before Add or IsContain is used.
/// </summary>
public struct FrameState
{
    public Dictionary<ID_FRAME, bool> _dictFrame;

    public void Add(ID_FRAME frameId, bool isActive)
    {
        // Dictionary.Add throws on a duplicate frame id.
        _dictFrame.Add(frameId, isActive);
    }

    public bool IsContain(ID_FRAME checkFrameId)
    {
        return _dictFrame.ContainsKey(checkFrameId);
    }

    public void DebugOut()
    {
        foreach (var item in _dictFrame)
        {
            Debug.Log(item.Key + " : " + item.Value);
        }
    }
}

public class FrameStateStack
{
    private Stack<FrameState> _stackState = new Stack<FrameState>();
    /// <summary>
    /// Used when the stack is empty. It is never popped, so it can be reused on every restore.
    /// </summary>
    private FrameState _mainFrameState = new FrameState();

    public FrameStateStack()
    {
        _mainFrameState._dictFrame = new Dictionary<ID_FRAME, bool>();
        _mainFrameState._dictFrame.Add(ID_FRAME.ID_MAINFRAME, true);
    }

    /// <summary>
    /// 将当前UI状态记录
    /// </summary>
    public void PushCurState()
    {
        FrameState newState = new FrameState();
        newState._dictFrame = new Dictionary<ID_FRAME, bool>();
        CommonUIManager.Instance.TraverseCurFrames((frameId, frame) =>
        {
            newState.Add(frameId, frame.gameObject.activeInHierarchy);
        });
        // Every snapshot is written to the log.
        newState.DebugOut();
        _stackState.Push(newState);
    }

    /// <summary>
    /// 打开上个界面
    /// </summary>
    public void RestoreState()
    {
        FrameState resState;
        if (_stackState.Count == 0)
        {
            resState = _mainFrameState;
        }
        else
        {
            resState = _stackState.Pop();
        }

        // 是否为状态内的显示情况
        CommonUIManager.Instance.TraverseCurFrames((frameId, frame) =>
        {
            if (!resState.IsContain(frameId))
            {
                if (frame.gameObject.activeInHierarchy)
                {
                    frame.Hide();
                }
            }
        });

        foreach (var frame in resState._dictFrame)
        {
            IFrame iFrame = CommonUIManager.Instance.GetFrame(frame.Key);
            // A recorded frame that the manager does not hold is shown through ShowUI when its
            // flag is true and skipped otherwise.
            if (null == iFrame)
            {
                if (frame.Value)
                {
                    CommonUIManager.Instance.ShowUI(frame.Key, null);
                }
                continue;
            }

            if (frame.Value == true)
            {
                CommonUIManager.Instance.ShowUI(frame.Key, null);
            }
            else
            {
                iFrame.Hide();
            }
        }
    }
}
