/*
 * Shows daily tasks and achievements in two lists filled from TaskAchManager. Opening the frame
 * requests all tasks, and the reply event reactivates the frame and rebuilds both lists, keeping
 * only tasks whose config type matches the list and that pass CheckCanOpen, sorted with claimable
 * tasks first. Claiming an award opens the award window, removes the claimed task and adds any
 * follow-up tasks from the response. Two toggles choose the visible list, and a flag defers the
 * scroll reset to the next Update.
 */
using UnityEngine;

public class FrameTask : IFrame
{
    /// <summary>
    /// Indexed by (int)MissionType - 1. The toggles and CheckShowDayTaskAllComplete treat index 0
    /// as the daily list and index 1 as achievements.
    /// </summary>
    public UIControl_List[] _lstItems;
    public Elem_TaskItem _prefabTaskItem;
    public Elem_TaskAwardWnd _wndAward;

    public UILabel _lbAllComplete;      // 每日任务完成时显示

    public UILabel _lbToggleDayTask;
    public UILabel _lbToggleAct;

    public UIToggle _toggleDayTask;

    public UIScrollView _scrollView;
    /// <summary>
    /// Set by the toggles after a list is switched, and consumed once in Update, so the scroll
    /// reset runs on the next frame.
    /// </summary>
    private bool _bResetPosition;

    private MissionType _curShowType = MissionType.DayTask;     // 目前显示的类型，默认为每日任务

    /// <summary>
    /// Each activation closes the award window, and on activation the daily tab is selected.
    /// </summary>
    protected override void OnActive(bool active)
    {
        base.OnActive(active);

        _wndAward.gameObject.SetActive(false);

        if (active)
        {
            _toggleDayTask.Set(true);
        }
    }

    #region Unity回调

    void Awake()
    {
        TaskAchManager.Instance._event._eventOnGetAllTaskItem += _event__eventOnGetAllTaskItem;
        TaskAchManager.Instance._event._eventOnGetTaskAward += _event__eventOnGetTaskAward;
    }

    void Update()
    {
        if (_bResetPosition)
        {
            _bResetPosition = false;
            _scrollView.ResetPosition();
        }
    }

    void OnDestroy()
    {
        TaskAchManager.Instance._event._eventOnGetAllTaskItem -= _event__eventOnGetAllTaskItem;
        TaskAchManager.Instance._event._eventOnGetTaskAward -= _event__eventOnGetTaskAward;
    }

    #endregion

    /// <summary>
    /// Sends the request only after the frame is found. The lists are built in the reply event
    /// handler.
    /// </summary>
    public static void ShowFrameTask()
    {
        var isFrame = ToolsUseful.ShowAndGetFrame<FrameTask>(ID_FRAME.ID_FRAMETASK);
        if (null != isFrame)
        {
            TaskAchManager.Instance.Req_GetAllTaskItem();
        }
    }

    /// <summary>
    /// The daily completion check runs right after the daily list is built, because it counts that
    /// list's elements.
    /// </summary>
    public void Init()
    {
        InitTaskItems(MissionType.DayTask);
        CheckShowDayTaskAllComplete();
        InitTaskItems(MissionType.AchMission);
    }

    // 初始化每日任务列表、成就列表
    private void InitTaskItems(MissionType eType)
    {
        int nListIndex = (int)eType - 1;
        _lstItems[nListIndex].ResetContent();
        // Every task is offered to the list, and CreateTaskItem drops the tasks of other types.
        foreach (var item in TaskAchManager.Instance.DictItems)
        {
            if (!MissionConfig.dic.ContainsKey((int)item.Value.taskid))
            {
                continue;
            }

            
            CreateTaskItem(item.Value, eType);
        }
        // Sorting happens only after a full rebuild; tasks added later by the award handler are
        // appended unsorted.
        _lstItems[nListIndex].ReSortCustom(CompareTaskItems);
        _scrollView.ResetPosition();
    }

    private void CreateTaskItem(sysaria.task_item_info itemInfo, MissionType eType)
    {
        int nListIndex = (int)eType - 1;

        // A task is skipped when it is null, has no config, belongs to the other list type, or
        // fails CheckCanOpen.
        if (null == itemInfo || !MissionConfig.dic.ContainsKey((int)itemInfo.taskid))
        {
            return;
        }
        MissionConfig config = MissionConfig.dic[(int)itemInfo.taskid];
        if (config.MissionType != (int)eType)
        {
            return;
        }
        if (!TaskAchManager.Instance.CheckCanOpen(config))
        {
            return;
        }
        _lstItems[nListIndex].CreateAndAddItem(_prefabTaskItem, (data) =>
        {
            Elem_TaskItem elem = (Elem_TaskItem)data;
            elem.Init(itemInfo);
            // The task id is stored as the element's item data, and both the comparator and the
            // award handler look it up there.
            elem.SetItemData((int)itemInfo.taskid);
        });
    }

    /// <summary>
    /// Claimable tasks come first; otherwise tasks are ordered by ascending task id. Example:
    /// claimable 30 against unclaimable 5 gives -1, so 30 comes first; two unclaimable tasks 5 and
    /// 30 give -1 for 5 first. The result is never 0, so equal ids give 1.
    /// </summary>
    private int CompareTaskItems(Transform tr1, Transform tr2)
    {
        Elem_TaskItem item1 = tr1.GetComponent<Elem_TaskItem>();
        Elem_TaskItem item2 = tr2.GetComponent<Elem_TaskItem>();

        if (item1.CanGetAward && !item2.CanGetAward)
        {
            return -1;
        }
        else if (item2.CanGetAward && !item1.CanGetAward)
        {

            return 1;
        }
        else
        {
            return item1.GetItemData() < item2.GetItemData() ? -1 : 1;
        }
    }

    // 每日任务
    public void OnToggle_DayTask(bool bToggle)
    {
        if (bToggle == true)
        {
            _curShowType = MissionType.DayTask;
            _lstItems[0].gameObject.SetActive(true);
            _lstItems[1].gameObject.SetActive(false);
            CheckShowDayTaskAllComplete();
            _bResetPosition = true;
        }
        ChangetToggleLabelColor(_lbToggleDayTask, bToggle);
    }

    // 成就任务
    public void OnToggle_AchMission(bool bToggle)
    {
        if (bToggle == true)
        {
            _curShowType = MissionType.AchMission;
            _lstItems[0].gameObject.SetActive(false);
            _lstItems[1].gameObject.SetActive(true);
            _lbAllComplete.gameObject.SetActive(false);
            _bResetPosition = true;
        }
        ChangetToggleLabelColor(_lbToggleAct, bToggle);
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    /// <summary>
    /// A checked label is white with no effect; an unchecked one is blue with a black shadow.
    /// </summary>
    private void ChangetToggleLabelColor(UILabel lbToggle, bool bCheck)
    {
        if (bCheck == true)
        {
            lbToggle.effectStyle = UILabel.Effect.None;
            lbToggle.color = ColorFactory.GetColor(ColorName.White);
        }
        else
        {
            lbToggle.effectStyle = UILabel.Effect.Shadow;
            lbToggle.color = ColorFactory.GetColor(ColorName.HunShiBlue);
            lbToggle.effectColor = ColorFactory.GetColor(ColorName.Black);
        }
    }

    // 每日任务全部完成
    private void CheckShowDayTaskAllComplete()
    {
        // An empty daily list means every daily task is done, so the completion label is shown.
        if (_lstItems[0].ElemCount() == 0)
        {
            _lbAllComplete.gameObject.SetActive(true);
        }
        else
        {
            _lbAllComplete.gameObject.SetActive(false);
        }
    }

    #region 事件
    /// <summary>
    /// Reactivates the frame in case it was inactive, then rebuilds both lists.
    /// </summary>
    private void _event__eventOnGetAllTaskItem()
    {
        gameObject.SetActive(true);

        // 获取完所有任务，就把任务列表显示一次
        Init();
    }

    private void _event__eventOnGetTaskAward(sysaria.player_receive_task_award_resp awardInfo)
    {
        // The award window opens even when the claimed task has no config and the rest of the
        // handler is skipped.
        _wndAward.gameObject.SetActive(true);
        _wndAward.InitShow(awardInfo);

        // 先删掉对应的
        int nReceiveTaskId = (int)awardInfo.taskid;
        if (!MissionConfig.dic.ContainsKey(nReceiveTaskId))
        {
            return;
        }
        // The list is chosen by the claimed task's type, so a claim affects only the list that
        // holds the task.
        UIControl_List currentShowList = _lstItems[MissionConfig.dic[nReceiveTaskId].MissionType - 1];
        for (int i = 0; i < currentShowList.ElemCount(); ++i)
        {
            if (currentShowList.GetItemAt(i).GetItemData() == nReceiveTaskId)
            {
                currentShowList.RemoveItemAt(i);
                break;
            }
        }

        // 再增加新的任务
        if (null != awardInfo.newtask) // 刷新服务器数据失败的话，返回的newtask中可能没有东西，这里特殊判断一下
        {
            for (int i = 0; i < awardInfo.newtask.Count; ++i)
            {
                int nNewTaskId = (int)awardInfo.newtask[i].taskid;
                if (MissionConfig.dic.ContainsKey(nNewTaskId))
                {
                    MissionType eType = (MissionType)MissionConfig.dic[nNewTaskId].MissionType;
                    CreateTaskItem(awardInfo.newtask[i], eType);
                }
            }
        }

        // 是否显示每日任务全部完成
        if (MissionConfig.dic[nReceiveTaskId].MissionType == (int)MissionType.DayTask)
        {
            CheckShowDayTaskAllComplete();
        }
    }

    #endregion
}
