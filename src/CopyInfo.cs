/*
 * Keeps the client's stage progress, chapter state and endless-mode run data in one object that
 * Instance() creates on first call. Progress queries read copyInfoDic and chapterInfoDic together
 * with the static CopyConfig table, and most index them directly, so an absent ID throws
 * KeyNotFoundException. An endless run begins with StartEndlessReq, which reconnects if no
 * heartbeat runs, attaches a one-shot reply handler and sends the hero team; the reply stores the
 * run UUID, boxes and distance targets. During the run AddCurrentLevelInfo folds the global kill
 * lists and collectItemIDList into level records, and EndEndlessReq sends them with the scores;
 * its reply applies level, items and the result screen.
 */
using System;
using System.Collections.Generic;

using DataFormat;

using sysaria;

using ProtoBuf;
using System.IO;

using ClientProvider;

public class CopyInfo
{
    /// <summary>
    /// Signature of Daily_Count_Change_Event, raised by ResetDailyCount.
    /// </summary>
    public delegate void DAILYCOUNTCHANGE();

    /// <summary>
    /// Listener hooks called after a start or end reply arrives with ret 0; null hooks are skipped.
    /// </summary>
    public class CopyInfoEvent
    {
        public delegate void VOIDDELEGATE();
        public VOIDDELEGATE Start_Endless_Network_Event;

        public Action<player_end_ulimit_rungun_resp> End_Endless_Network_Event;
    }

    private static CopyInfo instance;

    /// <summary>
    /// Keyed by copy ID; SetCopyCleared and CheckIsCopyCanEnter index it directly, ResetDailyCount
    /// checks the key first.
    /// </summary>
    public Dictionary<int, SubStageInfo> copyInfoDic = new Dictionary<int,SubStageInfo>();
    /// <summary>
    /// Keyed by chapter ID; chapterType 1 is selected by the normal-chapter queries below and 2 by
    /// the elite ones.
    /// </summary>
    public Dictionary<int, ChapterInfo> chapterInfoDic = new Dictionary<int, ChapterInfo>();
	
	// 当前关卡ID
    public int currentDungeonID = 1;
	// 当前关卡星级
    public int currentDungeonStar = 1;
    // 当前关卡UUID
    public string currentDungeonUUID = string.Empty;

    /// <summary>
    /// These starting values equal the fallbacks of the chapter queries below, 1 for normal and
    /// 1001 for elite.
    /// </summary>
    public int currentNormalChapterID = 1;
    public int currentEliteChapterID = 1001;

    /// <summary>
    /// Cleared and then replaced from the reply's boxvect on each successful start.
    /// </summary>
    public List<int> endLessBoxList = new List<int>();

    /// <summary>
    /// One record per finished level of the current run, appended by AddCurrentLevelInfo and sent
    /// whole by EndEndlessReq.
    /// </summary>
    public List<player_end_ulimit_level_cacul_item> endlessLevelList = new List<player_end_ulimit_level_cacul_item>();
    /// <summary>
    /// One entry per pickup, so the same ID can repeat; AddCurrentLevelInfo counts and then clears
    /// them.
    /// </summary>
    public List<int> collectItemIDList = new List<int>();
    public CopyInfoEvent _event = new CopyInfoEvent();

    /// <summary>
    /// Checked first in GetPauseExitID, so it wins over isPVPMode when both are set.
    /// </summary>
    public bool isEndlessMode;
	
	//是否是PVP
	public bool isPVPMode;

    /// <summary>
    /// Created once with the object and exposed read-only through stageInfo.
    /// </summary>
    private StageInfo _stageInfo = new StageInfo();

    public CopyInfo()
    {
    }

    public static CopyInfo Instance()
    {
        if (instance == null)
        {
            instance = new CopyInfo();
        }

        return instance;
    }



    public StageInfo stageInfo
    {
        get 
        {
            return _stageInfo;
        }
    }

    /// <summary>
    /// Endless gives 0, PVP gives a fixed value parsed from a base-16 string, anything else the
    /// current dungeon ID cast to uint. It reads the shared instance, not this.
    /// </summary>
    public uint GetPauseExitID()
    {
        uint ret = 0;
        if (CopyInfo.Instance().isEndlessMode)
        {
            ret = 0;
        }
        else if (CopyInfo.Instance().isPVPMode)
        {
            ret = Convert.ToUInt32("FFFFFF01", 16);
        }
        else
        {
            ret = (uint)CopyInfo.Instance().currentDungeonID;
        }

        return ret;
    }

    public void SetCopyCleared(int copyID)
    {
        // Throws KeyNotFoundException if copyID has no entry.
        copyInfoDic[copyID].isCleared = true;
    }

    /// <summary>
    /// Keeps the largest chapterID among type-1 chapters, starting at 1; IDs 1, 2 and 3 give 3, and
    /// no type-1 chapters give 1.
    /// </summary>
    public int GetMaxChapterID_Normal()
    {
        int maxChapterID = 1;

        foreach (KeyValuePair<int, ChapterInfo> pair in chapterInfoDic)
        {
            if (pair.Value.chapterType == 1)
            {
                if (pair.Value.chapterID > maxChapterID)
                {
                    maxChapterID = pair.Value.chapterID;
                }
            }
        }

        return maxChapterID;
    }

    /// <summary>
    /// Starts at 1 and is lowered only by a type-1 chapterID below 1; IDs 1, 2 and 3 give 1.
    /// </summary>
    public int GetMinChapterID_Normal()
    {
        int minChapterID = 1;

        foreach (KeyValuePair<int, ChapterInfo> pair in chapterInfoDic)
        {
            if (pair.Value.chapterType == 1)
            {
                if (pair.Value.chapterID < minChapterID)
                {
                    minChapterID = pair.Value.chapterID;
                }
            }
        }

        return minChapterID;
    }

    /// <summary>
    /// Same scan over type-2 chapters, starting at 1001; IDs 1001 and 1002 give 1002.
    /// </summary>
    public int GetMaxChapterID_Ellite()
    {
        int maxChapterID = 1001;

        foreach (KeyValuePair<int, ChapterInfo> pair in chapterInfoDic)
        {
            if (pair.Value.chapterType == 2)
            {
                if (pair.Value.chapterID > maxChapterID)
                {
                    maxChapterID = pair.Value.chapterID;
                }
            }
        }

        return maxChapterID;
    }

    /// <summary>
    /// Starts at 1001 and is lowered only by a type-2 chapterID below 1001.
    /// </summary>
    public int GetMinChapterID_Ellite()
    {
        int minChapterID = 1001;

        foreach (KeyValuePair<int, ChapterInfo> pair in chapterInfoDic)
        {
            if (pair.Value.chapterType == 2)
            {
                if (pair.Value.chapterID < minChapterID)
                {
                    minChapterID = pair.Value.chapterID;
                }
            }
        }

        return minChapterID;
    }

    /// <summary>
    /// Takes the copyGroupName of the first CopyConfig entry, in dictionary enumeration order,
    /// whose copyGroupId matches; an empty string when none match.
    /// </summary>
    public string GetCurrentChapterName(int _chapterID)
    {
        string chapterName = string.Empty;

        foreach (CopyConfig config in CopyConfig.dic.Values)
        {
            if (config.copyGroupId == _chapterID)
            {
                chapterName = config.copyGroupName;

                break;
            }
        }

        return chapterName;
    }

    /// <summary>
    /// Null when nothing listens; ResetDailyCount checks before calling.
    /// </summary>
    public DAILYCOUNTCHANGE Daily_Count_Change_Event;

    /// <summary>
    /// Unknown copy IDs are ignored without raising the event. Example: currentTimes 3 and _count 1
    /// leave 2; a negative _count raises the count instead.
    /// </summary>
    public void ResetDailyCount(int _copyID, int _count)
    {
        if (copyInfoDic.ContainsKey(_copyID))
        {
            copyInfoDic[_copyID].currentTimes = copyInfoDic[_copyID].currentTimes - _count;

            if (Daily_Count_Change_Event != null)
            {
                Daily_Count_Change_Event();
            }
        }
    }

    public bool CheckCurrentChapterIsCleared(int _chapterID)
    {
        // Throws KeyNotFoundException for an unknown chapter.
        if (chapterInfoDic[_chapterID].isClear == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true at the first copyNeed entry that is 0 or below or names a cleared copy; an
    /// empty copyNeed gives false, and a required copy missing from copyInfoDic throws. Example:
    /// copyNeed {4, 7} with only 7 cleared returns true on the second entry.
    /// </summary>
    public bool CheckIsCopyCanEnter(int _copyID)
    {
        for (int i = 0; i < CopyConfig.dic[_copyID].copyNeed.Length; ++i)
        {
            if (CopyConfig.dic[_copyID].copyNeed[i] <= 0)
            {
                return true;
            }

            if (copyInfoDic[CopyConfig.dic[_copyID].copyNeed[i]].isCleared == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reads only the first required copy: 0 gives false. Otherwise true when that copy's
    /// copyBranch is 0 and this copy's is not, e.g. 0 and 2.
    /// </summary>
    public bool CheckCurrentCopyIsBranch(int _copyID)
    {
        if (CopyConfig.dic[_copyID].copyNeed[0] == 0)
        {
            return false;
        }

        if (CopyConfig.dic[CopyConfig.dic[_copyID].copyNeed[0]].copyBranch == 0 
            && CopyConfig.dic[CopyConfig.dic[_copyID].copyNeed[0]].copyBranch != CopyConfig.dic[_copyID].copyBranch)
        {
            return true;
        }

        return false;
    }
	
    public bool CheckFinalCopy(int _copyID)
    {
        // Final when the first copyAfter entry is 0; an empty copyAfter array throws
        // IndexOutOfRangeException.
        if (CopyConfig.dic[_copyID].copyAfter[0] == 0)
        {
            return true;
        }

        return false;
    }
	
    /// <summary>
    /// Highest cleared dungeonID below 1000, never under 1; cleared 3, 8 and 1005 give 8.
    /// </summary>
    public int GetMaxClearedNormalCopyID()
    {
        int copyID = 1;

        foreach (SubStageInfo info in copyInfoDic.Values)
        {
            if (info.isCleared)
            {
                if (info.dungeonID >= 1000)//根据普通关卡区间范围，用来防止因为后续添加大量数组时，出现数组不对的情况                
                    continue;
                if (info.dungeonID >= copyID)
                {
                    copyID = info.dungeonID;
                }
            }
        }

        return copyID;
    }

    /// <summary>
    /// Highest cleared dungeonID of at least 1001 across all entries, else 1001; cleared IDs below
    /// 1001 never pass the comparison.
    /// </summary>
    public int GetMaxClearedEliteCopyID()
    {
        int copyID = 1001;

        foreach (SubStageInfo info in copyInfoDic.Values)
        {
            if (info.isCleared)
            {
                if (info.dungeonID >= copyID)
                {
                    copyID = info.dungeonID;
                }
            }
        }

        return copyID;
    }

    /// <summary>
    /// Compares the dictionary key, not chapterID, among cleared type-1 chapters; none cleared
    /// gives 1.
    /// </summary>
    public int GetMaxClearedNormalChpterID()
    {
        int chapterID = 1;

        foreach (KeyValuePair<int, ChapterInfo> info in chapterInfoDic)
        {
            if (info.Value.chapterType == 1)
            {
                if (info.Value.isClear)
                {
                    if (info.Key >= chapterID)
                    {
                        chapterID = info.Key;
                    }
                }
            }
        }

        return chapterID;
    }

    /// <summary>
    /// Same for cleared type-2 chapters, with 1001 as the floor.
    /// </summary>
    public int GetMaxClearedEliteChapterID()
    {
        int chapterID = 1001;

        foreach (KeyValuePair<int, ChapterInfo> info in chapterInfoDic)
        {
            if (info.Value.chapterType == 2)
            {
                if (info.Value.isClear)
                {
                    if (info.Key >= chapterID)
                    {
                        chapterID = info.Key;
                    }
                }
            }
        }

        return chapterID;
    }

    /// <summary>
    /// Throws KeyNotFoundException when the copy is not in CopyConfig.dic.
    /// </summary>
    public int GetCopyChapterID(int _copyID)
    {
        return CopyConfig.dic[_copyID].copyGroupId;
    }

    #region 终极协议

    /// <summary>
    /// Turns what the level just played left in the shared lists into one record and appends it,
    /// emptying those lists for the next level.
    /// </summary>
    public void AddCurrentLevelInfo()
    {
        player_end_ulimit_level_cacul_item levelInfo = new player_end_ulimit_level_cacul_item();

        // ulid is the endless manager's current config ID.
        levelInfo.ulid = (uint)UnlimitedModeMgr.Instance.UnlimitedModeConfigId;

        foreach (int enemyID in PublicHolder.Instance.GlobalData.killEnemyIDList)
        {
            levelInfo.monstervect.Add((uint)enemyID);
        }

        // Emptied after copying so kills are not counted twice in the next record.
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();

        ulimit_killboss_data bossInfo = new ulimit_killboss_data();

        // Only the first boss ID is recorded, with the endless boss kill time; the whole boss list
        // is then cleared.
        if (PublicHolder.Instance.GlobalData.killBossIDList.Count > 0)
        {
            bossInfo.bossid = (uint)PublicHolder.Instance.GlobalData.killBossIDList[0];
            bossInfo.spendtime = (uint)GameManager.self.endlessBossKillTime;

            levelInfo.bossvect.Add(bossInfo);

            PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        }

        if (collectItemIDList.Count > 0)
        {
            // Counts repeats: pickups 5, 5, 7 become item 5 with num 2 and item 7 with num 1, one
            // end_intdung_itemcollect each.
            Dictionary<int, int> itemInfo = new Dictionary<int,int>();

            foreach (int _id in collectItemIDList)
            {
                if (!itemInfo.ContainsKey(_id))
                {
                    itemInfo[_id] = 1;
                }
                else
                {
                    itemInfo[_id] += 1;
                }
            }

            collectItemIDList.Clear();

            foreach (KeyValuePair<int, int> pair in itemInfo)
            {
                end_intdung_itemcollect _itemInfo = new end_intdung_itemcollect();

                _itemInfo.itemid = (uint)pair.Key;
                _itemInfo.num = (uint)pair.Value;

                levelInfo.itemcollectlist.Add(_itemInfo);
            }
        }

        // The new record gets flag 2 and the previous last record, if any, is changed to 1, so
        // after each call only the newest record appended here carries 2.
        levelInfo.flag = 2;

        if (endlessLevelList.Count > 0)
        {
            endlessLevelList[endlessLevelList.Count - 1].flag = 1;
        }

        endlessLevelList.Add(levelInfo);
    }

    /// <summary>
    /// Without a heartbeat it reconnects and continues in OnConnected_StartEndlessReq; otherwise it
    /// calls that method directly with true.
    /// </summary>
    public void StartEndlessReq()
    {
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat == false)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_StartEndlessReq);
        }
        else
        {
            OnConnected_StartEndlessReq(true);
        }
    }

    private void OnConnected_StartEndlessReq(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        // Removing a handler that is not attached does nothing, so this is harmless on the direct
        // path.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_StartEndlessReq;

        if (isSuccess)
        {
            // Starts the heartbeat only if none is running yet, e.g. after a reconnect.
            if (PublicHolder.Instance.CallbackEvent.isInHeartBeat == false)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }

            // Removing before adding keeps a single subscription, so one reply is not handled
            // twice.
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Start_Event -= AfterStartEndlessReq;
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Start_Event += AfterStartEndlessReq;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

            // Zero slots are dropped before sending; team 3, 0, 9 sends 3 and 9.
            List<int> _heroIDList = new List<int>();

            foreach (int _heroID in HeroInfo.Instance().heroTeamIDList)
            {
                if (_heroID != 0)
                {
                    _heroIDList.Add(_heroID);
                }
            }

            ClientAssistant.Instance().EndlessStartGame((uint)PlayerInfo.Instance().playerId, _heroIDList, true);
        }
        else
        {
            // On connection failure only a message is shown and no request is sent.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void AfterStartEndlessReq(bool isSuccess, byte[] _buffer)
    {
        // Detaches first, so each later start needs the new subscription made in
        // OnConnected_StartEndlessReq.
        PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Start_Event -= AfterStartEndlessReq;

        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        // On transport failure only the wait indicator is hidden.
        if (isSuccess == false)
        {
            return;
        }

        MemoryStream _ms = new MemoryStream(_buffer);

        // The buffer is decoded as a protobuf start reply.
        player_start_ulimit_rungun_resp stAck = Serializer.Deserialize<player_start_ulimit_rungun_resp>(_ms);

        if (stAck.ret == 0)
        {
            // Drops the previous run's records; the UUID stored next is what EndEndlessReq sends
            // back.
            endlessLevelList.Clear();

            endLessBoxList.Clear();

            currentDungeonUUID = stAck.uuid;

            // ConvertAll builds a new list that replaces the cleared one; a uint above
            // int.MaxValue would wrap negative in the default unchecked context.
            endLessBoxList = stAck.boxvect.ConvertAll(delegate(uint x) { return (int)x; });

            // Five values cast to int plus the nickname set the run's distance targets.
            UnlimitedModeMgr.Instance.SetTargetDistance(
                (int)stAck.maxdisyes, 
                (int)stAck.maxdistod, 
                (int)stAck.pmaxdtod, 
                (int)stAck.pmdtod_headframe,
                (int)stAck.pmdtod_headimg,
                stAck.pmdtod_nick);

            if (_event.Start_Endless_Network_Event != null)
            {
                _event.Start_Endless_Network_Event();
            }
        }
        else
        {
            // A nonzero ret is passed unchanged to ShowNetMessage.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(stAck.ret, 2f);
        }
    }

    /// <summary>
    /// Same reconnect-or-continue path as StartEndlessReq, ending in OnConnected_EndEndlessReq.
    /// </summary>
    public void EndEndlessReq()
    {
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat == false)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_EndEndlessReq);
        }
        else
        {
            OnConnected_EndEndlessReq(true);
        }
    }

    private void OnConnected_EndEndlessReq(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_EndEndlessReq;

        if (isSuccess)
        {
            if (PublicHolder.Instance.CallbackEvent.isInHeartBeat == false)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }

            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_End_Event -= AfterEndEndlessReq;
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_End_Event += AfterEndEndlessReq;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

            List<int> _heroIDList = new List<int>();

            foreach (int _heroID in HeroInfo.Instance().heroTeamIDList)
            {
                if (_heroID != 0)
                {
                    _heroIDList.Add(_heroID);
                }
            }
            
            // Sends the nonzero hero IDs, combo and distance scores, all level records, the UUID
            // from the start reply, time used, distance in meters and
            // GameManager.self.myGameopaccum.
            ClientAssistant.Instance().EndlessEndGame((uint)PlayerInfo.Instance().playerId,
                _heroIDList,
                (uint)UnlimitedModeMgr.Instance.endlessTotalCombosScore, 
                (uint)UnlimitedModeMgr.Instance.endlessDisScore, 
                endlessLevelList,
                currentDungeonUUID,
                (uint)GameManager.Instance.copyUsedTime, 
                (uint)UnlimitedModeMgr.Instance.CalcDistanceToMeter(),GameManager.self.myGameopaccum,
                true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void AfterEndEndlessReq(bool isSuccess, byte[] _buffer)
    {
        // Detaches itself first, like AfterStartEndlessReq.
        PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_End_Event -= AfterEndEndlessReq;

        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (isSuccess == false)
        {
            return;
        }

        MemoryStream _ms = new MemoryStream(_buffer);

        player_end_ulimit_rungun_resp stAck = Serializer.Deserialize<player_end_ulimit_rungun_resp>(_ms);

        if (stAck.ret == 0)
        {
            // Listeners see the reply before level and items are applied.
            if (_event.End_Endless_Network_Event != null)
            {
                _event.End_Endless_Network_Event(stAck);
            }

            // Compared with playerLevel after SetPlayerLevel: going from 10 to 12 gives 2, so the
            // level-up frame opens with stAck.level and 10.
            int _tempPlayerLevel = PlayerInfo.Instance().playerLevel;

            PlayerInfo.Instance().SetPlayerLevel((int)stAck.level);

            // The result screen is filled through AfterEndlessGameOver when ShowUI runs the
            // callback.
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ENDLESSGAMEOVER, () => 
            {
                AfterEndlessGameOver(stAck);
            }, false);

            for (int index = 0; index < stAck.itemaward.Count; index++)
            {
                // Each awarded item is added to TreasureInfo by ID and count.
                TreasureInfo.Instance().AddItem((int)stAck.itemaward[index].itemid, (int)stAck.itemaward[index].itemnum);
            }


            if (PlayerInfo.Instance().playerLevel - _tempPlayerLevel > 0)
            {
                PlayerLevelUpManager.Instance.ShowLevelUpFrame((int)stAck.level, _tempPlayerLevel, stAck.lvlupaward, stAck.itemaward);
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(stAck.ret, 2f);
        }
    }

    private void AfterEndlessGameOver(player_end_ulimit_rungun_resp endlessEndResp)
    {
        // Nothing happens when the frame is not found or the reply is null.
        IFrame _iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ENDLESSGAMEOVER);
        if (null != _iFrame)
        {
            EndlessGameEndFrame _frame = _iFrame as EndlessGameEndFrame;

            if (endlessEndResp != null)
            {
                _frame.SetGameEndInfo(endlessEndResp);
            }
        }
    }
    #endregion
}
