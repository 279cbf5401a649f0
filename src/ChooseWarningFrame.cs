/*
 * Shows a confirm/cancel dialog whose title and content are localisation keys. Every static
 * MessageBox overload ends in the ChooseWarningFrameParam version. That version shows the frame,
 * applies the common-frame changes selected by bit flags in _nShowState, and stores the callbacks.
 * Closing or confirming hides the frame and the second black background before running a stored
 * callback.
 */
using UnityEngine;
using System.Collections;

public class ChooseWarningFrame : IFrame
{
    public delegate void VOIDDELEGATE();

    public UILocalize title_UIlocalize;
    public UILocalize content_UIlocalize;
    public UILabel content_Acc = null;

    public VOIDDELEGATE Click_Confirm_Event;
    public VOIDDELEGATE Click_Cancel_Event;

    public static void MessageBox(string _titleKey, string _contentKey, VOIDDELEGATE _click_confirm_event = null, int nShowState = 0, VOIDDELEGATE _click_cancel_event = null)
    {
        // Uses an empty accessory text and panel depth 22.
        MessageBox(new ChooseWarningFrameParam { _strTitleKey = _titleKey, _strContentKey = _contentKey, _strContentAcc = string.Empty, _click_confirm_event = _click_confirm_event, 
            _nShowState = nShowState , _nPannelDepth = 22, _click_cancel_event = _click_cancel_event});
    }

    public static void MessageBox(Hashtable tableParam, VOIDDELEGATE _click_confirm_event, VOIDDELEGATE _click_cancel_event = null)
    {
        var param = new ChooseWarningFrameParam();
        // Reads only the keys that are present. Each value is cast to string or int, so a value of
        // any other type throws an InvalidCastException; a missing pannelDepth falls back to 22.
        if (tableParam.Contains("titleKey"))
        {
            param._strTitleKey = (string)tableParam["titleKey"];
        }
        if (tableParam.Contains("contentKey"))
        {
            param._strContentKey =  (string)tableParam["contentKey"];
        }
        if (tableParam.Contains("contentAcc"))
        {
            param._strContentAcc =  (string)tableParam["contentAcc"];
        }
        if (tableParam.Contains("showState"))
        {
            param._nShowState = (int)tableParam["showState"];
        }
        if (tableParam.Contains("pannelDepth"))
        {
            param._nPannelDepth = (int)tableParam["pannelDepth"];
        }
        else
        {
            param._nPannelDepth = 22;
        }

        param._click_confirm_event = _click_confirm_event;
        param._click_cancel_event = _click_cancel_event;
        MessageBox(param);
    }

    public static void MessageBox(ChooseWarningFrameParam param)
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWARNING, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWARNING);

        if (frame != null)
        {
            ChooseWarningFrame _frame = frame as ChooseWarningFrame;

            // _nShowState is a bit mask: each set flag triggers one common-frame call, several
            // flags combine, and 0 triggers none.
            if ((param._nShowState & (int)EWARNINGSHOWSTATE.EWSS_HIDE_FORWORD_DARK_BK) != 0)
            {
                CommonUIManager.Instance.commonFrame.HideBK();
            }
            if ((param._nShowState & (int)EWARNINGSHOWSTATE.EWSS_HIDE_BACKBTN) != 0)
            {
                CommonUIManager.Instance.commonFrame.HideBackBtn();
            }
            if ((param._nShowState & (int)EWARNINGSHOWSTATE.EWSS_SHOW_PLAYER_INFO) != 0)
            {
                CommonUIManager.Instance.commonFrame.ShowPlayerInfo();
            }
            if ((param._nShowState & (int)EWARNINGSHOWSTATE.EWSS_SHOW_MESSAGE) != 0)
            {
                CommonUIManager.Instance.commonFrame.ShowMessage();
            }
            if ((param._nShowState & (int)EWARNINGSHOWSTATE.EWSS_SHOW_BLACK_BACK_1) != 0)
            {
                CommonUIManager.Instance.commonFrame.ShowBlackBackGround1();
            }

            // InitFrame sets the keys and callbacks before the depth and the accessory label;
            // content_Acc must be assigned, because it is dereferenced here.
            _frame.InitFrame(param._strTitleKey, param._strContentKey, param._click_confirm_event, param._click_cancel_event);
            _frame.pannelDepth = param._nPannelDepth;
            _frame.content_Acc.text = param._strContentAcc;
        }
    }

    public static void MessageBox_BuyGold()
    {
        // Passed as the confirm callback when gold is short, for example by
        // CharacterInterfaceFrame.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAME_BUYGOLD, null, false);
    }

    public void InitFrame(string _titleKey, string _contentKey, VOIDDELEGATE _click_confirm_event, VOIDDELEGATE _click_cancel_event = null)
    {
        title_UIlocalize.key = _titleKey;
        // Turning each UILocalize object off and on after changing its key makes it apply the new
        // text.
        title_UIlocalize.gameObject.SetActive(false);
        title_UIlocalize.gameObject.SetActive(true);
        content_UIlocalize.key = _contentKey;
        content_UIlocalize.gameObject.SetActive(false);
        content_UIlocalize.gameObject.SetActive(true);
        Click_Confirm_Event = _click_confirm_event;
        Click_Cancel_Event = _click_cancel_event;
    }

    public void OnClickClose()
    {
        Hide();
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
        // Both callbacks are cleared before the cancel callback runs, so a cancel callback that
        // opens a new MessageBox keeps the new callbacks.
        Click_Confirm_Event = null;

        VOIDDELEGATE cancelEvent = Click_Cancel_Event;
        Click_Cancel_Event = null;
        if (cancelEvent != null)
        {
            cancelEvent();
        }
    }

    public void OnClickConfirm()
    {
        // The confirm callback stays stored after it runs, until the next InitFrame or a close.
        Hide();
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
        if (Click_Confirm_Event != null)
        {
            Click_Confirm_Event();
        }
    }
}
