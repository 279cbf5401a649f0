/*
 * Shows the detail of one mail, opened by its unique id. Init looks the mail up and hides the
 * frame when its mailid has no config; otherwise it fills the title, greeting, content and sender
 * labels. The award list joins the prizes of the mail's gift config with the item id/number pairs
 * carried in the mail itself. Claiming sends the award request with the stored id and closes the
 * frame at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrameMailDetail : IFrame
{
    public UILabel _lbTitle;
    public UILabel _lbDear;
    public UILabel _lbContent;
    public UILabel _lbSender;
    public Elem_MailAwardList _awardList;

    /// <summary>
    /// Set by Init only after the config check passes; OnBnClickGetAward sends this id.
    /// </summary>
    private int _nMailOnlyId;

    public static void ShowMailDetail(int nMailOnlyId)
    {
        FrameMailDetail frame = ToolsUseful.ShowAndGetFrame<FrameMailDetail>(ID_FRAME.ID_FRAMEMAILDETAIL);
        if (frame != null)
        {
            frame.Init(nMailOnlyId);
        }
    }

    public void Init(int nMailOnlyId)
    {
        // The indexer throws KeyNotFoundException for an id not in DictMails.
        sysaria.mail_info_item mailInfo = MailManager.Instance.DictMails[nMailOnlyId];
        int id = (int)mailInfo.mailid;
        if (!MailConfig.dic.ContainsKey(id))
        {
            Hide();
            return;
        }
        _nMailOnlyId = nMailOnlyId;
        MailConfig config = MailConfig.dic[id];
        _lbTitle.text = Localization.Get(config.MailTitle);
        _lbDear.text = Localization.Get(config.MailName);
        try
        {
            // The param list is split on ';' into format arguments; for example, "a;b" fills {0}
            // with "a" and {1} with "b". A placeholder beyond the given count throws
            // FormatException, which is logged and leaves the content label unchanged.
            _lbContent.text = string.Format(Localization.Get(config.MailContent), mailInfo.paramlist.Split(';'));
        }
        catch (FormatException)
        {
            Debug.LogError("<color=red>[Error]</color>---邮件收到的服务器列表参数为：" + mailInfo.paramlist);
        }
        _lbSender.text = Localization.Get(config.MailSign);

        List<int> itemids = new List<int>();
        List<int> itemnums = new List<int>();
        // Gift prizes come first in the lists, followed by any items listed on the mail.
        if (GiftConfig.dic.ContainsKey((int)mailInfo.giftid))
        {
            GiftConfig.Params giftConfig = GiftConfig.dic[(int)mailInfo.giftid];
            itemids.AddRange(giftConfig.GiftPrizeID);
            itemnums.AddRange(giftConfig.GiftPrizeNum);
        }

        // The mail's own items are used only when both strings are non-empty and split into the
        // same number of parts; otherwise they are all dropped.
        if ((mailInfo.itemid.Length > 0) && (mailInfo.itemnum.Length > 0))
        {
            string[] strItemIds = mailInfo.itemid.Split(';');
            string[] strItemNums = mailInfo.itemnum.Split(';');

            if (strItemIds.Length == strItemNums.Length)
            {
                for (int i = 0; i < strItemIds.Length; i++)
                {
                    // Each part is parsed with 0 passed as the fallback argument, keeping ids and
                    // numbers paired by index.
                    itemids.Add(ToolsUseful.ParseParam_Int(strItemIds[i], 0));
                    itemnums.Add(ToolsUseful.ParseParam_Int(strItemNums[i], 0));
                }
            }
        }
        _awardList.Init(itemids, itemnums);
    }

    public void OnBnClose()
    {
        Hide();
    }

    public void OnBnClickGetAward()
    {
        // The frame hides without waiting for the reply; the mailbox removes the row when the
        // award event arrives.
        MailManager.Instance.Req_GetMailAward(_nMailOnlyId);
        Hide();
    }
}
