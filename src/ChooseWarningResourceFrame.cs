/*
 * Shows a one-button dialog with three text lines and a resource icon; the stored confirm callback
 * runs once, after the frame hides, and closing discards it.
 */
using UnityEngine;

public class ChooseWarningResourceFrame : IFrame
{
    public delegate void VOIDDELEGATE();

    public UILabel title_UIlabel;
    public UILabel content1_UIlabel;
    public UILabel content2_UIlabel;
    public UISprite resourceIcon_UIsprite;

    public VOIDDELEGATE Click_Confirm_Event;

    public void InitFrame(string _title, string _content1, string _content2, int _resourceID, VOIDDELEGATE _click_confirm_event)
    {
        title_UIlabel.text = _title;
        content1_UIlabel.text = _content1;
        content2_UIlabel.text = _content2;
        // The integer ID is cast to BankItemID so BankInfo can find the icon's sprite name.
        resourceIcon_UIsprite.spriteName = BankInfo.GetResIconName((BankItemID)_resourceID);
        Click_Confirm_Event = _click_confirm_event;
    }

    public void OnClickClose()
    {
        Hide();
        Click_Confirm_Event = null;
    }

    public void OnClickConfirm()
    {
        Hide();
        if (Click_Confirm_Event != null)
        {
            Click_Confirm_Event();
        }
        // Cleared after running, so a second confirm does nothing.
        Click_Confirm_Event = null;
    }
}
