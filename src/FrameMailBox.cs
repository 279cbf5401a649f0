/*
 * Shows the mail list. ShowMailBox opens the frame inactive and requests the mail list; the list
 * event activates it, and Init builds one row per mail whose mailid has a MailConfig entry. Init
 * then sorts the rows newest first and toggles the empty-box placeholder. An award-claimed event
 * removes the row whose stored id matches, then re-sorts and rechecks the placeholder. Handlers
 * are added in Awake and removed in OnDestroy, so they stay attached while the frame is hidden.
 */
using System;
using UnityEngine;

public class FrameMailBox : IFrame
{
    public UIControl_List _lstMail;
    public Elem_MailItem _prefabMailItem;
    public Transform _trNoneMail;

    private void Awake()
    {
        // Subscribed in Awake rather than OnEnable because ShowMailBox deactivates the frame until
        // the list arrives.
        MailManager.Instance._event._eventOnGetMailList += new MailManager.MailManagerEvent.OnGetMailList(_event__eventOnGetMailList);
        MailManager.Instance._event._eventOnGeMailAward += new MailManager.MailManagerEvent.OnGeMailAward(_event__eventOnGeMailAward);
    }

    private void OnDestroy()
    {
        MailManager.Instance._event._eventOnGetMailList -= new MailManager.MailManagerEvent.OnGetMailList(_event__eventOnGetMailList);
        MailManager.Instance._event._eventOnGeMailAward -= new MailManager.MailManagerEvent.OnGeMailAward(_event__eventOnGeMailAward);
    }

    public static void ShowMailBox()
    {
        FrameMailBox frame = ToolsUseful.ShowAndGetFrame<FrameMailBox>(ID_FRAME.ID_FRAMEMAILBOX);
        if (frame != null)
        {
            //先不显示
            frame.gameObject.SetActive(false);
            //发起邮件列表读取请求
            MailManager.Instance.Req_GainMailList();
        }
    }

    void Init()
    {
        // Clears old rows first so repeated list events don't duplicate mails.
        _lstMail.ResetContent();
        foreach (var item in MailManager.Instance.DictMails)
        {
            sysaria.mail_info_item mailInfo = item.Value;
            // Mails whose mailid has no config entry get no row, but they still count in
            // DictMails.
            if (!MailConfig.dic.ContainsKey((int)mailInfo.mailid))
                continue;
            //得到邮件表中id为mailid的数据
            MailConfig config = MailConfig.dic[(int)mailInfo.mailid];

            _lstMail.CreateAndAddItem(_prefabMailItem, (UIControl_ListItemBase goItem) =>
            {
                Elem_MailItem mailItem = goItem as Elem_MailItem;
                DateTime time = mailInfo.time.ConvertIntDateTime();
                // The date is written as year - month - day with unpadded numbers.
                mailItem.Init(Localization.Get(config.MailTitle), Localization.Get(config.MailSign), string.Format("{0} - {1} - {2}", time.Year,
                    time.Month, time.Day), item.Key);
                // Row data is mailInfo.id; sorting and award removal look DictMails up by this
                // value, so they rely on it equalling the dictionary key.
                mailItem.SetItemData((int)mailInfo.id);
            });
        }

        CheckUpdateShowNoneMail();

        ResortMailList();
    }

    /// <summary>
    /// 根据时间排序
    /// </summary>
    private void ResortMailList()
    {
        // The comparator returns -1 when the first mail's time is larger, so larger (later) times
        // sort to the top; equal times compare as 0.
        _lstMail.ReSortCustom((Transform item1, Transform item2) =>
        {
            Elem_MailItem item1Data = item1.GetComponent<Elem_MailItem>();
            Elem_MailItem item2Data = item2.GetComponent<Elem_MailItem>();

            int mailOnlyId1 = item1Data.GetItemData();
            int mailOnlyId2 = item2Data.GetItemData();

            int iTime1 = (int)MailManager.Instance.DictMails[mailOnlyId1].time;
            int iTime2 = (int)MailManager.Instance.DictMails[mailOnlyId2].time;

            if (iTime1 > iTime2)
                return -1;
            if (iTime1 < iTime2)
                return 1;
            return 0;
        });
    }

    private void CheckUpdateShowNoneMail()
    {
        // The placeholder also shows when every mail was skipped for a missing config, leaving the
        // list empty.
        if (MailManager.Instance.DictMails.Count == 0 || _lstMail.ElemCount() == 0)
        {
            _trNoneMail.gameObject.SetActive(true);
        }
        else
        {
            _trNoneMail.gameObject.SetActive(false);
        }
    }




    public void OnBnClose()
    {
        Hide();
    }

    private void _event__eventOnGetMailList()
    {
        gameObject.SetActive(true);
        Init();

    }




    private void _event__eventOnGeMailAward(int nMailOnlyId)
    {
        // Linear search that stops at the first matching row; if nothing matches, no row is
        // removed but the list is still re-sorted.
        for (int i = 0; i < _lstMail.ElemCount(); i++)
        {
            if (_lstMail.GetItemAt(i).GetItemData() == nMailOnlyId)
            {
                _lstMail.RemoveItemAt(i);
                break;
            }
        }

        ResortMailList();

        CheckUpdateShowNoneMail();
    }

}
