/*
 * Arena battle history. OnLoad subscribes to the record-list event, requests the records and hides
 * the frame. When the event fires, the frame is shown and InitList builds one row per record. The
 * outcome and score change are taken from the local player's side, and rows are sorted by seconds
 * elapsed.
 */
using System;
using sysaria;

public class FramePvPRecord : IFrame
{
    public UIControl_List _lstRecord;
    public Elem_PvPRecordItem _prefabRecord;

    public override void OnLoad()
    {
        base.OnLoad();
        ArenaManager.Instance._event._eventOnGainRecordList += _event__eventOnGainRecordList;
        ArenaManager.Instance.Req_GetAgainstRecord();
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        ArenaManager.Instance._event._eventOnGainRecordList -= _event__eventOnGainRecordList;
    }

    void _event__eventOnGainRecordList()
    {
        gameObject.SetActive(true);
        InitList();
    }

    public void InitList()
    {
        _lstRecord.ResetContent();
        for (int i = 0; i < ArenaManager.Instance.LstRecord.Count; ++i)
        {
            Elem_PvPRecordItem item = _lstRecord.CreateAndAddItem(_prefabRecord) as Elem_PvPRecordItem;
            arena_challenge_rec_item data = ArenaManager.Instance.LstRecord[i];
            // Seconds between now and the record's converted cltime. For example, a record from 90
            // seconds ago gives 90.
            int nSecount = (int)(DateTime.Now - ToolsUseful.ConvertIntDateTime(data.cltime)).TotalSeconds;
            bool bIsWin = false;
            int nScoreChange = 0;

            // When the local player is the record's playerid, flag 1 means a win and the change is
            // the absolute difference of pbboard and paboard. Otherwise the outcome is inverted
            // and enbboard/enaboard are used. For example, paboard 120 and pbboard 100 gives 20.
            if (PlayerInfo.Instance().playerId == (long)data.playerid)
            {
                bIsWin = (data.flag == 1) ? true : false;
                nScoreChange = UnityEngine.Mathf.Abs((int)data.pbboard - (int)data.paboard);
            }
            else
            {
                bIsWin = (data.flag == 1) ? false : true;
                nScoreChange = UnityEngine.Mathf.Abs((int)data.enbboard - (int)data.enaboard);
            }

            item.Init(bIsWin, nScoreChange, (int)data.headimg, (int)data.headframe, 
                (int)data.level, data.nick, nSecount);

            // The elapsed seconds also serve as the sort key.
            item.SetItemData(nSecount);
        }
        // Fewer elapsed seconds sort first, so newer records come before older ones. The comparer
        // never returns 0.
        _lstRecord.ReSortCustom((UnityEngine.Transform tr1, UnityEngine.Transform tr2) =>
        {
            UIControl_ListItemBase item0 = tr1.GetComponent<UIControl_ListItemBase>();
            UIControl_ListItemBase item1 = tr2.GetComponent<UIControl_ListItemBase>();
            if (item0.GetItemData() < item1.GetItemData())
                return -1;
            return 1;
        });
    }

    public void OnBnClickClose()
    {
        Hide();
    }
}
