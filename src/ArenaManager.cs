/*
 * Keeps the client-side arena state and sends each arena request to the server. The state covers
 * the defence lineup, ranks, remaining challenges, the challenge cooldown, opponents, records and
 * the current match. Every public Req_ method follows one chain. If the heartbeat flag is off, it
 * asks ClientAssistant to reconnect and passes an OnConnected_ callback; otherwise it calls that
 * callback directly with true. The callback starts the heartbeat if needed, attaches a response
 * handler and sends the request. The handler detaches itself, decodes the protobuf reply, updates
 * the fields and raises the matching event on _event. Values that a request needs after the
 * reconnect are parked in fields, because the callbacks receive only a bool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime;
using System.Linq;
using UnityEngine;
using wind_common;
using sysaria;
using ClientProvider;
using ProtoBuf;

public class ArenaManager{

    /// <summary>
    /// Holds one notification per kind of server reply. Each one pairs a private delegate with a
    /// public event whose add and remove combine into it. A public raise method does nothing when
    /// no handler is attached, so any code that can reach _event can also fire these notifications.
    /// </summary>
    public class AreanManagerEvent
    {
        public delegate void OnChangeDefSeq();
        private OnChangeDefSeq _onChangeDefSeq;
        public event OnChangeDefSeq _eventOnChangeDefSeq
        {
            add
            {
                _onChangeDefSeq += value;
            }
            remove
            {
                _onChangeDefSeq -= value;
            }
        }
        /// <summary>
        /// Raised after the server accepts a new defence lineup and _lstDefArray has been rebuilt
        /// from the reply.
        /// </summary>
        public void OnChangeDefSeqEvent()
        {
            if (_onChangeDefSeq != null)
                _onChangeDefSeq();
        }

        public delegate void OnGainRecordList();
        private OnGainRecordList _onGainRecordList;
        public event OnGainRecordList _eventOnGainRecordList
        {
            add
            {
                _onGainRecordList += value;
            }
            remove
            {
                _onGainRecordList -= value;
            }
        }
        /// <summary>
        /// Raised after _lstRecord has been replaced with the record list from the server.
        /// </summary>
        public void OnGainRecordListEvent()
        {
            if (_onGainRecordList != null)
                _onGainRecordList();
        }

        public delegate void OnGainArenaInitInfo();
        private OnGainArenaInitInfo _onGainArenaInitInfo;
        public event OnGainArenaInitInfo _eventOnGainArenaInitInfo
        {
            add
            {
                _onGainArenaInitInfo += value;
            }
            remove
            {
                _onGainArenaInitInfo -= value;
            }
        }
        /// <summary>
        /// Raised after the init-info reply has been copied into challenge count, ranks, opponents
        /// and cooldown.
        /// </summary>
        public void OnGainArenaInitInfo_Event()
        {
            if (_onGainArenaInitInfo != null)
                _onGainArenaInitInfo();
        }

        public delegate void OnGainStartArenaChallengeResp();
        private OnGainStartArenaChallengeResp _onGainStartArenaChallengeResp;
        public event OnGainStartArenaChallengeResp _eventOnGainStartArenaChallengeResp
        {
            add
            {
                _onGainStartArenaChallengeResp += value;
            }
            remove
            {
                _onGainStartArenaChallengeResp -= value;
            }
        }
        /// <summary>
        /// Raised last in the start-challenge success path, after the scene load to "Loading" has
        /// been requested and the object pool cleared.
        /// </summary>
        public void OnGainStartArenaChallengeRespEvent()
        {
            if (_onGainStartArenaChallengeResp != null)
                _onGainStartArenaChallengeResp();
        }


        public delegate void OnChallengeEndResp(player_arena_challenge_end_resp endInfo);
        private OnChallengeEndResp _onChallengeEndResp;
        public event OnChallengeEndResp _eventOnChallengeEndResp
        {
            add
            {
                _onChallengeEndResp += value;
            }
            remove
            {
                _onChallengeEndResp -= value;
            }
        }
        /// <summary>
        /// Passes the whole end-of-challenge reply to listeners. By then, its awards have already
        /// been added to TreasureInfo.
        /// </summary>
        public void OnChallengeEndRespEvent(player_arena_challenge_end_resp endInfo)
        {
            if (_onChallengeEndResp != null)
                _onChallengeEndResp(endInfo);
        }

        public delegate void OnClearChallengeCD();
        private OnClearChallengeCD _onClearChallengeCD;
        public event OnClearChallengeCD _eventOnClearChallengeCD
        {
            add
            {
                _onClearChallengeCD += value;
            }
            remove
            {
                _onClearChallengeCD -= value;
            }
        }
        public void OnClearChallengeCDEvent()
        {
            if (_onClearChallengeCD != null)
                _onClearChallengeCD();
        }
    }
    /// <summary>
    /// Shared event hub; listeners subscribe here to learn when each arena reply has been applied.
    /// </summary>
    public AreanManagerEvent _event = new AreanManagerEvent();


    #region 内部变量
    private static ArenaManager _Instance;
    /// <summary>
    /// Lazily created on first access and kept for the life of the program; the request methods
    /// below also reach their own data through it.
    /// </summary>
    public static ArenaManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ArenaManager();
            }
            return _Instance;
        }
    }


    /// <summary>
    /// Defence lineup as hero ids, one per slot, with 0 used for an emptied slot.
    /// Req_SetHeroLevelTeam reads indexes 0 to 2, so the list must hold three entries first.
    /// </summary>
    List<int> _lstDefArray = new List<int>();
    public List<int> LstDefArray
    {
        get { return _lstDefArray; }
    }



    int _nCurCanChallengeTime;
    public int CurCanChallengeTime
    {
        get { return _nCurCanChallengeTime; }
        set { _nCurCanChallengeTime = value; }
    }
    /// <summary>
    /// Not stored here: it reads the first defineNum of entry 41 in GameDefine.dic on each call and
    /// truncates it to int.
    /// </summary>
    public int MaxCanChallengeTime
    {
        get
        {
            return (int)GameDefine.dic[41].defineNum[0];
        }
    }


    int _nMyRank;
    public int MyRank
    {
        get { return _nMyRank; }
        set { _nMyRank = value; }
    }

    int _nMyBestRank;
    public int MyBestRank
    {
        get { return _nMyBestRank; }
    }




    /// <summary>
    /// Replaced wholesale by each record reply, so a caller holding the old reference keeps a list
    /// that has been emptied.
    /// </summary>
    List<arena_challenge_rec_item> _lstRecord = new List<arena_challenge_rec_item>();
    public List<arena_challenge_rec_item> LstRecord
    {
        get { return _lstRecord; }
    }


    /// <summary>
    /// Like _lstRecord, cleared and then swapped for the reply's own enemy list on each init-info
    /// reply.
    /// </summary>
    List<player_arena_init_info_item> _lstChallengedPlayers = new List<player_arena_init_info_item>();
    public List<player_arena_init_info_item> LstChallengedPlayers
    {
        get { return _lstChallengedPlayers; }
    }

    /// <summary>
    /// Together with _nCurLeftChallengeCDSec, this records the cooldown as a server value plus the
    /// local time it arrived. The remaining time can then be worked out later without asking again.
    /// </summary>
    DateTime _dtGainLeftChallengeCDSecTime = DateTime.Now;
    int _nCurLeftChallengeCDSec;


    #endregion

    #region 战斗相关

    /// <summary>
    /// Rival chosen by Req_AgainstPlayer. It is kept so the connect callback can send it, and sent
    /// again in the end-of-challenge request. It is reset to 0 only when the start request is
    /// refused.
    /// </summary>
    int _nRivalPlayerId;

    List<player_herobrief_item> _lstPVPChallengeHeros = new List<player_herobrief_item>();
    public List<player_herobrief_item> LstPVPChallengeHeros
    {
        get { return _lstPVPChallengeHeros; }
    }

    /// <summary>
    /// Match id from the start-challenge reply; it is sent back unchanged in the end-of-challenge
    /// request.
    /// </summary>
    public string _strChallengeUniqueId = string.Empty;

    /// <summary>
    /// Copies the rival heroes' ids in list order; an empty rival list gives an empty array.
    /// </summary>
    public int[] GetLstPvPChallengeHerosID()
    {
        List<int> idList = new List<int>();

        for (int i = 0; i < LstPVPChallengeHeros.Count; i++)
        {
            idList.Add((int)LstPVPChallengeHeros[i].heroid);
        }

        return idList.ToArray();
    }
    /// <summary>
    /// Linear search by hero id; returns the first match, or null when the id is not among the
    /// rival heroes.
    /// </summary>
    public player_herobrief_item GetChallengeHeroInfo(int nHeroId)
    {
        for (int i = 0; i < LstPVPChallengeHeros.Count; i++)
        {
            if ((int)LstPVPChallengeHeros[i].heroid == nHeroId)
            {
                return LstPVPChallengeHeros[i];
            }
        }
        return null;
    }

    #endregion
    /// <summary>
    /// 是否英雄在防守阵容
    /// </summary>
    /// <param name="nHeroId"></param>
    /// <returns></returns>
    public bool isHeroInTeam(int nHeroId)
    {
        // Same result as IsInDefArray. Passing 0 matches any emptied slot.
        for (int i = 0; i < _lstDefArray.Count; i++)
        {
            if (nHeroId == _lstDefArray[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取防守队列战斗力
    /// </summary>
    /// <returns></returns>
    public int GetDefArrayPower()
    {
        // Sums GeneratePower over lineup slots whose id is a key in heroProperDic. Ids that are
        // not keys, such as an emptied 0 slot, add nothing. For example, heroes of 1200 and 900
        // plus an empty slot give 2100.
        int nTemp = 0;
        for (int i = 0; i < _lstDefArray.Count; i++)
        {
            if (HeroInfo.Instance().heroProperDic.ContainsKey(_lstDefArray[i]))
            {
                nTemp += HeroInfo.Instance().heroProperDic[_lstDefArray[i]].GeneratePower();                
            }
        }
        return nTemp;
    }

    public bool IsInDefArray(int nHeroId)
    {
        if (_lstDefArray.Contains(nHeroId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stored seconds minus whole seconds elapsed since they arrived, floored at 0. For example,
    /// 300 received and 120.7 elapsed truncates to 120, giving 180. With 400 elapsed the result is
    /// -100, which returns 0.
    /// </summary>
    public int GetCurLeftChallengeCDSec()
    {
        int nTemp = _nCurLeftChallengeCDSec - (int)((DateTime.Now - _dtGainLeftChallengeCDSecTime).TotalSeconds);
        if (nTemp <= 0)
        {
            nTemp = 0;
        }
        return nTemp;
    }

    //----初始化防守英雄列表信息
    public void InitDefArray(player_init_extrainfo_resp stAck)
    {
        // Clears before adding, so the lineup always has exactly three slots in server order, with
        // no leftovers from an earlier call.
        _lstDefArray.Clear();
        _lstDefArray.Add((int)stAck.defend_hero_1);
        _lstDefArray.Add((int)stAck.defend_hero_2);
        _lstDefArray.Add((int)stAck.defend_hero_3);
    }
    //设置英雄离开阵容
    public void Req_SetHeroLevelTeam(int _heroID)
    {
        // Zeroes only the first slot holding the hero. If the hero is not in the lineup, the
        // unchanged lineup is still sent.
        for (int i = 0; i < Instance.LstDefArray.Count; i++)
        {
            if (Instance.LstDefArray[i] == _heroID)
            {
                Instance.LstDefArray[i] = 0;
                break;
            }
        }
        // Sends all three slots because the server request always sets the whole lineup. The local
        // list was already edited above, before the server answers.
        Instance.Req_ChangeDefSeq(Instance.LstDefArray[0], Instance.LstDefArray[1], Instance.LstDefArray[2]);
    }
    /// <summary>
    /// Parking fields read by OnConnected_ChangeDefArray after a possible reconnect.
    /// Req_ArenaChallengeEnd also reuses them for the rival id, time taken and result.
    /// </summary>
    int sentHeroID = 0;
    int sentHeroID1 = 0;
    int sentHeroID2 = 0;
    /// <summary>
    /// 更改防守序列
    /// </summary>
    /// <param name="nHeroId0"></param>
    /// <param name="nHeroId1"></param>
    /// <param name="nHeroId2"></param>
    public void Req_ChangeDefSeq(int nHeroId0, int nHeroId1, int nHeroId2)
    {
        sentHeroID = nHeroId0;
        sentHeroID1 = nHeroId1;
        sentHeroID2 = nHeroId2;
        Debug.Log("ChangeDefSeq: " + nHeroId0 + " : " + nHeroId1 + " : " + nHeroId2);
        // If the heartbeat is not running, the request waits for a reconnect; otherwise it goes
        // out at once through the same callback with success set to true.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_ChangeDefArray);
        }
        else
        {
            OnConnected_ChangeDefArray(true);
        }
    }
    private void OnConnected_ChangeDefArray(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        // Detaches itself from the global connect event so a later reconnect does not resend this
        // request.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_ChangeDefArray;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // Removing before adding leaves exactly one subscription, even if this runs twice
            // before a reply arrives.
            PublicHolder.Instance.NetWorkCallBack.Callback_ChangeDefArray -= OnChangeDefArray;
            PublicHolder.Instance.NetWorkCallBack.Callback_ChangeDefArray += OnChangeDefArray;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // Sends the parked ids, not the method arguments, so the values set in
            // Req_ChangeDefSeq are the ones used.
            ClientAssistant.Instance().Req_ChangeDefArray((uint)PlayerInfo.Instance().playerId, sentHeroID, sentHeroID1, sentHeroID2, true);
        }
        else
        {
            // Without a connection, nothing is sent and only a network message is shown; the
            // parked ids stay as they were.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    private void OnChangeDefArray(bool isSuccess, byte[] _buffer)
    {
        // One-shot handler: it detaches before anything else, so each sent request is answered by
        // one call.
        PublicHolder.Instance.NetWorkCallBack.Callback_ChangeDefArray -= OnChangeDefArray;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream buffer = new MemoryStream(_buffer);
        player_defend_array_set_resp ack = Serializer.Deserialize<player_defend_array_set_resp>(buffer);
        // A ret of 0 is success. The local lineup is then rebuilt from the server's reply rather
        // than from the values sent, and listeners are notified. Any other ret is shown as a
        // message and leaves the lineup unchanged.
        if (ack.ret == 0)
        {
            _lstDefArray.Clear();
            _lstDefArray.Add((int)ack.array_hero_1);
            _lstDefArray.Add((int)ack.array_hero_2);
            _lstDefArray.Add((int)ack.array_hero_3);
            _event.OnChangeDefSeqEvent();
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(ack.ret, 2);
        }
    }

    //----获取竞技场初始化信息
    public void Req_AreaInitInfo()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_OnArenaInitInfo);
        }
        else
        {
            OnConnected_OnArenaInitInfo(true);
        }
    }
    private void OnConnected_OnArenaInitInfo(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnArenaInitInfo;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_GainArenaInitInfo -= OnArenaInitInfo;
            PublicHolder.Instance.NetWorkCallBack.Callback_GainArenaInitInfo += OnArenaInitInfo;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ArenaInitInfo((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    private void OnArenaInitInfo(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_GainArenaInitInfo -= OnArenaInitInfo;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
        {
            return;
        }

        MemoryStream buffer = new MemoryStream(_buffer);
        player_arena_init_info_resp ack = Serializer.Deserialize<player_arena_init_info_resp>(buffer);

        // Server values overwrite local ones, including the CurCanChallengeTime that was
        // decremented when a challenge started.
        _nCurCanChallengeTime = (int)ack.times;
        _nMyRank = (int)ack.selfboard;
        _nMyBestRank = (int)ack.historyboard;

        _lstChallengedPlayers.Clear();
        _lstChallengedPlayers = ack.enemy;

        // Restarts the cooldown clock: GetCurLeftChallengeCDSec measures elapsed time from this
        // moment.
        _nCurLeftChallengeCDSec = (int)ack.nextenemy;
        _dtGainLeftChallengeCDSecTime = DateTime.Now;

        _event.OnGainArenaInitInfo_Event();
    }

    //----请求刷新对手
    public void Req_GetNewRival()
    {        
        // There is no separate refresh request: new opponents arrive with a fresh init-info fetch.
        Req_AreaInitInfo();
    }


    //---------获取挑战记录
    public void Req_GetAgainstRecord()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_OnArenaAgainstRecord);
        }
        else
        {
            OnConnected_OnArenaAgainstRecord(true);
        }
    }
    private void OnConnected_OnArenaAgainstRecord(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnArenaAgainstRecord;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaAgainstRecordList -= OnArenaAgainstRecordList;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaAgainstRecordList += OnArenaAgainstRecordList;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ArenaAgainstRecordList((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    private void OnArenaAgainstRecordList(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaAgainstRecordList -= OnArenaAgainstRecordList;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream buffer = new MemoryStream(_buffer);
        player_view_arena_challenge_rec_resp ack = Serializer.Deserialize<player_view_arena_challenge_rec_resp>(buffer);

        _lstRecord.Clear();
        // The reply's list becomes the stored list; the record count is whatever the server sent.
        _lstRecord = ack.viewvect;
        _event.OnGainRecordListEvent();
    }

    #region 战斗过程
    /// <summary>
    /// 挑战竞技场某玩家
    /// </summary>
    public void Req_AgainstPlayer(int nAgainstPlayerId)
    {
        // Stored first because the connect callback takes only a bool and must read the rival from
        // this field.
        _nRivalPlayerId = nAgainstPlayerId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_OnStartAreanAgainst);
        }
        else
        {
            OnConnected_OnStartAreanAgainst(true);
        }
    }
    private void OnConnected_OnStartAreanAgainst(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnStartAreanAgainst;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_OnStartArenaChallengeResp -= OnStartArenaAgainst;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnStartArenaChallengeResp += OnStartArenaAgainst;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ArenaChallengePlayer((uint)PlayerInfo.Instance().playerId, (uint)_nRivalPlayerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    private void OnStartArenaAgainst(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnStartArenaChallengeResp -= OnStartArenaAgainst;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        MemoryStream buffer = new MemoryStream(_buffer);
        player_arena_start_challenge_resp ack = Serializer.Deserialize<player_arena_start_challenge_resp>(buffer);
        // On success, the match id and rival heroes are stored and the player's battle order is
        // added to HeroIDList. The mode flags are then set, the remaining count lowered, the
        // frames collected and the loading scene started.
        if (ack.ret == 0)
        {
            _strChallengeUniqueId = ack.uuid;
            _lstPVPChallengeHeros = ack.enemy;

            //对战序列
            for (int i = 0; i < BattleSeqMgr.Instance[BattleSeqType.PlayerBattleSeq].SeqCount(); i++)
            {
                // Slots holding 0 are skipped. HeroIDList is appended to, not cleared here.
                if (BattleSeqMgr.Instance[BattleSeqType.PlayerBattleSeq][i] != 0)
                {
                    PublicHolder.Instance.GlobalData.HeroIDList.Add(BattleSeqMgr.Instance[BattleSeqType.PlayerBattleSeq][i]);
                }
            }
            //记录竞技场模式为非无尽        
            CopyInfo.Instance().isEndlessMode = false;
            //记录竞技场模式
            CopyInfo.Instance().isPVPMode = true;

            //修改临时剩余挑战次数
            Instance.CurCanChallengeTime -= 1;   
            //完全回收对象池
            CommonUIManager.Instance.CollectFrame();
            //场景加载
            PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";
            PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;
            // Opens the "Loading" scene, which is given "game" as the target and a 0.5 second
            // delay through GlobalData.
            Application.LoadLevel("Loading");
            ObjectPool.Instance().Clear();
            _event.OnGainStartArenaChallengeRespEvent();
        }
        else
        {
            // A refused start forgets the rival, so a later end request would send 0 as the rival
            // id.
            _nRivalPlayerId = 0;
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(ack.ret, 2);
        }
    }

    /// <summary>
    ///竞技场挑战结束
    /// </summary>
    public void Req_ArenaChallengeEnd(int consumeTime, int isVictory)
    {
        // Reuses the lineup parking fields: rival id, time taken and the victory flag go out as
        // the three uint values in the end request.
        sentHeroID = _nRivalPlayerId;
        sentHeroID1 = consumeTime;
        sentHeroID2 = isVictory;
        // Runs before any send, so myGameopaccum holds loaded data when
        // OnConnected_OnArenaChallengeEnd passes it along.
        GameManager.self.LoadOpaData();
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_OnArenaChallengeEnd);
        }
        else
        {
            OnConnected_OnArenaChallengeEnd(true);
        }
    }
    private void OnConnected_OnArenaChallengeEnd(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnArenaChallengeEnd;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaChallengeEnd -= OnArenaChallengeEnd;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaChallengeEnd += OnArenaChallengeEnd;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // The match id from the start reply ties this result to that challenge.
            ClientAssistant.Instance().Req_ArenaChallengeEnd((uint)PlayerInfo.Instance().playerId, _strChallengeUniqueId, (uint)sentHeroID, (uint)sentHeroID1, (uint)sentHeroID2,GameManager.self.myGameopaccum, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    private void OnArenaChallengeEnd(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaChallengeEnd -= OnArenaChallengeEnd;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        MemoryStream buffer = new MemoryStream(_buffer);
        player_arena_challenge_end_resp ack = Serializer.Deserialize<player_arena_challenge_end_resp>(buffer);

        if (ack.ret == 0)
        {
            Debug.Log("<color=yellow>[ToDo]</color>---结束消息");
            for (int i = 0; i < ack.awardvect.Count; i++)
            {
                // Each award is added to the inventory by item id and count before listeners see
                // the reply.
                TreasureInfo.Instance().AddItem((int)ack.awardvect[i].itemid, (int)ack.awardvect[i].itemnum);
            }
            _event.OnChallengeEndRespEvent(ack);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(ack.ret, 2);
        }
        // PvP mode is cleared on both a successful reply and an error ret. An unsuccessful
        // transport result returns early and leaves it set.
        CopyInfo.Instance().isPVPMode = false;
    }
    #endregion

    #region 其它功能

    //--清除上一次挑战冷却
    public void Req_ArenaClearChallengeCD()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_OnArenaClearChallengeCD);
        }
        else
        {
            OnConnected_OnArenaClearChallengeCD(true);
        }
    }
    private void OnConnected_OnArenaClearChallengeCD(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnArenaClearChallengeCD;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaClearChallengeCD -= OnArenaClearChallengeCD;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaClearChallengeCD += OnArenaClearChallengeCD;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ArenaClearChallengeCD((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    private void OnArenaClearChallengeCD(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnArenaClearChallengeCD -= OnArenaClearChallengeCD;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream buffer = new MemoryStream(_buffer);
        player_arena_clear_challengecdtime_resp ack = Serializer.Deserialize<player_arena_clear_challengecdtime_resp>(buffer);
        if (ack.ret == 0)
        {
            // The cooldown restarts from the server's new value, normally expected to be 0, and is
            // timed from now.
            _nCurLeftChallengeCDSec = (int)ack.nextenemy;
            _dtGainLeftChallengeCDSecTime = DateTime.Now;
            // Replaces the local diamond total with the server's figure instead of subtracting a
            // cost locally.
            BankInfo.Instance().ResetDiamond((int)ack.diamond);
            _event.OnClearChallengeCDEvent();
        }
        else
        {
            // Any non-zero ret is passed to ShowNetMessage, and the cooldown and diamonds stay as
            // they were.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(ack.ret, 2);
        }
    }
    #endregion
}
