/*
 * Runs the first-charge reward popup. OnLoad shows the main window, hides the award window and
 * calls Init, which sets the info text and picks one of three button states from VIPManager's
 * charged and claimed flags. The Go button acts on the stored state: it opens the VIP purchase
 * page, requests the first-charge award, or does nothing once the award is claimed.
 */
using UnityEngine;

public class FramePayFirst : IFrame
{
    /// <summary>
    /// Button states, chosen in this order: not charged, charged but not claimed, charged and
    /// claimed.
    /// </summary>
    enum BtnState
    {
        NotPay,
        HasPayNoGet,
        HasPayAndGet,
    }

    public Transform _trsWinMain;
    public Transform _trsWinAward;
    public UILabel _lbInfo;
    public UILabel _lbBtnGo;
    public UIButton _btnGo;
    public UIControl_List _lstWinMainItems;
    public UIControl_List _lstWinAwardItems;
    public SingleItem _prefabItem;

    /// <summary>
    /// State last applied by ChangeBtnState; OnBnClickGo acts on it.
    /// </summary>
    BtnState _nBtnState;

    public override void OnLoad()
    {
        base.OnLoad();
        _trsWinMain.gameObject.SetActive(true);
        _trsWinAward.gameObject.SetActive(false);
        Init();
    }

    public void Init()
    {
        // 3800 is a fixed argument to the localized format string and is not read from any config.
        _lbInfo.text = string.Format(Localization.Get("shouchonglibaojiazhiXzuanshi"), 3800);
        _lstWinMainItems.ResetContent();

        if (!VIPManager.Instance.IsCharged)
        {
            ChangeBtnState(BtnState.NotPay);
        }
        else
        {
            if (VIPManager.Instance.HasGainFirstChargeAward)
            {
                ChangeBtnState(BtnState.HasPayAndGet);
            }
            else
            {
                ChangeBtnState(BtnState.HasPayNoGet);
            }
        }
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    public void OnBnClickGo()
    {
        switch (_nBtnState)
        {
            case BtnState.NotPay:
                Hide();
                FrameVIP.ShowFrameVIP(FrameVIPInitShowPage.Purchase);
                break;

            // Only sends the request; this frame doesn't change the state or open the award window
            // here.
            case BtnState.HasPayNoGet:
                //发送领取首冲奖励
                VIPManager.Instance.Req_RechargeFirstAward();
                break;

            case BtnState.HasPayAndGet:
                break;
        }
    }

    public void OnBnClickAwardOk()
    {
        Hide();
    }

    void ShowWinAward()
    {
        // Shows the award window and empties its item list.
        _trsWinAward.gameObject.SetActive(true);
        _lstWinAwardItems.ResetContent();
    }

    void ChangeBtnState(BtnState state)
    {
        switch (state)
        {
            case BtnState.NotPay:
                _lbBtnGo.text = Localization.Get("qianwangchongzhi");
                _btnGo.enabled = true;
                break;

            case BtnState.HasPayNoGet:
                _lbBtnGo.text = Localization.Get("lingqulibao");
                _btnGo.enabled = true;
                break;

            case BtnState.HasPayAndGet:
                _lbBtnGo.text = Localization.Get("yilingqu");
                // Once the award is claimed the button is disabled; its click case in OnBnClickGo
                // does nothing.
                _btnGo.enabled = false;
                break;
        }

        // Stored after the label is updated, so the click handler always acts on the state that is
        // displayed.
        _nBtnState = state;
    }
}
