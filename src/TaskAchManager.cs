/*
 * Keeps the client's list of in-progress tasks and completed task ids, and syncs both with the
 * server. A lazily created shared instance holds a dictionary of active items keyed by task id and
 * a list of completed ids; CheckCanOpen and CheckTaskIsComplete combine these with MissionConfig
 * data. Each server request first reconnects if no heartbeat is running, then subscribes a
 * one-shot reply handler, shows a wait circle and sends. The handler unsubscribes, hides the
 * circle, deserializes the protobuf reply, updates the shared state and raises an event on the
 * nested TaskAchMgrEvent.
 */
using ClientProvider;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using sysaria;

public class TaskAchManager
{
    /// <summary>
    /// Backing field for Instance, created on first read.
    /// </summary>
    private static TaskAchManager _Instance;
    /// <summary>
    /// Active task items keyed by task id: rebuilt by OnGetAllTaskItem, and shrunk and extended by
    /// OnGetTaskAward.
    /// </summary>
    private Dictionary<int, task_item_info> _dictItems = new Dictionary<int, task_item_info>();
    /// <summary>
    /// Completed task ids, which CheckCanOpen treats as met prerequisites; replaced by the server
    /// list and appended to on each award.
    /// </summary>
    private List<uint> _lstCompleteTask = new List<uint>();
    /// <summary>
    /// Carries the task id from Req_GetTaskAward to the reconnect callback, which receives only a
    /// success flag.
    /// </summary>
    private int _nSendId = 0;
    public TaskAchMgrEvent _event = new TaskAchMgrEvent();

    public TaskAchManager()
    {
    }

    public static TaskAchManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new TaskAchManager();
            }
            return _Instance;
        }
    }

    public Dictionary<int, task_item_info> DictItems
    {
        get { return _dictItems; }
    }

    /// <summary>
    /// Replaces _dictItems with 15 random entries drawn from MissionConfig, for testing without the
    /// server.
    /// </summary>
    public void TestData()
    {
        MissionConfig.load();

        _dictItems.Clear();
        for (int index = 0; index < 15; ++index)
        {
            task_item_info info = new task_item_info();
            // i counts down once per config entry and the entry where it hits zero is taken, e.g.
            // i = 3 picks the third entry; if that key is already used, i++ brings it back to 1 so
            // the next entry is tried.
            int i = Random.Range(0, MissionConfig.dic.Count - 5);
            foreach (KeyValuePair<int, MissionConfig> pair in MissionConfig.dic)
            {
                i--;
                if (i == 0)
                {
                    if (_dictItems.ContainsKey(pair.Key))
                    {
                        i++;
                        continue;
                    }
                    info.taskid = (uint)pair.Key;
                    break;
                }
            }
            info.mprogparam1 = (uint)(index + 1);
            // Range(0, 100) yields 0 to 99, so this branch runs for 51 of 100 values; e.g. index 2
            // gives progress 3 against 12, otherwise 3 against 3, and only the equal case sets
            // state 0.
            if (Random.Range(0, 100) <= 50)
            {
                info.mprogparam2 = (uint)(index + 10);
            }
            else
            {
                info.mprogparam2 = (uint)(index + 1);
            }
            if (info.mprogparam1 == info.mprogparam2)
            {
                info.state = 0;
            }
            _dictItems.Add((int)info.taskid, info);
        }
    }

    #region opt func
    public bool CheckCanOpen(int nTaskId)
    {
        if (!MissionConfig.dic.ContainsKey(nTaskId))
            return false;
        MissionConfig config = MissionConfig.dic[nTaskId];

        return CheckCanOpen(config);
    }

    /// <summary>
    /// A task can open only if at least one MissionGroupOpen entry is zero or already completed,
    /// and the level or guide condition below also holds; an empty array leaves b false and returns
    /// false.
    /// </summary>
    public bool CheckCanOpen(MissionConfig config)
    {
        bool b1 = false, b2 = true, b = false;
        for (int index = 0; index < config.MissionGroupOpen.Length; ++index)
        {
            // OR-ing b1 (false) changes nothing, so only satisfied entries can set b; e.g. {101,
            // 102} with 102 completed passes.
            if (config.MissionGroupOpen[index] != 0 && !_lstCompleteTask.Contains((uint)config.MissionGroupOpen[index]))
            {
                b |= b1;
            }
            else
            {
                b |= b2;
            }
        }
        if (!b)
            return false;

        // Type 1 compares against player level, type 2 against the current guide sequence id; any
        // other type falls through to false.
        if (config.MissionGroupOpenType == 1)
        {
            if (PlayerInfo.Instance().playerLevel >= config.MissionGroupOpenPram)
                return true;
        }
        else if (config.MissionGroupOpenType == 2)
        {
            if (GuideManager.Instance.GetCurRunSeqId >= config.MissionGroupOpenPram)
                return true;
        }

        return false;
    }

    public bool CheckTaskIsComplete(int nTaskId)
    {
        if (!_dictItems.ContainsKey(nTaskId) ||
            !MissionConfig.dic.ContainsKey(nTaskId))
            return false;

        MissionConfig config = MissionConfig.dic[nTaskId];
        if (!CheckCanOpen(config))
            return false;

        // Pram2, when positive, overrides Pram1 as the target.
        int needValue = config.MissionCompletePram1;

        if (config.MissionCompletePram2 > 0)
            needValue = config.MissionCompletePram2;

        // Equality is exact: with a target of 5, progress 5 is complete but 6 is not; a target of
        // 0 never completes.
        if (needValue > 0 && _dictItems[nTaskId].mprogparam1 == (uint)needValue)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 得到成就列表
    /// <summary>
    /// 向服务器请求所有任务数据
    /// </summary>
    public void Req_GetAllTaskItem()
    {
        // Without a heartbeat the request is sent from the reconnect callback instead of directly.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GetAllTaskItem);
        else
            OnConnect2Server_GetAllTaskItem(true);
    }

    /// <summary>
    /// 重连服务器回调
    /// </summary>
    private void OnConnect2Server_GetAllTaskItem(bool isSuccess)
    {
        if (isSuccess)
        {
            // Removing before adding keeps the handler attached once even if requests are
            // repeated.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetAllTaskItem -= OnGetAllTaskItem;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetAllTaskItem += OnGetAllTaskItem;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

            ClientAssistant.Instance().Req_GetAllTaskItem((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            // Text reads "Please check your network connection!", shown for 2 seconds.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    /// <summary>
    /// 向服务器请求所有任务数据的回调
    /// </summary>
    private void OnGetAllTaskItem(bool isSuccess, byte[] buffer)
    {
        // The handler detaches itself and hides the wait circle before the success check, so both
        // also happen on failure.
        PublicHolder.Instance.NetWorkCallBack.Callback_OnGetAllTaskItem -= OnGetAllTaskItem;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess) return;

        MemoryStream ms = new MemoryStream(buffer);
        player_get_all_taskitem_resp response = ProtoBuf.Serializer.Deserialize<player_get_all_taskitem_resp>(ms);

        if (response.ret == 0)
        {
            _dictItems.Clear();

            for (int index = 0; index < response.itemvect.Count; ++index)
            {
                // Items in state 1 are not kept as active.
                if (response.itemvect[index].state == 1)
                    continue;
                _dictItems.Add((int)response.itemvect[index].taskid, response.itemvect[index]);
            }

            // The list now refers to the response's own list, so later awards append to it.
            _lstCompleteTask = response.finvect;

            _event.OnGetAllTaskItemEvent();
        }
        else
        {
            // On a non-zero ret, the ret code itself is passed to the message display.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(response.ret, 2.0f);
        }
    }
    #endregion

    #region 领成就奖励
    /// <summary>
    /// 向服务器请求领取任务奖励
    /// </summary>
    public void Req_GetTaskAward(int nTaskId)
    {
        // Stored because the reconnect path cannot pass the id along.
        _nSendId = nTaskId;

        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GetTaskAward);
        else
            OnConnect2Server_GetTaskAward(true);
    }

    /// <summary>
    /// 重连服务器回调
    /// </summary>
    private void OnConnect2Server_GetTaskAward(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetTaskAward -= OnGetTaskAward;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetTaskAward += OnGetTaskAward;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

            ClientAssistant.Instance().Req_GetTaskAward((uint)PlayerInfo.Instance().playerId, (uint)_nSendId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    private void OnGetTaskAward(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnGetTaskAward -= OnGetTaskAward;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess) return;

        MemoryStream ms = new MemoryStream(buffer);
        player_receive_task_award_resp response = ProtoBuf.Serializer.Deserialize<player_receive_task_award_resp>(ms);

        if (response.ret == 0)
        {
            // Level before the award, compared against the new level further down to detect a
            // level-up.
            int curLevel = PlayerInfo.Instance().playerLevel;

            PlayerInfo.Instance().SetPlayerLevel((int)response.level);
            PlayerInfo.Instance().SetPlayerExp((int)response.exp);

            for (int index = 0; index < response.itemvect.Count; ++index)
                TreasureInfo.Instance().AddItem((int)response.itemvect[index].itemid, (int)response.itemvect[index].itemnum);

            // The awarded task moves from the active items to the completed list, where it can
            // unlock later tasks in CheckCanOpen.
            _dictItems.Remove((int)response.taskid);
            _lstCompleteTask.Add(response.taskid);

            if (response.newtask != null)
            {
                for (int index = 0; index < response.newtask.Count; ++index)
                {
                    _dictItems.Add((int)response.newtask[index].taskid, response.newtask[index]);
                }
            }

            // For example, going from level 4 to 6 shows the frame with 6, 4, the level-up award
            // and the received items.
            if ((int)response.level - curLevel > 0)
                PlayerLevelUpManager.Instance.ShowLevelUpFrame((int)response.level, curLevel,
                    response.lvlupaward, response.itemvect);

            // Raised only after all state above is updated, so listeners see the new items and
            // level.
            _event.OnGetTaskAwardEvent(response);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(response.ret, 2.0f);
        }
    }
    #endregion

    /// <summary>
    /// Wraps the two notifications TaskAchManager raises after applying server replies.
    /// </summary>
    public class TaskAchMgrEvent
    {
        public delegate void OnGetAllTaskItem();
        public delegate void OnGetTaskAward(sysaria.player_receive_task_award_resp awardInfo);

        public event OnGetAllTaskItem _eventOnGetAllTaskItem;
        public event OnGetTaskAward _eventOnGetTaskAward;

        public void OnGetAllTaskItemEvent()
        {
            // The null check makes raising with no subscribers a no-op.
            if (_eventOnGetAllTaskItem != null)
                _eventOnGetAllTaskItem();
        }

        public void OnGetTaskAwardEvent(sysaria.player_receive_task_award_resp awardInfo)
        {
            if (_eventOnGetTaskAward != null)
                _eventOnGetTaskAward(awardInfo);
        }
    }
}
