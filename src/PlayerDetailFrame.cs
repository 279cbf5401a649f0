/*
 * Fills and drives the player detail panel. On load it writes the nickname, head icon, head frame,
 * level and experience from PlayerInfo. Buttons open other frames through CommonUIManager.ShowUI
 * with an after-load callback. The icon and frame pickers receive ChooseHeadIcon or
 * ChooseHeadFrame, so a selection comes straight back here and reloads the sprite through IconSet.
 * The nickname label is refreshed by the change-nickname event while the panel is enabled.
 */
using UnityEngine;

/// <summary>
/// UI_PlayerDetail界面类
/// </summary>
public class PlayerDetailFrame : IFrame
{
    public PlayerInfo_PlayerDetailFrame playerInfo;

    public BaseInfo_PlayerDetailFrame baseInfo;

    public GuildInfo_PlayerDetailFrame guildInfo;

    public override void OnLoad()
    {
        base.OnLoad();

        // 玩家名字
        playerInfo.player_Nick_Name_UIlabel.text = PlayerInfo.Instance().playerNickname;

        // 玩家头像
        ChooseHeadIcon(PlayerInfo.Instance().headIconID);

        // 玩家头像框
        ChooseHeadFrame(PlayerInfo.Instance().headFrameID);

        // 基础经验
        baseInfo.baseLevel_UIlabel.text = PlayerInfo.Instance().playerLevel.ToString();
        baseInfo.baseExp_Current_UIlabel.text = PlayerInfo.Instance().playerExp.ToString();
        // The maximum is the needExp of the player's current level in BaseLevel.dic, so the level
        // must be a key there.
        baseInfo.baseExp_Max_UIlabel.text = BaseLevel.dic[PlayerInfo.Instance().playerLevel].needExp.ToString();

        // 英雄限制
        baseInfo.hero_Level_Limit_UIlabel.text = PlayerInfo.Instance().playerLevel.ToString();
    }

    void OnEnable()
    {
        // Subscribed on enable and removed on disable, so only an active panel reacts to nickname
        // changes.
        ChangeNickNameManager.Instance()._event._eventChangeNickName += _event__eventChangeNickName;
    }

    void OnDisable()
    {
        ChangeNickNameManager.Instance()._event._eventChangeNickName -= _event__eventChangeNickName;
    }

    public void OnClickCloseBtn()
    {
        CommonUIManager.Instance.commonFrame.HideBlackBackGround1();
        Hide();
        CommonUIManager.Instance.CollectFrame();
    }

    /// <summary>
    /// 玩家详情界面中的换头像事件，加载换头像界面
    /// </summary>
    public void OnClickChangeHeadImage()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_HEADICONCHOOSE, AfterLoadHeadIconChooseFrame);
    }

    private void AfterLoadHeadIconChooseFrame()
    {
        IFrame Iframe = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_HEADICONCHOOSE);

        if (null != Iframe)
        {
            HeadIconChooseFrame frame = Iframe as HeadIconChooseFrame;
            // The picker is given ChooseHeadIcon, so its selection updates this panel's head
            // sprite.
            frame.InitFrame(ChooseHeadIcon);
        }
    }

    /// <summary>
    /// 选择了头像，执行换头像操作
    /// </summary>
    /// <param name="_iconID"></param>
    public void ChooseHeadIcon(int _iconID)
    {
        // Looks up the circle sprite name for the icon ID; IconSet then finds its atlas and passes
        // it, with the target sprite, to OnLoadItemAtlas.
        IconSet.Instance().FindAtlasBySpriteName(HeadIcon.dic[_iconID].iconCircleName, playerInfo.player_Head_Image_UIsprite, OnLoadItemAtlas);
    }

    private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        // The atlas is assigned before spriteName so the name is looked up in the new atlas.
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// 玩家详情界面中的换头像框事件，加载换头像框界面
    /// </summary>
    public void OnClickChangeHeadFrame()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_HEADFARAMECHOOSE, AfterLoadHeadFrameChooseFrame);
    }

    private void AfterLoadHeadFrameChooseFrame()
    {
        IFrame Iframe = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_HEADFARAMECHOOSE);

        if (null != Iframe)
        {
            HeadFrameChooseFrame frame = Iframe as HeadFrameChooseFrame;
            frame.InitFrame(ChooseHeadFrame);
        }
    }

    /// <summary>
    /// 选择了头像框，执行换头像框操作
    /// </summary>
    /// <param name="_frameID"></param>
    public void ChooseHeadFrame(int _frameID)
    {
        IconSet.Instance().FindAtlasBySpriteName(HeadFrame.dic[_frameID].frameFileName, playerInfo.player_Frame_UIsprite, OnLoadItemAtlas);
    }

    /// <summary>
    /// 更改昵称的事件
    /// </summary>
    public void OnClickChangeNickName()
    {
        // Opens the change-nickname frame directly, without the warning and diamond check of
        // OnClickConfirmBtn.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHANGENICKFRAME, AfterLoadChangeNickFrame);
    }

    private void AfterLoadChooseWarningFrame()
    {
        IFrame Iframe = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWARNING);

        if (null != Iframe)
        {
            // Sets up the common frame for the warning dialog: background and back button hidden,
            // player info, messages and the black backdrop shown.
            CommonUIManager.Instance.commonFrame.HideBK();
            CommonUIManager.Instance.commonFrame.HideBackBtn();
            CommonUIManager.Instance.commonFrame.ShowPlayerInfo();
            CommonUIManager.Instance.commonFrame.ShowMessage();
            CommonUIManager.Instance.commonFrame.ShowBlackBackGround1();
            ChooseWarningFrame frame = Iframe as ChooseWarningFrame;
            // Passes an empty title and text; confirming calls OnClickConfirmBtn.
            frame.InitFrame(string.Empty, string.Empty, OnClickConfirmBtn);
        }
    }

    private void OnClickConfirmBtn()
    {
        // Below 100 diamonds, e.g. 99, the localized shortage message is shown with the argument 2
        // and the rename frame is not opened; 100 or more opens it.
        if (BankInfo.Instance().Diamond.value < 100)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_zuanshibuzu"), 2);
        }
        else
        {
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHANGENICKFRAME, AfterLoadChangeNickFrame);
        }
    }

    private void AfterLoadChangeNickFrame()
    {
        IFrame Iframe = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHANGENICKFRAME);

        if (null != Iframe)
        {
            ChangeNickFrame frame = Iframe as ChangeNickFrame;
            // The rename frame is given a pannelDepth one above this panel's.
            frame.pannelDepth = pannelDepth + 1;
        }
    }

    // 触发了更改昵称的事件
    void _event__eventChangeNickName()
    {
        // Rereads the nickname from PlayerInfo instead of taking it from the event.
        playerInfo.player_Nick_Name_UIlabel.text = PlayerInfo.Instance().playerNickname;
    }

    /// <summary>
    /// 点击退出工会
    /// </summary>
    public void OnClickQuitGuild()
    {
    }

    /// <summary>
    /// 点击系统设置
    /// </summary>
    public void OnClickSystemSettings()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAME_SYSTEMSETTING);
    }

    /// <summary>
    /// 点击激活码
    /// </summary>
    public void OnClickActivationCode()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAME_ActivationCode);
    }

}
