/*
 * Runs the head-frame picker. OnLoad destroys cells from any earlier load, sorts every
 * HeadFrame.dic ID into an unlocked or locked list through CheckFrameIsUnLocked, and requests the
 * cell prefab. OnLoadHeadFrame then builds one cell per ID in the matching grid. Clicking an
 * unlocked frame either closes the picker or sends a change request after making sure the
 * connection is alive, while clicking a locked frame shows its description as a tooltip. On a
 * successful reply, PlayerInfo is updated and the new ID goes to the callback set through
 * InitFrame.
 */
using UnityEngine;
using System.Collections.Generic;
using DataFormat;


public class HeadFrameChooseFrame : IFrame
{
    public delegate void INTDELEGATE(int _frameID);
    public INTDELEGATE Choose_Frame_Event;

    public UITable allTable_UItable;
    public Transform trUnlockFrames;
    public UIGrid unlockFrames_UIgrid;
    public Transform trLockFrames;
    public UIGrid lockFrames_UIgrid;
    /// <summary>
    /// The ID lists and the ID-to-cell dictionaries are filled for the same IDs. The dictionaries
    /// let OnLoad destroy old cells and let OnClickHeadFrame tell unlocked IDs from locked ones.
    /// </summary>
    private List<int> unlockFramesIDList = new List<int>();
    private List<int> lockFramesIDList = new List<int>();

    private Dictionary<int, GameObject> unLockFramesGBJDic = new Dictionary<int, GameObject>();
    private Dictionary<int, GameObject> lockFrameGBJDic = new Dictionary<int, GameObject>();

    private int choosenFrameID;

    public override void OnLoad()
    {
        base.OnLoad();
        // Old cells are destroyed before the lists are refilled, so reopening the picker does not
        // stack duplicate cells in the grids.
        for (int i = 0; i < unlockFramesIDList.Count; i++)
        {
            Destroy(unLockFramesGBJDic[unlockFramesIDList[i]]);
        }
        unLockFramesGBJDic.Clear();
        unlockFramesIDList.Clear();
        for (int i = 0; i < lockFramesIDList.Count; i++)
        {
            Destroy(lockFrameGBJDic[lockFramesIDList[i]]);
        }
        lockFrameGBJDic.Clear();
        lockFramesIDList.Clear();

        ///
        /// 检查解锁情况
        /// 
        foreach (KeyValuePair<int, HeadFrame> it in HeadFrame.dic)
        {
            if (CheckFrameIsUnLocked(it.Value))
            {
                unlockFramesIDList.Add(it.Key);
            }
            else
            {
                lockFramesIDList.Add(it.Key);
            }
        }


        ResourceManager.MyResMgr.AddRequest("HeadFrameChoose",
           "UI", OnLoadHeadFrame, null);
    }

    private bool CheckFrameIsUnLocked(HeadFrame config)
    {
        // An unrecognized frameNeedType falls through to the final return and counts as locked.
        HeadFrameNeedType enumType = (HeadFrameNeedType)config.frameNeedType;
        switch (enumType)
        {
            case HeadFrameNeedType.NormalOpen:
                return true;
            case HeadFrameNeedType.VIPLimit:
                // For a VIP limit, frameNeedPram1 is the minimum level. For example, a requirement
                // of 3 is met at VIP level 3.
                if (VIPManager.Instance.VIPLevel >= config.frameNeedPram1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            case HeadFrameNeedType.GainItem:
                // For an item unlock, frameNeedPram1 must be a key in TreasureInfo's invisibalDic.
                if (TreasureInfo.Instance().invisibalDic.ContainsKey(config.frameNeedPram1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            case HeadFrameNeedType.PVPRankLimit:
                // Unlocks when the best rank is numerically at or below frameNeedPram1; 0 is no
                // rank yet.
                if (ArenaManager.Instance.MyBestRank > 0 && ArenaManager.Instance.MyBestRank <= config.frameNeedPram1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
        return false;
    }

    private void OnLoadHeadFrame(Object assert, object arg)
    {
        // The same loaded prefab is instantiated for both grids; only the unlock flag passed to
        // each cell differs.
        for (int i = 0; i < unlockFramesIDList.Count; i++)
        {
            GameObject tmpObj = NGUITools.AddChild(unlockFrames_UIgrid.gameObject,
                assert as GameObject);
            tmpObj.SetActive(true);
            tmpObj.GetComponent<HeadFrameChoose>().
                InitHeadFrameChoose(unlockFramesIDList[i],
                HeadFrame.dic[unlockFramesIDList[i]].frameName, true,
                OnClickHeadFrame);
            
            unLockFramesGBJDic[unlockFramesIDList[i]] = tmpObj;
        }

        for (int i = 0; i < lockFramesIDList.Count; i++)
        {
            GameObject tmpObj = NGUITools.AddChild(lockFrames_UIgrid.gameObject,
                assert as GameObject);
            tmpObj.SetActive(true);
            tmpObj.GetComponent<HeadFrameChoose>().
                InitHeadFrameChoose(lockFramesIDList[i],
                HeadFrame.dic[lockFramesIDList[i]].frameName, false, OnClickHeadFrame);
            
            lockFrameGBJDic[lockFramesIDList[i]] = tmpObj;
        }

        // A grid is repositioned only when it has cells, and a section with no frames is hidden
        // entirely.
        if (unlockFramesIDList.Count > 0)
        {
            unlockFrames_UIgrid.Reposition();
            trUnlockFrames.gameObject.SetActive(true);
        }
        else
        {
            trUnlockFrames.gameObject.SetActive(false);
        }

        if (lockFramesIDList.Count > 0)
        {
            lockFrames_UIgrid.Reposition();
            trLockFrames.gameObject.SetActive(true);
        }
        else
        {
            trLockFrames.gameObject.SetActive(false);
        }
    }

    public void InitFrame(INTDELEGATE _choose_frame_event)
    {
        // The callback runs only after the server confirms a change, with the head frame ID the
        // server returned.
        Choose_Frame_Event = _choose_frame_event;
    }

    private void OnClickHeadFrame(int _headFrameID, Vector3 _pos)
    {
        // A key in unLockFramesGBJDic means the frame is unlocked. Choosing the frame already worn
        // just closes the picker without a request.
        if (unLockFramesGBJDic.ContainsKey(_headFrameID))
        {
            choosenFrameID = _headFrameID;
            if (choosenFrameID == PlayerInfo.Instance().headFrameID)
            {
                OnClickCloseBtn();
            }
            else
            {
                OnClickChooseHeadFrame();
            }
        }
        else
        {
            ToolTipManager.instance.ShowToolTips(HeadFrame.dic[_headFrameID].frameDesc, _pos);
        }
    }

    public void OnClickChooseHeadFrame()
    {
        // Without a heartbeat the client reconnects first and continues in the callback with its
        // result. Otherwise it continues directly as if connected.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ChooseHeadFrame);
        }
        else
        {
            OnConnect2Server_ChooseHeadFrame(true);
        }
    }

    private void OnConnect2Server_ChooseHeadFrame(bool isSuccess)
    {
        if (isSuccess)
        {
            // Removing before adding keeps exactly one subscription even if the request is sent
            // more than once.
            PublicHolder.Instance.NetWorkCallBack.Callback_Change_Head_Frame_Event -= new NetWorkCallBack.CallbackDelegate(AfterClickChooseHeadFrame);
            PublicHolder.Instance.NetWorkCallBack.Callback_Change_Head_Frame_Event += new NetWorkCallBack.CallbackDelegate(AfterClickChooseHeadFrame);
            // The wait circle stays until AfterClickChooseHeadFrame sets isHideWaitCircle.
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().ChangePlayerHeadFrame((uint)PlayerInfo.Instance().playerId, (uint)choosenFrameID, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }

    private void AfterClickChooseHeadFrame(bool isSuccess, byte[] _buffer)
    {
        // The handler unsubscribes itself so that it handles one reply per request. The wait
        // circle is hidden whatever the outcome, and a failed call does nothing more.
        PublicHolder.Instance.NetWorkCallBack.Callback_Change_Head_Frame_Event -= new NetWorkCallBack.CallbackDelegate(AfterClickChooseHeadFrame);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(_buffer);
            sysaria.player_change_headframe_resp _scoreAck =
                ProtoBuf.Serializer.Deserialize<sysaria.player_change_headframe_resp>(ms);
            if (_scoreAck.ret == 0)  //send successfully
            {
                // The picker closes before PlayerInfo is updated and the callback runs. A nonzero
                // ret is passed to ShowNetMessage instead.
                OnClickCloseBtn();
                PlayerInfo.Instance().SetPlayerHeadFrameID((int)_scoreAck.headframe);
                if (Choose_Frame_Event != null)
                {
                    Choose_Frame_Event((int)_scoreAck.headframe);
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_scoreAck.ret, 2);
            }
        }
    }

    public void OnClickCloseBtn()
    {
        Hide();
        // Closing also hides the shared black background on commonFrame.
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
    }
}
