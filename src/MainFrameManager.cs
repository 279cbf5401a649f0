/*
 * Single shared client for four server requests: dungeon progress, best-player records,
 * make-building info and endless-mode info. Each request first checks the heartbeat. With no live
 * heartbeat it goes through ClientAssistant.ReconnectServer with an OnConnected_ callback;
 * otherwise it sends, either at once or by calling that callback with true. The OnConnected_ step
 * starts the heartbeat if needed, subscribes the response handler on NetWorkCallBack, shows the
 * wait circle and sends. The handler detaches itself, hides the circle, deserializes the protobuf
 * reply, writes it into CopyInfo, PlayerInfo or MakeItemBuildingManager, and fires the matching
 * MainFrameEvent delegate. Instance() drops cached dungeon state whenever the NetWorkCallBack
 * object changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClientProvider;

public class MainFrameManager
{
    /// <summary>
    /// Created lazily by Instance() and never replaced.
    /// </summary>
    static MainFrameManager instance;
    /// <summary>
    /// The NetWorkCallBack the cached dungeon state belongs to. It starts null, so the first
    /// Instance() call with a NetWorkCallBack present also runs the reset.
    /// </summary>
    static NetWorkCallBack cachedFor;

    /// <summary>
    /// Cache flags read by MainFrame to skip a request; each is set only after its reply has been
    /// applied.
    /// </summary>
    public bool isGetMakeBuildingInfo;
    public bool isGetEndlessModeInfo;

    /// <summary>
    /// Separate from GlobalData.isGetDungeonInfo; OnGetDungeonInfo sets both, but only this one is
    /// cleared in Instance().
    /// </summary>
    public bool isGetDungeonInfo;

    /// <summary>
    /// Parameterless callbacks fired after each reply is applied; subscribers in MainFrame remove
    /// themselves when they run.
    /// </summary>
    public class MainFrameEvent
    {
        public delegate void VOIDDELEGATE();
        public VOIDDELEGATE On_Get_All_CopyInfo;
        public VOIDDELEGATE On_Get_Best_PlayerInfo;

        public VOIDDELEGATE On_Get_Make_BuildingInfo;

        public VOIDDELEGATE On_Get_Endless_Mode_Info;
    }
    public MainFrameEvent _event = new MainFrameEvent();

    public static MainFrameManager Instance()
    {
        if (instance == null)
        {
            instance = new MainFrameManager();
        }
        // the new NetWorkCallBack of a switch of account: the next account's stages are asked for
        if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != cachedFor)
        {
            cachedFor = PublicHolder.Instance.NetWorkCallBack;
            instance.isGetDungeonInfo = false;
            // and the last account's stage and chapter progress go with it (back to the first ones, as CopyInfo starts)
            CopyInfo.Instance().currentDungeonID = 1;
            CopyInfo.Instance().currentNormalChapterID = 1;
            CopyInfo.Instance().currentEliteChapterID = 1001;
            foreach (ChapterInfo chapter in CopyInfo.Instance().chapterInfoDic.Values) chapter.isClear = false;
        }
        return instance;
    }

    /// <summary>
    /// 请求副本数据
    /// </summary>
    public void GetDungeonInfo()
    {
        // Without a live heartbeat a reconnect is tried, and the request is sent from the
        // connect callback.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_GetDungeonInfo);
            return;
        }

        // Removing before adding keeps exactly one subscription, even if GetDungeonInfo is called
        // twice before the reply.
        PublicHolder.Instance.NetWorkCallBack.Callback_GetDungeonInfo_Event -= OnGetDungeonInfo;
        PublicHolder.Instance.NetWorkCallBack.Callback_GetDungeonInfo_Event += OnGetDungeonInfo;
        // The wait circle shown here is hidden again in OnGetDungeonInfo.
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        ClientAssistant.Instance().GetDungeonInfo((uint)PlayerInfo.Instance().playerId, true);
    }

    /// <summary>
    /// Runs after a reconnect attempt. On success it does what the heartbeat path of GetDungeonInfo
    /// does; on failure it shows the network-connection message and nothing is sent.
    /// </summary>
    private void OnConnected_GetDungeonInfo(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        // Detaches itself from Connect2Server_Event so one connect attempt triggers one request.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_GetDungeonInfo;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }

            PublicHolder.Instance.NetWorkCallBack.Callback_GetDungeonInfo_Event -= OnGetDungeonInfo;
            PublicHolder.Instance.NetWorkCallBack.Callback_GetDungeonInfo_Event += OnGetDungeonInfo;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().GetDungeonInfo((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }

    private void OnGetDungeonInfo(bool isSuccess, byte[] _buffer)
    {
        // Detaching first makes the handler run once per request.
        PublicHolder.Instance.NetWorkCallBack.Callback_GetDungeonInfo_Event -= OnGetDungeonInfo;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        // On failure no flag is set and On_Get_All_CopyInfo is not fired, so subscribers stay
        // attached until a later successful reply.
        if (!isSuccess)
        {
            return;
        }

        MemoryStream rec_ms = new MemoryStream(_buffer);
        sysaria.passcopy_list_resp passcopy_list_resp = ProtoBuf.Serializer.Deserialize<sysaria.passcopy_list_resp>(rec_ms);

        // Progress and chapter IDs are updated only when at least one copy was passed. With an
        // empty list the chapter IDs keep their previous values.
        if (passcopy_list_resp.passcopyvect.Count > 0)
        {
            foreach (sysaria.passcopy_item passcopy_item in passcopy_list_resp.passcopyvect)
            {
                CopyInfo.Instance().copyInfoDic[(int)passcopy_item.copyid].ResetCurrentTimes((int)passcopy_item.dailycount);
                CopyInfo.Instance().copyInfoDic[(int)passcopy_item.copyid].ResetIsCleared(true);

                // Counts the star entries whose score reaches that star's threshold. Star numbers
                // start at 1, so star s uses copyLevelPoint[s - 1]. Example: thresholds {1000,
                // 2000, 3000} and entries (1, 1200), (2, 1500) give one star, since 1500 is below
                // 2000.
                int tmpStar = 0;
                for (int j = 0; j < passcopy_item.startvect.Count; j++)
                {
                    if ((int)passcopy_item.startvect[j].score >=
                        CopyConfig.dic[(int)passcopy_item.copyid].copyLevelPoint[(int)passcopy_item.startvect[j].star - 1])
                    {
                        CopyInfo.Instance().copyInfoDic[(int)passcopy_item.copyid].copyStarDic[(int)passcopy_item.startvect[j].star] =
                            new DataFormat.CopyStarInfo((int)passcopy_item.startvect[j].star);
                        CopyInfo.Instance().copyInfoDic[(int)passcopy_item.copyid].copyStarDic[(int)passcopy_item.startvect[j].star].bestRecord =
                            (int)passcopy_item.startvect[j].score;
                        tmpStar += 1;
                        VIPManager.Instance.SetCopyTimes((int)passcopy_item.copyid, (int)passcopy_item.vipclears);
                    }

                }
                
                CopyInfo.Instance().copyInfoDic[(int)passcopy_item.copyid].ResetStars(tmpStar);

                // When this copy is the last one of its group, the chapter it belongs to is marked
                // cleared.
                if (CopyInfo.Instance().CheckFinalCopy((int)passcopy_item.copyid))
                {
                    CopyInfo.Instance().chapterInfoDic[CopyConfig.dic[(int)passcopy_item.copyid].copyGroupId].isClear = true;
                }
            }

            // The current chapter is the group of the highest cleared copy. It moves on to the
            // group of the next copy id if that group exists and is open at the player's level.
            int normalCid = CopyInfo.Instance().GetMaxClearedNormalCopyID();
            int eliteCid = CopyInfo.Instance().GetMaxClearedEliteCopyID();

            CopyInfo.Instance().currentNormalChapterID = CopyConfig.dic[normalCid].copyGroupId;
            // Example: highest cleared normal copy 105 in group 1, copy 106 in group 2 with
            // opening level 10. A level-12 player gets chapter 2; a level-8 player stays in
            // chapter 1. When 106 is in the same group, nothing changes.
            if (CopyConfig.dic.ContainsKey(normalCid + 1))
            {
                int nextGroupId = CopyConfig.dic[normalCid + 1].copyGroupId;
                if (CopyInfo.Instance().chapterInfoDic.ContainsKey(nextGroupId) &&
                    CopyInfo.Instance().chapterInfoDic[nextGroupId].chapterOpenLevel <= PlayerInfo.Instance().playerLevel)
                {
                    CopyInfo.Instance().currentNormalChapterID = nextGroupId;
                }
            }

            CopyInfo.Instance().currentEliteChapterID = CopyConfig.dic[eliteCid].copyGroupId;
            if (CopyConfig.dic.ContainsKey(eliteCid + 1))
            {
                int nextGroupId = CopyConfig.dic[eliteCid + 1].copyGroupId;
                if (CopyInfo.Instance().chapterInfoDic.ContainsKey(nextGroupId) &&
                    CopyInfo.Instance().chapterInfoDic[nextGroupId].chapterOpenLevel <= PlayerInfo.Instance().playerLevel)
                {
                    CopyInfo.Instance().currentEliteChapterID = nextGroupId;
                }
            }
        }


        // Best records are applied only when there are no more of them than configured copies.
        if (passcopy_list_resp.bestpassrecvect.Count <= CopyConfig.dic.Count)
        {
            foreach (sysaria.bestcopymax_item bestcopymax_item in passcopy_list_resp.bestpassrecvect)
            {
                CopyInfo.Instance().copyInfoDic[(int)bestcopymax_item.copyid].ResetBestPlayer
                    (bestcopymax_item.nick, (int)bestcopymax_item.headimg, (int)bestcopymax_item.headframe, (int)bestcopymax_item.score);
            }
        }

        // The GlobalData flag is set before the event fires, so a subscriber calling StartGame or
        // ShowCopyInfo takes the best-player branch.
        PublicHolder.Instance.GlobalData.isGetDungeonInfo = true;

        if (_event.On_Get_All_CopyInfo != null)
        {
            _event.On_Get_All_CopyInfo();
        }

        // The manager's own flag is set only after the event has fired.
        isGetDungeonInfo = true;
    }

    /// <summary>
    /// 请求最高记录
    /// </summary>
    public void GetBestPlayerInfo()
    {
        // A missing server socket also forces a reconnect, not only a lapsed heartbeat.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat ||
            ClientAssistant.Instance().mServerSocket == null)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_BestPlayer);
        }
        else
        {
            // Going through the connect callback with true reuses its subscribe-and-send steps.
            // Its hide and unsubscribe calls then have nothing to undo.
            OnConnected_BestPlayer(true);
        }
    }

    void OnConnected_BestPlayer(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_BestPlayer;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }

            PublicHolder.Instance.NetWorkCallBack.Callback_GestBestPlayer_Event -= AfterGetBestPlayer;
            PublicHolder.Instance.NetWorkCallBack.Callback_GestBestPlayer_Event += AfterGetBestPlayer;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().GetBestPlayerInfo((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }

    /// <summary>
    /// Records are applied and On_Get_Best_PlayerInfo fires only when ret is 0. Any other ret is
    /// passed to ShowNetMessage as a code, and the subscribers stay attached.
    /// </summary>
    private void AfterGetBestPlayer(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_GestBestPlayer_Event -= AfterGetBestPlayer;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
        {
            return;
        }

        MemoryStream rec_ms = new MemoryStream(_buffer);
        sysaria.best_copy_pass_list_resp best_copy_pass_list_resp = ProtoBuf.Serializer.Deserialize<sysaria.best_copy_pass_list_resp>(rec_ms);

        if (best_copy_pass_list_resp.ret == 0)
        {
            for (int i = 0; i < best_copy_pass_list_resp.bestpassrecvect.Count; i++)
            {
                CopyInfo.Instance().copyInfoDic[(int)best_copy_pass_list_resp.bestpassrecvect[i].copyid].ResetBestPlayer
                    (best_copy_pass_list_resp.bestpassrecvect[i].nick, (int)best_copy_pass_list_resp.bestpassrecvect[i].headimg,
                    (int)best_copy_pass_list_resp.bestpassrecvect[i].headframe, (int)best_copy_pass_list_resp.bestpassrecvect[i].score);
            }
            if (_event.On_Get_Best_PlayerInfo != null)
            {
                _event.On_Get_Best_PlayerInfo();
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(best_copy_pass_list_resp.ret, 2);
        }
    }

    /// <summary>
    /// 请求制造界面的等级和已解锁信息
    /// </summary>
    public void GetMakeBuildingInfo()
    {
        // Same reconnect-or-send pattern as GetBestPlayerInfo, without the socket check.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_GetMakeBuildingInfo);
        }
        else
        {
            OnConnected_GetMakeBuildingInfo(true);
        }
    }

    void OnConnected_GetMakeBuildingInfo(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_GetMakeBuildingInfo;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }

            PublicHolder.Instance.NetWorkCallBack.Callback_Get_MakeBuilding_Info_Event -=
                AfterGetMakeBuildingInfo;
            PublicHolder.Instance.NetWorkCallBack.Callback_Get_MakeBuilding_Info_Event +=
                AfterGetMakeBuildingInfo;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().GetMakeBuildingInfo((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }

    /// <summary>
    /// A failed reply leaves isGetMakeBuildingInfo false, so MainFrame requests it again on the
    /// next click.
    /// </summary>
    private void AfterGetMakeBuildingInfo(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Get_MakeBuilding_Info_Event -=
                AfterGetMakeBuildingInfo;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
        {
            return;
        }

        MemoryStream rec_ms = new MemoryStream(_buffer);
        sysaria.player_makebuilding_info_resp res = ProtoBuf.Serializer.Deserialize
            <sysaria.player_makebuilding_info_resp>(rec_ms);

        // The level is stored first because the loop below reads it back through buildingLevel.
        MakeItemBuildingManager.Instance().SetBuildLevel((int)res.level);
        
        // Every building level up to the current one adds its makeOpen recipes; at level 3 the
        // recipes of keys 1, 2 and 3 are added. The recipes the server lists in openmake are added
        // after these.
        foreach (KeyValuePair<int, MakeBuilding> kv in MakeBuilding.dic)
        {
            if(kv.Key <= MakeItemBuildingManager.Instance().buildingLevel)
            {
                for (int i = 0; i < MakeBuilding.dic[kv.Key].makeOpen.Length; i++)
                {
                    MakeItemBuildingManager.Instance().AddRememberRecipe(MakeBuilding.dic[kv.Key].makeOpen[i]);
                }
            }
        }

        for (int i = 0; i < res.openmake.Count; i++)
        {
            MakeItemBuildingManager.Instance().AddRememberRecipe((int)res.openmake[i]);
        }

        // Set before the event fires, so the make-building frame opened by the subscriber finds
        // the data loaded.
        isGetMakeBuildingInfo = true;

        if (_event.On_Get_Make_BuildingInfo != null)
        {
            _event.On_Get_Make_BuildingInfo();
        }
    }

    /// <summary>
    /// Same reconnect-or-send pattern as GetMakeBuildingInfo.
    /// </summary>
    public void GetEndlessModeInfo()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_GetEndlessModeInfo);
        }
        else
        {
            OnConnected_GetEndlessModeInfo(true);
        }
    }

    void OnConnected_GetEndlessModeInfo(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_GetEndlessModeInfo;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }

            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Info_Event -=
                AfterGetEndlessModeInfo;
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Info_Event +=
                AfterGetEndlessModeInfo;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().GetEndlessModeInfo((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }

    /// <summary>
    /// 获取无尽闯关信息
    /// </summary>
    private void AfterGetEndlessModeInfo(bool isSuccess, byte[] _buffer)
    {
        // On failure it returns before any PlayerInfo field is changed and before the event fires.
        PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Info_Event -=
                AfterGetEndlessModeInfo;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
        {
            return;
        }

        MemoryStream rec_ms = new MemoryStream(_buffer);
        sysaria.player_ulimit_rungun_initinfo_resp res = ProtoBuf.Serializer.Deserialize<
            sysaria.player_ulimit_rungun_initinfo_resp>(rec_ms);

        PlayerInfo.Instance().billBoardList = res.billvect;
        PlayerInfo.Instance().myBestScore = (int)res.bestscore;
        PlayerInfo.Instance().myBestBill = (int)res.bestbill;
        PlayerInfo.Instance().lastBScore = (int)res.lastbscore;
        PlayerInfo.Instance().lastBBill = (int)res.lastbbill;
        // Every configured usable item is first reset to a count of 0, so items missing from the
        // reply show 0 and not an old count.
        foreach (KeyValuePair<int, UseItemConfig> kv in UseItemConfig.dic)
        {
            playerItemInfo pItem = new playerItemInfo(kv.Key, 0);
            PlayerInfo.Instance().playerItemsDic[kv.Key] = pItem;
        }
        // Counts from the reply then overwrite those zero entries by item id.
        for (int i = 0, _max = res.itemvect.Count; i < _max; ++i)
        {
            PlayerInfo.Instance().playerItemsDic[(int)res.itemvect[i].itemid].itemCount = 
                (int)res.itemvect[i].num;
        }

        if (_event.On_Get_Endless_Mode_Info != null)
        {
            _event.On_Get_Endless_Mode_Info();
        }
    }
}
