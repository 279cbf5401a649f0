/*
 * Shows one mail's title, sender and date in a list row, and keeps the mail's id so that a click
 * opens that mail's detail view through FrameMailDetail.
 */
using UnityEngine;

public class Elem_MailItem : UIControl_ListItemBase
{
    public UILabel _lbTitle;
    public Elem_AttrShowLine _attrSender;
    public UILabel _lbDate;

    int _nMailOnlyId;

    public void Init(string strTitle, string strSender, string strDate, int nOnlyId)
    {
        _lbTitle.text = strTitle;
        _attrSender.SetValue(strSender, false);
        _lbDate.text = strDate;
        _nMailOnlyId = nOnlyId;
    }

    public void OnBnClickItem()
    {
        FrameMailDetail.ShowMailDetail(_nMailOnlyId);
    }
}
