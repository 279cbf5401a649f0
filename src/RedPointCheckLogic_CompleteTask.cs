/*
 * Keeps a task-complete red dot fed by two sources: the server's task notification and a
 * per-MissionType table built from the task manager's items. The table marks a type true when any
 * open, configured task of that type is complete. The overall flag is the server flag ORed with
 * the table entries. The table is rebuilt on full task load and on award receipt, and each rebuild
 * is followed by SendCheckEvent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using sysaria;

public class RedPointCheckLogic_CompleteTask : RedPointCheckLogic_ServerNtf
{
    /// <summary>
    /// Holds per-type completion flags; after ReGenerateTaskDict, every MissionType value has a
    /// key.
    /// </summary>
    private Dictionary<MissionType, bool> _dictValue = new Dictionary<MissionType, bool>();

    public RedPointCheckLogic_CompleteTask()
    {
    }

    public override void Init()
    {
        base.Init();

        TaskAchManager.Instance._event._eventOnGetAllTaskItem += _event__eventOnGetAllTaskItem;

        TaskAchManager.Instance._event._eventOnGetTaskAward += _event__eventOnGetTaskAward;
    }

    public override void UnInit()
    {
        base.UnInit();

        TaskAchManager.Instance._event._eventOnGetTaskAward -= _event__eventOnGetTaskAward;

        TaskAchManager.Instance._event._eventOnGetAllTaskItem -= _event__eventOnGetAllTaskItem;
    }

	public override void ServerNtf(red_spot_notify_type serverType)
    {
		if (serverType ==  red_spot_notify_type.HAS_DOT_RECV_TASK_NOTIFY_TYPE)
        {
            _bServerCheckValue = true;
        }
    }

    public override void SendCheckEvent()
    {
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.CompleteTask, _bServerCheckValue);
    }

    public override bool CheckParam(object objParam = null)
    {
        // A null or 0 argument asks for the overall flag. Any other integer is cast to MissionType
        // and looked up, and a type with no entry returns false.
        if (objParam == null || (int)objParam == 0)
        {
            return _bServerCheckValue;
        }
        else
        {
            try
            {
                MissionType missionType = (MissionType)(int)objParam;

                if (_dictValue.ContainsKey(missionType))
                {
                    return _dictValue[missionType];
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {

                UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---" + e.Message);
                return false;
            }
        }

    }

    private void _event__eventOnGetAllTaskItem()
    {
        ReGenerateTaskDict();

        //继续服务器推送的或运算

        ReGenerateOrValue();

        SendCheckEvent();
    }

    /// <summary>
    /// This only ever sets the flag to true, so a fresh result needs the flag cleared first, as the
    /// award handler does.
    /// </summary>
    private void ReGenerateOrValue()
    {

        ToolsUseful.TravelProcessEnum<MissionType>(delegate(MissionType eType)
            {
                if (_dictValue.ContainsKey(eType) && _dictValue[eType])
                {
                    _bServerCheckValue = true;
                }
            });


    }

    private void _event__eventOnGetTaskAward(player_receive_task_award_resp awardInfo)
    {
        // The flag is cleared before the rebuild so that a claimed award can turn the dot off. The
        // full-load handler does not clear it, so a pending server flag survives there.
        _bServerCheckValue = false;
        //为了通知第一手的服务器红点事件，当前需要利用新的状态重置字典

        ReGenerateTaskDict();

        ReGenerateOrValue();

        SendCheckEvent();
    }

    private void ReGenerateTaskDict()
    {
        _dictValue.Clear();
        ToolsUseful.TravelProcessEnum<MissionType>(delegate(MissionType eType)
        {
            _dictValue[eType] = false;
        });

        foreach (var item in TaskAchManager.Instance.DictItems)
        {

			if (!MissionConfig.dic.ContainsKey(item.Key) ||
                !TaskAchManager.Instance.CheckCanOpen(item.Key)
                )
            {
                continue;
            }

            MissionConfig missionConfigInfo = MissionConfig.dic[item.Key];

			MissionType curType = (MissionType)missionConfigInfo.MissionType;

            // Once a type is marked true, further tasks of that type are skipped.
            if (_dictValue[curType])
            {
                continue;
            }

            if (TaskAchManager.Instance.CheckTaskIsComplete(item.Key))
            {
                _dictValue[curType] = true;
            }
        }
    }
}
