/*
 * Holds per-channel chat history in one lazily created instance, ordered newest first. It is fed
 * from three server paths: the initial channel response (OnInitChat), replies to the player's own
 * sends (OnSendChat), and pushed messages (OnOtherChatNtf). Single entries go through AddChatInfo,
 * which keeps the order, caps the list and raises add and remove events; SetChatInfo bulk-loads
 * and re-sorts. Sending is gated by CheckCanSend, passed through ChatWordFilter, and uses the
 * reconnect-then-send pattern with a one-shot response handler. UI code reads history through dict
 * or TravelChatInfoQueue and listens on _event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class ChatManager
{
    #region delegate
    /// <summary>
    /// Raises each chat event through a method that skips the call when nothing is subscribed.
    /// </summary>
    public class ChatManagerEvent
    {
        public delegate void OnInitChatInfoResp();
        public event OnInitChatInfoResp _eventOnInitChatInfoResp;
        public delegate void OnSendChatResp(sysaria.chat_info_item_data data);
        public event OnSendChatResp _eventOnSendChatResp;
        public delegate void OnOnAddNewChatInfo(sysaria.chat_channel_id channel, sysaria.chat_info_item_data data);
        public event OnOnAddNewChatInfo _eventOnOnAddNewChatInfo;
        public delegate void OnOnRemoveLastChatInfo(sysaria.chat_channel_id channel, int nTime);
        public event OnOnRemoveLastChatInfo _eventOnOnRemoveLastChatInfo;
        public delegate void OnChatInfoNewNtf();
        public event OnChatInfoNewNtf _eventOnChatInfoNewNtf;

        public void OnInitChatInfoRespEvent()
        {
            if (_eventOnInitChatInfoResp != null)
            {
                _eventOnInitChatInfoResp();
            }
        }

        public void OnSendChatRespEvent(sysaria.chat_info_item_data data)
        {
            if (_eventOnSendChatResp != null)
            {
                _eventOnSendChatResp(data);
            }
        }

        public void OnOnAddNewChatInfoEvent(sysaria.chat_channel_id channel, sysaria.chat_info_item_data data)
        {
            if (_eventOnOnAddNewChatInfo != null)
            {
                _eventOnOnAddNewChatInfo(channel, data);
            }
        }

        public void OnOnRemoveLastChatInfoEvent(sysaria.chat_channel_id channel, int nTime)
        {
            if (_eventOnOnRemoveLastChatInfo != null)
            {
                _eventOnOnRemoveLastChatInfo(channel, nTime);
            }
        }

        public void OnChantInfoNewNtfEvent()
        {
            if (_eventOnChatInfoNewNtf != null)
            {
                _eventOnChatInfoNewNtf();
            }
        }
    }
    #endregion

    static ChatManager _Instance;
    NetWorkCallBack _nwcb;  // the callback object the push handlers are bound to
    private ChatManager()
    {
    }
    public static ChatManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ChatManager();
            }
            // Each return to the login makes a new holder; the push handlers follow its callback object.
            NetWorkCallBack nwcb = PublicHolder.Instance != null ? PublicHolder.Instance.NetWorkCallBack : null;
            // Handlers are added only when the callback object differs from the one last bound, so
            // repeated reads of Instance don't stack subscriptions. The push handlers are attached
            // only once Instance is read while a NetWorkCallBack exists.
            if (nwcb != null && nwcb != _Instance._nwcb)
            {
                _Instance._nwcb = nwcb;
                nwcb.Callback_OnInitChat += _Instance.OnInitChat;
                nwcb.Callback_OnOtherChatNtf += _Instance.OnOtherChatNtf;
            }
            return _Instance;
        }
    }

    ~ChatManager()
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnOtherChatNtf -= OnOtherChatNtf;
    }

    public ChatManagerEvent _event = new ChatManagerEvent();

    /// <summary>
    /// Set by OnInitChat; until then pushed messages are flagged but not stored.
    /// </summary>
    bool _bIsGetInitResp;
    public bool IsGetInitResp
    {
        get
        {
            return _bIsGetInitResp;
        }
        set
        {
            _bIsGetInitResp = value;
        }
    }

    Dictionary<sysaria.chat_channel_id, List<sysaria.chat_info_item_data>> _dictChatInfo = new Dictionary<sysaria.chat_channel_id, List<sysaria.chat_info_item_data>>();
    public Dictionary<sysaria.chat_channel_id, List<sysaria.chat_info_item_data>> dict
    {
        get
        {
            return _dictChatInfo;
        }
    }

    int _nCurChatTimes;
    public int CurChatTimes
    {
        get
        {
            return _nCurChatTimes;
        }
        set
        {
            _nCurChatTimes = value;
        }
    }

    // 今日剩余免费次数
    public int CurFreeChatSendTimes(sysaria.chat_channel_id channel)
    {
        // Free sends left is the first number of GameDefine entry 49 minus CurChatTimes: with a
        // limit of 10 and 3 sends made, 7. The result goes negative if the server's count passes
        // the limit.
        return (int)GameDefine.dic[49].defineNum[0] - CurChatTimes;
    }

    string _strSendChatContent = string.Empty;

    // 检查是否能发送消息
    public ChatSendCheckErrorCode CheckCanSend(sysaria.chat_channel_id channel, string strContent)
    {
        // Checks run in order and the first failure is returned: empty text, player level below
        // GameDefine entry 47, the action from entry 48 still cooling down, then more than 150 as
        // measured by ToolsUseful.GetStringByteLength.
        if (strContent.Length == 0)
        {
            return ChatSendCheckErrorCode.NoCharLimit;
        }
        int nLevelLimit = (int)GameDefine.dic[47].defineNum[0];
        if (PlayerInfo.Instance().playerLevel < nLevelLimit)
        {
            return ChatSendCheckErrorCode.LevelLimit;
        }
        int nSkillID = (int)GameDefine.dic[48].defineNum[1];
        if (!ActionManager.Instance.IsCooldownFinished(nSkillID))
        {
            return ChatSendCheckErrorCode.CDLimit;
        }
        int nCharNumLimit = ToolsUseful.GetStringByteLength(strContent);
        if (nCharNumLimit > 150)
        {
            return ChatSendCheckErrorCode.CharNumLimit;
        }
        return ChatSendCheckErrorCode.Success;
    }

    // 遍历聊天记录
    public void TravelChatInfoQueue(sysaria.chat_channel_id channel, Action<sysaria.chat_info_item_data> travelProcess)
    {
        // Visits entries in stored order, newest first; an unknown channel visits nothing.
        if (!_dictChatInfo.ContainsKey(channel))
        {
            return;
        }

        for (int i = 0; i < _dictChatInfo[channel].Count; i++)
        {
            travelProcess(_dictChatInfo[channel][i]);
        }
    }

    // 设置聊天信息
    public void SetChatInfo(sysaria.chat_channel_id channel, List<sysaria.chat_info_item_data> lstChatInfo, bool bClearCurrent = false)
    {
        // The NONE channel is ignored. With bClearCurrent the list is replaced; otherwise new
        // entries are merged. Either way the whole list is re-sorted newest first with no cap, and
        // because List.Sort is not stable, entries with equal time may swap.
        if (channel == sysaria.chat_channel_id.CHAT_CHANNEL_ID_NONE)
        {
            return;
        }
        if (!_dictChatInfo.ContainsKey(channel))
        {
            _dictChatInfo[channel] = new List<sysaria.chat_info_item_data>();
        }
        if (bClearCurrent)
        {
            _dictChatInfo[channel].Clear();
        }
        _dictChatInfo[channel].AddRange(lstChatInfo);
        _dictChatInfo[channel].Sort(delegate(sysaria.chat_info_item_data info1, sysaria.chat_info_item_data info2)
        {
            if (info1.time > info2.time)
            {
                return -1;
            }
            else if (info1.time == info2.time)
            {
                return 0;
            }
            return 1;
        });
    }

    // 增加新的聊天信息
    public void AddChatInfo(sysaria.chat_channel_id channel, sysaria.chat_info_item_data info)
    {
        if (!_dictChatInfo.ContainsKey(channel))
        {
            _dictChatInfo[channel] = new List<sysaria.chat_info_item_data>();
        }
        // Inserts before the first stored entry that is not newer, so a new entry goes ahead of
        // ones with equal time. For example, times [50, 30, 10] plus 30 gives [50, 30 new, 30,
        // 10], while 5 reaches the last index and is appended.
        for (int i = 0; i < _dictChatInfo[channel].Count; i++)
        {
            if (info.time >= _dictChatInfo[channel][i].time)
            {
                _dictChatInfo[channel].Insert(i, info);
                break;
            }
            else if (i == _dictChatInfo[channel].Count - 1)
            {
                _dictChatInfo[channel].Add(info);
                break;
            }
        }
        // An empty list skips the loop, so the entry is added here; a non-empty list always
        // received it in the loop, so it is never added twice.
        if (_dictChatInfo[channel].Count == 0)
        {
            _dictChatInfo[channel].Add(info);
        }
        // The add event fires before trimming, so on overflow listeners see the add and then a
        // removal; if the new entry was itself the oldest, it is added and removed in the same
        // call.
        _event.OnOnAddNewChatInfoEvent(channel, info);
        // Only the last, oldest entry is dropped, at most one per call, against the limit in
        // GameDefine entry 53. The removal event carries its time cast to int.
        if (_dictChatInfo[channel].Count > (int)GameDefine.dic[53].defineNum[0])
        {
            int nTime = (int)_dictChatInfo[channel][_dictChatInfo[channel].Count-1].time;
            _dictChatInfo[channel].RemoveAt(_dictChatInfo[channel].Count - 1);
            _event.OnOnRemoveLastChatInfoEvent(channel, nTime);
        }
    }

    void OnInitChat(bool isSuccess, byte[] buffer)
    {
        if (!isSuccess)
        {
            return;
        }
        System.IO.MemoryStream tempStream = new System.IO.MemoryStream(buffer);
        ProtoBuf.IExtensible _required = Serializer.Deserialize<sysaria.player_init_chat_channel_resp>(tempStream);
        if (_required is sysaria.player_init_chat_channel_resp)
        {
            sysaria.player_init_chat_channel_resp resp = (sysaria.player_init_chat_channel_resp)_required;
            // The server's send count and channel history replace the local ones; the flag is set
            // before the event so listeners already see IsGetInitResp as true.
            CurChatTimes = (int)resp.chattimes;
            SetChatInfo(resp.channelid, resp.chatvect, true);
            _bIsGetInitResp = true;
            _event.OnInitChatInfoRespEvent();
        }
    }

    sysaria.chat_channel_id _sendChannelId;
    public void Req_SendChat(sysaria.chat_channel_id channel, string strContent)
    {
        // Channel and filtered text are kept in fields because the connect callback only receives
        // a bool; a second request before the send overwrites them.
        _sendChannelId = channel;
        _strSendChatContent = ChatWordFilter.Instance().Filter(strContent);
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_SendChat);
        }
        else
        {
            OnConnect2Server_SendChat(true);
        }
    }

    void OnConnect2Server_SendChat(bool isSuccess)
    {
        if (isSuccess)
        {
            // Remove then add leaves a single subscription; OnSendChat removes it again when the
            // reply arrives.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnSendChat -= OnSendChat;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnSendChat += OnSendChat;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().Req_SendChat((uint)PlayerInfo.Instance().playerId, _sendChannelId, _strSendChatContent, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    void OnSendChat(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnSendChat -= OnSendChat;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        System.IO.MemoryStream tempStream = new System.IO.MemoryStream(buffer);
        ProtoBuf.IExtensible _required = Serializer.Deserialize<sysaria.player_chat_content_resp>(tempStream);
        if (_required is sysaria.player_chat_content_resp)
        {
            sysaria.player_chat_content_resp resp = (sysaria.player_chat_content_resp)_required;
            if (resp.ret == 0)
            {
                // The send count is taken from the server, and any resource in resvect is passed
                // to ResetItemCount with the server's count.
                CurChatTimes = (int)resp.chattimes;
                if (resp.resvect != null)
                {
                    TreasureInfo.Instance().ResetItemCount((int)resp.resvect.resid, (int)resp.resvect.count);
                }
                // Returned entries go through AddChatInfo one by one, so each keeps the order,
                // fires the add event and may trim the oldest.
                for (int i = 0; i < resp.chatvect.Count; i++)
                {
                    AddChatInfo(resp.channelid, resp.chatvect[i]);
                }
                // Plays the same action id that CheckCanSend tests, so the send cooldown starts
                // only after the server accepts the message.
                int skillID = (int)GameDefine.dic[48].defineNum[1];
                ActionManager.Instance.PlayAction(skillID);
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2f);
            }
        }
    }

    bool _bChatNewNtfCheck;
    public bool ChatNewNtfCheck
    {
        get
        {
            return _bChatNewNtfCheck;
        }
        set
        {
            _bChatNewNtfCheck = value;
        }
    }

    // 消息推送
    void OnOtherChatNtf(bool isSucess, byte[] buffer)
    {
        if (!isSucess)
        {
            return;
        }
        System.IO.MemoryStream tempStream = new System.IO.MemoryStream(buffer);
        sysaria.player_chat_info_notify info = Serializer.Deserialize<sysaria.player_chat_info_notify>(tempStream);
        // Before the initial response, pushed entries are dropped rather than queued; the flag and
        // event still fire so the UI can mark new messages.
        if (_bIsGetInitResp)
        {
            for (int i = 0; i < info.chatvect.Count; i++)
            {
                AddChatInfo(info.channelid, info.chatvect[i]);
            }
        }
        ChatNewNtfCheck = true;
        _event.OnChantInfoNewNtfEvent();
    }

    //增加测试代码
    public void TestCode()
    {
        // Builds a local world-channel entry with time 1 and content repeated one to three times
        // at random, then passes it through AddChatInfo, so it raises the same events and cap as
        // real messages and sorts after any later entry.
        sysaria.chat_info_item_data info = new sysaria.chat_info_item_data();
        info.headframe = 1;
        info.headimg = 2;
        info.nick = "nick" + 1;
        info.playerid = 1;
        info.time = 1;
        info.content = "这圣诞节饭我也射手粉色发代收代付速度发速度发萨芬速度发";
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            info.content += "这圣诞节饭我也射手粉色发代收代付速度发速度发萨芬速度发";
        }
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            info.content += "这圣诞节饭我也射手粉色发代收代付速度发速度发萨芬速度发";
        }
        AddChatInfo(sysaria.chat_channel_id.CHAT_CHANNEL_ID_WORLD, info);
    }
}
