/*
 * Shows one recharge package in a list. Init reads the package's row from the Money table and
 * fills in the icon, title, price, recommend tag and description; the tag and description depend
 * on how much purchased time the VIP manager reports. The click handler blocks month-card
 * purchases once the time already bought reaches the configured limit.
 */
using UnityEngine;

public class RechargeInterface : UIControl_ListItemBase
{
    public UISprite PropIcon_UIsprite;
    public UISprite RecommendIcon_UIsprite;

    public UILabel _lbPackageName;
    public UILabel _lbPackagePrice;
    public UILabel _lbDesc;

    private int _nMoneyId;
    private MoneyType _eMoneyType;

    public int MoneyId
    {
        get { return _nMoneyId; }
    }
    public MoneyType moneyType
    {
        get { return _eMoneyType; }
    }

    public void Init(int nMoneyId)
    {
        // The table lookup is done before the try block, so an unknown id throws from here and is
        // not caught by it.
        Money config = Money.dic[nMoneyId];
        try
        {
            _nMoneyId = nMoneyId;
            _eMoneyType = (MoneyType)config.MoneyType;
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + ex.Message);
        }

        // Icon...
        IconSet.Instance().FindAtlasBySpriteName(config.MoneyIcon, PropIcon_UIsprite, OnLoadItemAtlas);
        _lbPackageName.text = Localization.Get(config.MoneyTitle);
        // The stored amount is divided by 100 for display, so a stored 600 shows as 6.
        _lbPackagePrice.text = (config.MoneyPayNum / 100).ToString();

        Init_Tag(config);
        Init_Desc(config);
    }

    private void Init_Tag(Money config)
    {
        try
        {
            MoneyTagType tag = (MoneyTagType)config.MoneyTagType;
            switch (tag)
            {
                case MoneyTagType.HideAlways:
                    RecommendIcon_UIsprite.gameObject.SetActive(false);
                    break;

                case MoneyTagType.ShowBeforeBuy:
                    // With ShowBeforeBuy, the tag is visible only while no purchased time has been
                    // recorded for this package.
                    RecommendIcon_UIsprite.gameObject.SetActive(VIPManager.Instance.GetBuyedItemTime(config.MoneyID) > 0 ? false : true);
                    break;

                case MoneyTagType.ShowAlways:
                    RecommendIcon_UIsprite.gameObject.SetActive(true);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + ex.Message);
        }
    }

    private void Init_Desc(Money config)
    {
        int remaining = VIPManager.Instance.GetBuyedItemTime(config.MoneyID);
        // A package with no purchased time shows its first-purchase text; otherwise the text
        // depends on the money type that Init has already stored.
        if (remaining <= 0)
        {
            _lbDesc.text = Localization.Get(config.MoneyFirstDesc);
        }
        else
        {
            switch (_eMoneyType)
            {
                case MoneyType.MonthCard:
                    _lbDesc.text = string.Format(Localization.Get(config.MoneyDesc)
                                                 , ToolsUseful.ConvertSecToDay(remaining));
                    break;
                case MoneyType.Normal:
                    // For a normal package, the description key is shown as it is, without being
                    // localized.
                    _lbDesc.text = config.MoneyDesc;
                    break;
            }
        }
    }

    private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    private bool CheckCanBuy()
    {
        // The check applies only to month cards whose table row sets a purchase limit above 0;
        // every other package is allowed.
        if (this.moneyType == MoneyType.MonthCard && Money.dic[_nMoneyId].MoneyBuytime > 0)
        {
            int buyedDay = ToolsUseful.ConvertSecToDay(VIPManager.Instance.GetBuyedItemTime(_nMoneyId));
            // If the days already bought reach the limit, a message names the limit and the
            // purchase is refused.
            if (buyedDay >= Money.dic[_nMoneyId].MoneyBuytime)
            {
                MessageBox.instance.ShowMessage(string.Format(Localization.Get("tishi_shengyutianshushaoyuXcaikegoumai"), Money.dic[_nMoneyId].MoneyBuytime), 2.0f);
                return false;
            }
        }
        return true;
    }

    //--- 按钮响应
    public void OnBnClick()
    {
        // The handler stops at this check when buying is refused and does nothing further when it
        // is allowed.
        if (!CheckCanBuy())
            return;
    }
}
