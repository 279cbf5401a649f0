/*
 * Shows the player's VIP level, progress toward the next level, and one of two pages, privilege or
 * purchase. OnLoad subscribes to VIPManager's purchase events and fills the header and the
 * purchase element, and OnDestroy removes the same two handlers. ShowFrameVIP opens the frame and
 * picks the starting page, and the page button switches _curPage between the two pages. Each
 * purchase event refreshes only the element it affects.
 */
using UnityEngine;

public class FrameVIP : IFrame
{
    public GameObject _objNextLvDesc;
    public Elem_VIPFramePrivilege _elemPrivilege;
    public Elem_VIPFramePurchase _elemPurchase;
    public UILabel _lbBtnTitle;
    public UILabel _lbVIPLevel;
    public UILabel _lbNextLvGemNum;
    public UILabel _lbNextLevel;
    public UILabel _lbPackageLevel;
    public UISlider _sdSlider;

    /// <summary>
    /// Which page is visible. OnBnClickPage and the gift-purchase handler branch on it. It holds
    /// the enum's default value until ShowPrivilege or ShowPurchase sets it.
    /// </summary>
    private FrameVIPInitShowPage _curPage;

    public override void OnLoad()
    {
        base.OnLoad();

        // These handlers must be removed in OnDestroy, because VIPManager.Instance would otherwise
        // keep calling a destroyed frame.
        VIPManager.Instance._event._eventOnBuyProductSuccess +=
            _event__eventOnBuyProductSuccess;
        VIPManager.Instance._event._eventOnBuyVIPGiftSuccess +=
            _event__eventOnBuyVIPGiftSuccess;

        Init();
    }

    void OnDestroy()
    {
        VIPManager.Instance
            ._event._eventOnBuyProductSuccess -=
            _event__eventOnBuyProductSuccess;

        VIPManager.Instance
            ._event._eventOnBuyVIPGiftSuccess -=
            _event__eventOnBuyVIPGiftSuccess;
    }

    private void Init()
    {
        Init_Common();
        _elemPurchase.InitPurchase();
    }

    private void Init_Common()
    {
        int curVIPLv = VIPManager.Instance.VIPLevel;
        _lbVIPLevel.text = curVIPLv.ToString();

        // A next level exists only when VIP.dic has the key level+1. At the top level the progress
        // block is hidden, the level label is overwritten with MAX, and the slider is shown full.
        if (VIP.dic.ContainsKey(curVIPLv+1))
        {
            _objNextLvDesc.SetActive(true);

            // VIPNeed is scaled down by 100 to match BuyedGemCount. For example, VIPNeed 50000
            // gives 500 gems; with 120 bought, the slider is 0.24 and the label shows 380 (ceil of
            // 500 - 120).
            float need_gemcnt = VIP.dic[curVIPLv + 1].VIPNeed / 100f;
            _sdSlider.value = VIPManager.Instance.BuyedGemCount/need_gemcnt;
            _lbNextLvGemNum.text =
                Mathf.CeilToInt(
                    need_gemcnt -
                    VIPManager.Instance.BuyedGemCount)
                    .ToString();
        }
        else
        {
            _objNextLvDesc.SetActive(false);

            _lbVIPLevel.text = "MAX";
            _sdSlider.value = 1.0f;
        }
    }

    public void ShowPrivilege()
    {
        _curPage = FrameVIPInitShowPage.Privilege;
        _elemPrivilege.gameObject.SetActive(true);
        _elemPurchase.gameObject.SetActive(false);

        _lbBtnTitle.text = Localization.Get("viptequan");
        
        // The privilege list always opens at the player's current VIP level, whatever level it
        // showed before.
        _elemPrivilege.ShowPrivilege(VIPManager.Instance.VIPLevel);
    }

    public void ShowPurchase()
    {
        _curPage = FrameVIPInitShowPage.Purchase;
        _elemPrivilege.gameObject.SetActive(false);
        _elemPurchase.gameObject.SetActive(true);

        _lbBtnTitle.text = Localization.Get("chongzhi");
    }

    /// <summary>
    /// Nothing happens if the frame cannot be obtained. A page value outside the two cases leaves
    /// the frame on whichever page it last had.
    /// </summary>
    public static void ShowFrameVIP(FrameVIPInitShowPage ePage)
    {
        FrameVIP _frame =
            ToolsUseful.ShowAndGetFrame<FrameVIP>(ID_FRAME.ID_FRAME_VIP);
        
        if (_frame != null)
        {
            switch (ePage)
            {
                case FrameVIPInitShowPage.Privilege:
                    _frame.ShowPrivilege();
                    break;

                case FrameVIPInitShowPage.Purchase:
                    _frame.ShowPurchase();
                    break;
            }
        }
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    public void OnBnClickPage()
    {
        // Purchase
        if (_curPage == FrameVIPInitShowPage.Purchase)
        {
            ShowPrivilege();
        }
        // Privilege
        else
        {
            ShowPurchase();
        }
    }

    void _event__eventOnBuyVIPGiftSuccess(int nBuyedVipLv)
    {
        // The list is redrawn only when the privilege page is visible and showing the level just
        // bought. Otherwise the next ShowPrivilege call draws fresh data anyway.
        if (_curPage == FrameVIPInitShowPage.Privilege &&
            _elemPrivilege.CurShowLv == nBuyedVipLv)
        {
            _elemPrivilege.ShowPrivilege(nBuyedVipLv);
        }
    }

    void _event__eventOnBuyProductSuccess(int nMoneyId)
    {
        _elemPurchase.UpdateProduct(nMoneyId);
    }
}
