/*
 * One purchasable row on the endless entry screen, for a single endless-mode item. InitItem shows
 * the owned count, description, price, item icon and currency icon from UseItemConfig and
 * PlayerInfo, then sets the auto-use checkbox. Buying checks the price against the player's
 * resource of the item's sell type and sends a one-unit purchase. On the next item change event,
 * the price is deducted locally and the count and checkbox are refreshed. The checkbox state is
 * kept both in UnlimitedModeMgr's local list and in the item's isAutoUse flag.
 */
using UnityEngine;
using sysaria;

public class SingleEndlessItem : MonoBehaviour {
	
	public UISprite itemIcon_UIsprite;
	public Transform trItemCount;
	public UILabel itemCount_UIlabel;
	public UISprite itemResourceIcon_UIsprite;
	public UILabel itemPrice_UIlabel;

    public UILabel itemDes_UIlabel;

    public UISprite itemCheckBox_UIsprite;
    public Transform trCheckBox;

	private int itemID;

    /// <summary>
    /// Mirrors the visible checkbox and is changed only through CheckBox.
    /// </summary>
    private bool isChooseCheckBox=true;		//勾选框状态，true=勾选

    public void InitItem(int _itemID)
    {
        itemID = _itemID;

        int items = 0;
        // The count badge shows only for owned items with a non-zero count.
        if (PlayerInfo.Instance().playerItemsDic.ContainsKey(itemID))
        {
            if (PlayerInfo.Instance().playerItemsDic[itemID].itemCount != 0)
            {
                trItemCount.gameObject.SetActive(true);
                items = PlayerInfo.Instance().playerItemsDic[itemID].itemCount;
                itemCount_UIlabel.text = items.ToString();
            }
            else
            {
                trItemCount.gameObject.SetActive(false);
            }
        }
        else
        {
            trItemCount.gameObject.SetActive(false);
        }
		
		// The description label gets a UILocalize keyed by itemDesc, and the same key is also
		// written as the label's text.
		itemDes_UIlabel.gameObject.AddComponent<UILocalize>().key = UseItemConfig.dic[itemID].itemDesc;
		
        itemDes_UIlabel.text = UseItemConfig.dic[itemID].itemDesc;
        itemPrice_UIlabel.text = UseItemConfig.dic[itemID].itemPrice.ToString();
        IconSet.Instance().FindAtlasBySpriteName(UseItemConfig.dic[itemID].itemIcon, itemIcon_UIsprite,OnLoadItemAtlas);
        itemResourceIcon_UIsprite.spriteName = BankInfo.GetResIconName((BankItemID)UseItemConfig.dic[itemID].itemSellType);
        //勾选框
        CheckBoxCheckShow();
    }

    //点击购买
    public void OnClickBuyBtn()
    {
        int itemPrice = UseItemConfig.dic[itemID].itemPrice;
        int itemPriceType = UseItemConfig.dic[itemID].itemSellType;

        int items = 0;
        if (PlayerInfo.Instance().playerItemsDic.ContainsKey(itemID))
        {
            items = PlayerInfo.Instance().playerItemsDic[itemID].itemCount;
        }


        // When the price exceeds the held amount, a gold shortfall opens the buy-gold dialog, a
        // PlayerYB shortfall shows a message, and other sell types return with no message.
        if (itemPrice > BankInfo.Instance().GetReourceValueByID(itemPriceType))
        {
            if (itemPriceType == (int)BankItemID.PlayerGold)
            {
                ChooseWarningFrame.MessageBox_BuyGold();
            }
            else if (itemPriceType == (int)BankItemID.PlayerYB)
            {
                MessageBox.instance.ShowMessage("ToDo资源不足！", 2.0f);
            }
            return;
        }
        // Removing before adding keeps one AfterClickBuyBtn subscription across repeated clicks;
        // the new delegate instance matches by target and method.
        PlayerInfo.Instance().player_Item_Change_Event -= new PlayerInfo.INTDELEGATE(AfterClickBuyBtn);
        PlayerInfo.Instance().player_Item_Change_Event += new PlayerInfo.INTDELEGATE(AfterClickBuyBtn);
        PlayerInfo.Instance().BuyEndlessItem(itemID, 1);
    }

	/// <summary>
	/// Handles the first item change event after a purchase request and unsubscribes, so it runs
	/// once per request. It sets the resource to its current value minus the price (500 held with a
	/// price of 120 leaves 380), then updates the badge and checkbox.
	/// </summary>
	void AfterClickBuyBtn(int nItemId)
	{
		PlayerInfo.Instance().player_Item_Change_Event -= new PlayerInfo.INTDELEGATE(AfterClickBuyBtn);
		int itemPrice = UseItemConfig.dic[itemID].itemPrice;
        int itemPriceType = UseItemConfig.dic[itemID].itemSellType;
		BankInfo.Instance().ResetResource( itemPriceType, ( BankInfo.Instance().GetReourceValueByID( itemPriceType )- itemPrice ) );
		if (PlayerInfo.Instance().playerItemsDic.ContainsKey(itemID) &&
                PlayerInfo.Instance().playerItemsDic[itemID].itemCount > 0)
        {
            trItemCount.gameObject.SetActive(true);
            itemCount_UIlabel.text = PlayerInfo.Instance().playerItemsDic[itemID].itemCount.ToString();
        }
        else
        {
            trItemCount.gameObject.SetActive(false);
        }
        //勾选框
        CheckBoxCheckShow();
	}
    //勾选框Begin
    void CheckBoxCheckShow()
    {
        
        if (!PlayerInfo.Instance().playerItemsDic.ContainsKey(itemID))
        {
            trCheckBox.gameObject.SetActive(false);
            return;
        }
        else
        {
            int Items = PlayerInfo.Instance().playerItemsDic[itemID].itemCount;

            // The checkbox is hidden for itemType 0 and for counts of 0 or less; otherwise its
            // state comes from UnlimitedModeMgr's saved check.
            if (UseItemConfig.dic[itemID].itemType == 0 || Items <= 0)
            {
                trCheckBox.gameObject.SetActive(false);
            }
            else
            {
                trCheckBox.gameObject.SetActive(true);
                if (UnlimitedModeMgr.Instance.CheckLocalAutoUseItemIsCheck(itemID) && Items > 0)
                {
                    CheckBox(true);
                }
                else
                {
                    CheckBox(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the state, and adds or removes the item in UnlimitedModeMgr's local auto-use list to
    /// match.
    /// </summary>
    public void OnClickCheckBox()
    {
        if (isChooseCheckBox)
        {
            CheckBox(!isChooseCheckBox);
            UnlimitedModeMgr.Instance.RemoveLoacalAutoUseItemCheck(itemID);
        }
        else
        {
            CheckBox(!isChooseCheckBox);
            UnlimitedModeMgr.Instance.AddLocalAutoUseItemCheck(itemID);
        }
    }

    //勾选框End
    void CheckBox(bool bCheck)
    {
        
        itemCheckBox_UIsprite.gameObject.SetActive(bCheck);
        isChooseCheckBox = bCheck;
        // An item missing from playerItemsDic is added with count 0 so that its isAutoUse flag can
        // be stored.
        if (!PlayerInfo.Instance().playerItemsDic.ContainsKey(itemID))
        {
            PlayerInfo.Instance().AddPlayerItem(itemID, 0);
        }
        PlayerInfo.Instance().playerItemsDic[itemID].isAutoUse = bCheck;
    }

	private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }
}
