/*
 * Nickname change dialog. The embedded Elem_ChangeNickName reports a confirmed name, and a warning
 * box asks for confirmation. The request is sent only if there are enough diamonds, and the
 * manager's change event then closes the frame.
 */
using UnityEngine;
using ClientProvider;
using sysaria;


public class ChangeNickFrame : IFrame
{
    public Elem_ChangeNickName _change;                    

    string _strNickName = string.Empty;
    public override void OnLoad()
    {
        base.OnLoad();

    }

    void OnEnable()
    {
        // The handlers are tied to enable and disable, so a disabled frame does not react to
        // name-change events.
        ChangeNickNameManager.Instance()._event._eventChangeNickName += _event__eventChangeNickName;

        _change.Init(this);

        // Each enable replaces the callback rather than adding to it, so a confirmed name triggers
        // the warning box once.
        _change._actionConfirmNickNameSuccess = OnBnClickStart;
    }

    void OnDisable()
    {
        ChangeNickNameManager.Instance()._event._eventChangeNickName -= _event__eventChangeNickName;
    }

    void _event__eventChangeNickName()
    {
        Hide();
    }

    public void OnClickCloseBtn()
    {
        Hide();
    }

    void OnBnClickStart(string strName)
    {
        _strNickName = strName;

        // The warning box sits one depth above this panel, so it draws in front of it.
        ChooseWarningFrame.MessageBox(ToolsUseful.Hash("titleKey", string.Empty, 
                                                        "contentKey", "ChangeNameTips",
                                                        "pannelDepth", pannelDepth + 1),
                                       OnClickConfirmBtn);
    }

    void OnClickConfirmBtn()
    {
        if (BankInfo.Instance().Diamond.value < 100)   //修改昵称需要100钻石
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_zuanshibuzu"), 2f);
            return;
        }

        ChangeNickNameManager.Instance().Req_ChangeNickName(_strNickName);
    }
}
