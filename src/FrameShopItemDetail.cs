/*
 * Shows one random-shop goods entry in detail and sends its purchase. ShowShopItemDetail opens the
 * frame and passes the server item to Init, which fills the view and caches the grid serial, price
 * type and total price. OnBnClickBuy checks the balance against those cached values and asks
 * RandomShopManager to buy from its current shop. This frame then hides and leaves the shop list
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// 商店物品详情
/// </summary>
public class FrameShopItemDetail : IFrame
{
    public SingleItem _item;
    public UILabel _lbName;
    public Elem_AttrShowLine[] _attrLines;
    public UILabel _lbDesc;
    public Elem_ResLine _resLine;
    public UILabel _lbBuyCount;
    public UILabel _lbCurCount;

    private int _nGridSn;                           // 货物唯一ID
    private int _nResType;                          // 钱的类型
    private int _nTotalPrice;                       // 总价

    public static void ShowShopItemDetail(sysaria.rand_shop_view_info_item item)
    {
        if (null == item)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有item");
            return;
        }

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMESHOPITEMDETAIL, null);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMESHOPITEMDETAIL);
        if (null != frame)
        {
            FrameShopItemDetail detail = (FrameShopItemDetail)frame;
            detail.Init(item);
        }
    }

    /// <summary>
    /// Price type and total price are stored before the ItemConfig check, and the grid serial is
    /// stored at the very end.
    /// </summary>
    public void Init(sysaria.rand_shop_view_info_item item)
    {
        int nItemId = (int)item.itemid;  
        int nBuyCount = (int)item.num;                  // 买多少个
        _nResType = (int)item.pricetype;
        _nTotalPrice = (int)item.price;

        if (!ItemConfig.dic.ContainsKey(nItemId))
        {
            return;
        }

        // The icon is drawn with count 1 and its count hidden, because the quantity bought is
        // shown in _lbBuyCount.
        _item.InitItem(nItemId, 1);
        DecorateSingleItem_CheckCount.Decorate_HideCountShow(_item);

        // 属性
        ItemType itemType = TreasureInfo.Instance().FindItemTypeByID(nItemId);
        for (int i = 0; i < _attrLines.Length; ++i)
        {
            switch (itemType)
            {
                case ItemType.EQUIPMENT:
                case ItemType.WEAPON:
                case ItemType.WIGEDIT:
                    {
                        if (i < ItemConfig.dic[nItemId].itemPropertyAddition.Length)
                        {
                            _attrLines[i].gameObject.SetActive(true);
                            // The property id is mapped through PropertyDefine to a localization
                            // key. itemPropertyValue is read at the same index as
                            // itemPropertyAddition.
                            _attrLines[i].SetLineData(Localization.Get(PropertyDefine.dic[ItemConfig.dic[nItemId].itemPropertyAddition[i]].propertyDefine), ItemConfig.dic[nItemId].itemPropertyValue[i].ToString());
                        }
                        else
                        {
                            _attrLines[i].gameObject.SetActive(false);
                        }
                    }
                    break;
                default:
                    {
                        _attrLines[i].gameObject.SetActive(false);
                    }
                    break;
            }
        }

        // 当前拥有数量
        _lbCurCount.text = string.Format(Localization.Get("yongyouXjian"), TreasureInfo.Instance().GetItemCount(nItemId));

        // 名称
        ToolsUseful.SetItemName(nItemId, _lbName);

        // 描述
        _lbDesc.text = Localization.Get(ItemConfig.dic[nItemId].itemDesc);

        // 购买数量
        _lbBuyCount.text = string.Format(Localization.Get("goumaiXjian"), nBuyCount);

        // 购买资源 条目
        _resLine.InitSet((BankItemID)_nResType, _nTotalPrice);

        // gridsn
        _nGridSn = (int)item.gridsn;
    }

    #region 按钮回调

    /// <summary>
    /// The balance is compared with the total price rather than a unit price. After a successful
    /// check the frame hides without waiting for the buy reply.
    /// </summary>
    public void OnBnClickBuy()
    {
        if (BankInfo.Instance().GetReourceValueByID(_nResType) < _nTotalPrice)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2);
            return;
        }

        RandomShopManager.Instance.Req_BuyItem(RandomShopManager.Instance.CurShopId, _nGridSn);

        Hide();
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    #endregion
}
