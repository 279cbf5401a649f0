/*
 * Keeps the player's two building upgrade levels (PerDuration and MaxDuration) in one lazily
 * created instance. It reads their effect values and upgrade conditions from TimeConfig and runs
 * the server round trips that refresh or raise them. Levels are seeded at login by InitInfo,
 * replaced by OnGetData after Req_GetData, and raised by OnUpgrade after Req_Upgrade, which also
 * deducts the materials locally. Both requests follow one pattern: reconnect if there is no
 * heartbeat, then subscribe a one-shot response handler, show the wait circle and send. Listeners
 * learn of changes through the events on _event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Building_Upgrade
{
    #region delegate
    /// <summary>
    /// Wraps the two events so callers raise them through methods; each method checks for null
    /// first, so raising with no subscribers does nothing.
    /// </summary>
    public class Building_UpgradeEvent
    {
        public delegate void OnGetData();
        public event OnGetData _eventGetData;
        public delegate void OnUpgrade(BuildingUpgradeType eType, int nCurLev);
        public event OnUpgrade _eventOnUpgrade;

        public void OnUpgradeEvent(BuildingUpgradeType eType, int nCurLev)
        {
            if (_eventOnUpgrade != null)
            {
                _eventOnUpgrade(eType, nCurLev);
            }
        }

        public void OnGetDataEvent()
        {
            if (_eventGetData != null)
            {
                _eventGetData();
            }
        }
    }
    #endregion

    static Building_Upgrade _Instance;
    /// <summary>
    /// Holds the type chosen in Req_Upgrade until OnConnect2Server_Upgrade sends it, because the
    /// connect callback only receives a bool; a second Req_Upgrade before that send overwrites it.
    /// </summary>
    int nTmpType;
    /// <summary>
    /// Seeds both types at level 0 so the dictionary holds exactly these two keys; OnUpgrade only
    /// applies levels for keys already present, and InitInfo and OnGetData overwrite these same
    /// entries.
    /// </summary>
    private Building_Upgrade()
    {
        _dictCurLev.Add(BuildingUpgradeType.PerDuration, 0);
        _dictCurLev.Add(BuildingUpgradeType.MaxDuration, 0);
    }
    public static Building_Upgrade Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new Building_Upgrade();
            }
            return _Instance;
        }
    }

    public Building_UpgradeEvent _event = new Building_UpgradeEvent();

    Dictionary<BuildingUpgradeType, int> _dictCurLev = new Dictionary<BuildingUpgradeType, int>();

    // 初始化信息
    public void InitInfo(sysaria.login_userinfo_resp _stack)
    {
        // The login response carries the levels as genlevel and maxtimelevel, while the refresh in
        // OnGetData reads gainlvl and maxtimelvl into the same two slots.
        _dictCurLev[BuildingUpgradeType.PerDuration] = (int)_stack.genlevel;
        _dictCurLev[BuildingUpgradeType.MaxDuration] = (int)_stack.maxtimelevel;
    }


    // 取当前等级
    public int GetCurLev(BuildingUpgradeType eType)
    {
        // Types other than the two seeded keys report level 0 instead of throwing.
        if (!_dictCurLev.ContainsKey(eType))
        {
            return 0;
        }
        return _dictCurLev[eType];
    }

    // 取当前效果值
    public int GetCurValue(BuildingUpgradeType eType)
    {
        // The value comes from the TimeConfig entry keyed by the current level: time1 for
        // PerDuration, time2 for MaxDuration, so at level 2 PerDuration returns
        // TimeConfig.dic[2].time1. A level with no config entry, or any other type, yields 0.
        int nCurLev = GetCurLev(eType);
        if (!TimeConfig.dic.ContainsKey(nCurLev))
        {
            return 0;
        }
        var timeConfig = TimeConfig.dic[GetCurLev(eType)];
        switch (eType)
        {
            case BuildingUpgradeType.PerDuration:
                return timeConfig.time1;
            case BuildingUpgradeType.MaxDuration:
                return timeConfig.time2;
            default:
                return 0;
        }
    }

    // 检查是否能升级
    public int CanLevelUp(BuildingUpgradeType eType)
    {
        // Returns 0 when the upgrade is possible, 1 when TimeConfig has no entry for the next
        // level, 2 when the player's level is below the next entry's requirement, and 3 when any
        // of the three materials falls short. Checks run in that order, so the first failure
        // decides. Example: at level 4 the level requirement comes from dic[5] and the materials
        // from dic[4].
        int nCurLev = GetCurLev(eType);
        int nNextLev = nCurLev + 1;
        if (!TimeConfig.dic.ContainsKey(nNextLev))
        {
            return 1;
        }

        // 等级满足
        int nNeedLev = 0;
        switch (eType)
        {
            case BuildingUpgradeType.PerDuration:
                nNeedLev = TimeConfig.dic[nNextLev].time1NeedLevel;
                break;
            case BuildingUpgradeType.MaxDuration:
                nNeedLev = TimeConfig.dic[nNextLev].time2NeedLevel;
                break;
        }
        if (PlayerInfo.Instance().playerLevel < nNeedLev)
        {
            return 2;
        }

        // 材料满足
        var timeConfig = TimeConfig.dic[GetCurLev(eType)];
        switch (eType)
        {
            case BuildingUpgradeType.PerDuration:
                if (!ToolsUseful.CheckItemIsEnough(timeConfig.time1LevelUpConsume1, timeConfig.time1LevelUpConsumeNum1))
                {
                    return 3;
                }
                if (!ToolsUseful.CheckItemIsEnough(timeConfig.time1LevelUpConsume2, timeConfig.time1LevelUpConsumeNum2))
                {
                    return 3;
                }
                if (!ToolsUseful.CheckItemIsEnough(timeConfig.time1LevelUpConsume3, timeConfig.time1LevelUpConsumeNum3))
                {
                    return 3;
                }
                break;
            case BuildingUpgradeType.MaxDuration:
                if (!ToolsUseful.CheckItemIsEnough(timeConfig.time2LevelUpConsume1, timeConfig.time2LevelUpConsumeNum1))
                {
                    return 3;
                }
                if (!ToolsUseful.CheckItemIsEnough(timeConfig.time2LevelUpConsume2, timeConfig.time2LevelUpConsumeNum2))
                {
                    return 3;
                }
                if (!ToolsUseful.CheckItemIsEnough(timeConfig.time2LevelUpConsume3, timeConfig.time2LevelUpConsumeNum3))
                {
                    return 3;
                }
                break;
        }

        return 0;
    }

    // 网络请求
    public void Req_GetData()
    {
        // With no heartbeat the send waits until ReconnectServer calls back; otherwise the
        // continuation runs at once with success.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GetData);
        }
        else
        {
            OnConnect2Server_GetData(true);
        }
    }

    void OnConnect2Server_GetData(bool isSuccess)
    {
        if (isSuccess)
        {
            // Removing before adding leaves exactly one subscription even if an earlier one is
            // still attached.
            PublicHolder.Instance.NetWorkCallBack.Callback_Get_Time_Building_Info_Event -= OnGetData;
            PublicHolder.Instance.NetWorkCallBack.Callback_Get_Time_Building_Info_Event += OnGetData;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().GetTimeBuildingInfo((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            // On connection failure only a message is shown; no handler is subscribed and no wait
            // circle appears.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    void OnGetData(bool isSuccess, byte[] buffer)
    {
        // Unsubscribes first so the handler runs once per request, and hides the wait circle
        // before any early return.
        PublicHolder.Instance.NetWorkCallBack.Callback_Get_Time_Building_Info_Event -= OnGetData;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
        {
            return;
        }
        System.IO.MemoryStream tempStream = new System.IO.MemoryStream(buffer);
        ProtoBuf.IExtensible _required = ProtoBuf.Serializer.Deserialize<sysaria.player_time_building_resp>(tempStream);
        if (_required is sysaria.player_time_building_resp)
        {
            sysaria.player_time_building_resp resp = (sysaria.player_time_building_resp)_required;
            // Both levels are replaced before _eventGetData fires, so listeners read matching
            // values through GetCurLev.
            _dictCurLev[BuildingUpgradeType.PerDuration] = (int)resp.gainlvl;
            _dictCurLev[BuildingUpgradeType.MaxDuration] = (int)resp.maxtimelvl;
            _event.OnGetDataEvent();
        }
    }

    public void Req_Upgrade(BuildingUpgradeType eType)
    {
        nTmpType = (int)eType;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Upgrade);
        }
        else
        {
            OnConnect2Server_Upgrade(true);
        }
    }

    void OnConnect2Server_Upgrade(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_Time_Building_Levelup_Event -= OnUpgrade;
            PublicHolder.Instance.NetWorkCallBack.Callback_Time_Building_Levelup_Event += OnUpgrade;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().TimeBuildingLevelup((uint)PlayerInfo.Instance().playerId, (uint)nTmpType, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    void OnUpgrade(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Time_Building_Levelup_Event -= OnUpgrade;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
        {
            return;
        }
        System.IO.MemoryStream tempStream = new System.IO.MemoryStream(buffer);
        ProtoBuf.IExtensible _required = ProtoBuf.Serializer.Deserialize<sysaria.player_timebuild_uplevel_resp>(tempStream);

        if (_required is sysaria.player_timebuild_uplevel_resp)
        {
            sysaria.player_timebuild_uplevel_resp resp = (sysaria.player_timebuild_uplevel_resp)_required;
            // A nonzero ret goes to ShowNetMessage and leaves levels and items unchanged.
            if (resp.ret == 0)
            {
                try
                {
                    // If the cast value is not one of the two seeded keys, ContainsKey fails and
                    // nothing changes or fires. An exception inside the block is logged with the
                    // raw uptype instead of propagating.
                    BuildingUpgradeType eType = (BuildingUpgradeType)resp.uptype;
                    if (_dictCurLev.ContainsKey(eType))
                    {
                        _dictCurLev[eType] = (int)resp.level;

                        // 消耗
                        int nConsumeLev = (int)resp.level - 1;
                        if (TimeConfig.dic.ContainsKey(nConsumeLev))
                        {
                            var timeConfig = TimeConfig.dic[nConsumeLev];
                            if (eType == BuildingUpgradeType.PerDuration)
                            {
                                TreasureInfo.Instance().AddItem(timeConfig.time1LevelUpConsume1, -timeConfig.time1LevelUpConsumeNum1);
                                TreasureInfo.Instance().AddItem(timeConfig.time1LevelUpConsume2, -timeConfig.time1LevelUpConsumeNum2);
                                TreasureInfo.Instance().AddItem(timeConfig.time1LevelUpConsume3, -timeConfig.time1LevelUpConsumeNum3);
                            }
                            else if (eType == BuildingUpgradeType.MaxDuration)
                            {
                                TreasureInfo.Instance().AddItem(timeConfig.time2LevelUpConsume1, -timeConfig.time2LevelUpConsumeNum1);
                                TreasureInfo.Instance().AddItem(timeConfig.time2LevelUpConsume2, -timeConfig.time2LevelUpConsumeNum2);
                                TreasureInfo.Instance().AddItem(timeConfig.time2LevelUpConsume3, -timeConfig.time2LevelUpConsumeNum3);
                            }
                        }

                        // 成功
                        _event.OnUpgradeEvent(eType, (int)resp.level);
                    }
                }
                catch (System.Exception)
                {
                    Debug.LogError("<color=red>[Error]</color>---" + resp.uptype + " is Not A Valid Type!!!");
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2f);
            }
        }
    }
}
