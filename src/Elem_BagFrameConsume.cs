/*
 * Lists the player's consumable items in a scrolling grid and lets the player sell them or use
 * piece and recipe items. InitItemBag copies and sorts consumeDic into mList and hooks
 * ChangeItemContent to the grid, which fills each cell and routes clicks to OnChooseWeapon.
 * Choosing an item stores its id, fades the detail panel in and sets the flags that the sell and
 * use buttons check first. Each request subscribes a one-shot handler to a TreasureInfo network
 * event, and the handler fades the panel out, rebuilds the list, rewraps the grid and clears the
 * flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class Elem_BagFrameConsume : MonoBehaviour {
    public UIBetterGrid ItemTable;
    /// <summary>
    /// Copy of consumeDic as (item id, count) pairs; it is rebuilt on every open and after a
    /// sell or use, so counts can lag the live dictionary in between.
    /// </summary>
    List<KeyValuePair<int, int>> mList;
    /// <summary>
    /// Number of entries in mList; it bounds the cells in ChangeItemContent and, at zero, sends
    /// InitItemBag down its first branch.
    /// </summary>
    int mListCount;

    public Transform trAllDetailInfo;

    /// <summary>
    /// Id of the item last chosen in the grid; the sell and use handlers act on it.
    /// </summary>
    int choosenItemID;
    public bool canClickSell;
	
	// 消耗品的详细信息
	public Elem_BagFrameConsume_Piece pieceDetail;
	public Elem_BagFrameConsume_Recipe recipeDetail;

    public bool canClickUse;

    public void InitItemBag()
    {
        // A non-zero count means the grid was set up before, so the list is refreshed and the grid
        // reset; an empty bag also lands here each time and rebuilds.
        if (mListCount <= 0)
        {
            mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().consumeDic);
			// Orders by quality descending, then by item id descending within a quality. Example:
			// (id 5, quality 2), (id 9, quality 2) and (id 3, quality 4) sort to 3, 9, 5. Every id
			// in consumeDic is looked up in ItemConfig here.
			mList.Sort((s1, s2)=>
				{
					if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
						return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
					return s2.Key.CompareTo(s1.Key);
				});
            mListCount = mList.Count;

            // Clearing before adding keeps exactly one ChangeItemContent subscription, so
            // reopening the bag does not fill each cell several times.
            ItemTable.onInitializeItem = null;
			ItemTable.onInitializeItem += ChangeItemContent;
            ItemTable.maxIndex = mListCount - 1;
            
            // Invoke finds the method by its name string, so renaming InitGrid breaks this call
            // without a compile error; the delay is one frame's deltaTime.
            Invoke("InitGrid", Time.deltaTime);
        }
        else
        {
            mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().consumeDic);
			mList.Sort((s1, s2)=>
				{
					if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
						return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
					return s2.Key.CompareTo(s1.Key);
				});
            mListCount = mList.Count;

            ItemTable.mFirstTime = true;
            ItemTable.onInitializeItem = null;
            ItemTable.onInitializeItem += ChangeItemContent;
            ItemTable.maxIndex = mListCount - 1;
            // Cells are reset now and rewrapped a frame later by Reposistion, which also clears
            // mFirstTime and is also invoked by name.
            ItemTable.ResetChildPositions();
            Invoke("Reposistion", Time.deltaTime);
        }
    }

    public void ChangeItemContent(GameObject go, int wrapIndex, int realIndex)
    {
        // Indexes past the end of mList hide the cell instead of reading beyond the list; an empty
        // bag hides every cell.
        if (realIndex < mListCount)
        {
            go.SetActive(true);
            go.GetComponent<SingleItem_Bag>().InitItem(mList[realIndex].Key, ItemType.CONSUME, new SingleItem_Bag.CHOOSEITEM(OnChooseWeapon));
        }
        else
        {
            go.SetActive(false);
        }
    }


    void OnChooseWeapon(int _ItemiID, ItemType _itemType)
    {
        if (_itemType == ItemType.CONSUME)
        {
            // Fades the detail panel from its current alpha up to 1, so a fade-out still running
            // turns around smoothly.
            trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
            trAllDetailInfo.GetComponent<TweenAlpha>().to = 1f;
            trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
            trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;

            // 存储数据
            choosenItemID = _ItemiID;
            canClickSell = true;
            canClickUse = true;

			// Pieces and recipes each have their own detail panel and the other one is hidden; an
			// item of any other type leaves both panels as they were.
			if(ItemConfig.dic[_ItemiID].itemType == (int)ITEMTYPE.CONSUME_PIECE)
			{
				recipeDetail.gameObject.SetActive(false);
				pieceDetail.gameObject.SetActive(true);
				pieceDetail.ShowDetail(_ItemiID);
			}
			else if(ItemConfig.dic[_ItemiID].itemType == (int)ITEMTYPE.CONSUME_RECEIPT)
			{
				recipeDetail.gameObject.SetActive(true);
				pieceDetail.gameObject.SetActive(false);
				recipeDetail.ShowDetail(_ItemiID);
			}
        }
    }

    // 出售
    public void OnClickSellBtn()
    {
        if (false == canClickSell)
        {
            return;
        }

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ITEMCHOOSENUM, null, false);

        ItemChooseNumFrame ui = (ItemChooseNumFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ITEMCHOOSENUM);
        if (null != ui)
        {
            // The picker's upper bound is read from the live consumeDic, not from mList.
            int ItemNumHave = TreasureInfo.Instance().consumeDic[choosenItemID];
            ui.InitFrame(ItemNumHave, new ItemChooseNumFrame.INTDELEGATE(this.AfterClickSellBtn));
        }
    }
    void AfterClickSellBtn(int _num)
    {
        // Removing before adding keeps a single subscription if the player confirms twice before
        // the reply; AfterSellItem removes it again, so it fires once.
        TreasureInfo.Instance()._event.Player_Sell_Item_Network_Event -= AfterSellItem;
        TreasureInfo.Instance()._event.Player_Sell_Item_Network_Event += AfterSellItem;
        TreasureInfo.Instance().PlayerSellItem(choosenItemID, _num);
    }
    void AfterSellItem(int _itemID)
    {
        TreasureInfo.Instance()._event.Player_Sell_Item_Network_Event -= AfterSellItem;

        trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
        trAllDetailInfo.GetComponent<TweenAlpha>().to = 0f;
        trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
        trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;

        // Rebuilt with the same quality-then-id order as InitItemBag, so a sold-out item drops out
        // and the remaining cells shift up.
        mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().consumeDic);
		mList.Sort((s1, s2)=>
			{
				if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
					return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
				return s2.Key.CompareTo(s1.Key);
			});
        mListCount = mList.Count;

        // WrapContent runs with mFirstTime true and the flag is cleared right after, like
        // Reposistion but without the frame delay.
        ItemTable.mFirstTime = true;
        ItemTable.maxIndex = mListCount - 1;
        ItemTable.WrapContent();

        ItemTable.mFirstTime = false;

        canClickSell = false;
    }

    void Reposistion()
    {
        ItemTable.WrapContent();
        ItemTable.mFirstTime = false;
    }

    void InitGrid()
    {
        ItemTable.InitGrid();
    }

    void OnDestroy()
    {
        // Detaches the grid callback so the grid does not call into this destroyed component.
        ItemTable.onInitializeItem = null;
    }


    // 使用图纸
    public void useRecipeItem()
    {
        if (false == canClickUse)
        {
            return;
        }

        int actionId = ItemConfig.dic[choosenItemID].itemActionId;
        int recipeID = ActionConfig.dic[actionId].actionParam1;

        // The building level is checked first, then whether the recipe is already known, and
        // either one stops before anything is sent. Example: itemLimitLevel 5 with buildingLevel 3
        // shows the level message and returns.
        if(ItemConfig.dic[choosenItemID].itemLimitLevel > MakeItemBuildingManager.Instance().buildingLevel)
        {
            MessageBox.instance.ShowMessage(string.Format(Localization.Get("Bag_Text_MakeItemLevel"), ItemConfig.dic[choosenItemID].itemLimitLevel), 2);
            return;
        }

        if(MakeItemBuildingManager.Instance().CheckIsRecipeRemembered(recipeID))
        {
            // 配方图纸已经学会了
            MessageBox.instance.ShowMessage("您已经学会该图纸", 2);
            return;
        }

        TreasureInfo.Instance()._event.Player_Use_Item_Network_Event -= AfterUseRecipeItem;
        TreasureInfo.Instance()._event.Player_Use_Item_Network_Event += AfterUseRecipeItem;
        TreasureInfo.Instance().PlayerUseItem(choosenItemID, 1);
    }

	/// <summary>
	/// Optional hook run at the end of ShowGainPieceOrRecipeItemMessageBox, so it fires after both
	/// a recipe use and a piece use.
	/// </summary>
	public EventDelegate _edAfterPieceUse;
    /// <summary>
    /// Detaches itself, fades the panel to 0, refreshes the grid as after a sale and clears both
    /// flags, so a new item must be chosen before the next action.
    /// </summary>
    void AfterUseRecipeItem(int _itemID)
    {
        TreasureInfo.Instance()._event.Player_Use_Item_Network_Event -= AfterUseRecipeItem;
        
        trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
        trAllDetailInfo.GetComponent<TweenAlpha>().to = 0f;
        trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
        trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;

        
        mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().consumeDic);
		mList.Sort((s1, s2)=>
			{
				if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
					return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
				return s2.Key.CompareTo(s1.Key);
			});
        mListCount = mList.Count;

        ItemTable.mFirstTime = true;
        ItemTable.maxIndex = mListCount - 1;
        ItemTable.WrapContent();

        ItemTable.mFirstTime = false;

        canClickSell = false;
        canClickUse = false;

		// The default true argument selects the learned-recipe wording.
		ShowGainPieceOrRecipeItemMessageBox(_itemID);
    }

	// 使用碎片
	public void usePieceItem()
	{
		if (false == canClickUse) 
		{
			return;
		}
		
		int actionId = ItemConfig.dic[choosenItemID].itemActionId;
		// actionParam2 is how many pieces one use consumes. Example: 10 required with 7 owned
		// shows the shortage message and sends nothing.
		int count = ActionConfig.dic[actionId].actionParam2;
		
		if(count > TreasureInfo.Instance().consumeDic[choosenItemID])
		{
			MessageBox.instance.ShowMessage("碎片数量不足！", 2);
			return;
		}

		// Subscribed only after the count check, so a rejected attempt leaves no handler behind.
		TreasureInfo.Instance()._event.Player_Use_Item_Network_Event -= AfterUsePieceItem;
		TreasureInfo.Instance()._event.Player_Use_Item_Network_Event += AfterUsePieceItem;
		
		// The action type picks the TreasureInfo call; an action of neither type still sends the
		// use request below, for the full required count.
		if(ActionConfig.dic[actionId].actionType == (int)ACTIONTYPE.ADD_EQUIP_IMAGE_BY_PIECE)
		{
				TreasureInfo.Instance().AddWeaponByPiece();
		}
		else if(ActionConfig.dic[actionId].actionType == (int)ACTIONTYPE.ADD_EQUIP_INSERT_IMAGE_BY_PIECE)
		{
				TreasureInfo.Instance().AddWidgetByPiece();
		}

		TreasureInfo.Instance().PlayerUseItem(choosenItemID, count);
	}
	
	void AfterUsePieceItem(int _itemID)
	{
		TreasureInfo.Instance()._event.Player_Use_Item_Network_Event -= AfterUsePieceItem;
		
		trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trAllDetailInfo.GetComponent<TweenAlpha>().to = 0f;
		trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
		
		
		mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().consumeDic);
		mList.Sort((s1, s2)=>
			{
				if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
					return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
				return s2.Key.CompareTo(s1.Key);
			});
		mListCount = mList.Count;
		
		ItemTable.mFirstTime = true;
		ItemTable.maxIndex = mListCount - 1;
		ItemTable.WrapContent();
		
		ItemTable.mFirstTime = false;
		
		canClickSell = false;
		canClickUse = false;
		
		ShowGainPieceOrRecipeItemMessageBox(_itemID, false);
	}

	// 显示获得物品提示
	void ShowGainPieceOrRecipeItemMessageBox(int _itemID, bool bIsRecipe = true)
	{
		int actionID = 0;
		string resourcesNameOrIconName = string.Empty;
		int recipeQuality = 0;
		// Fills actionID, the name key and the quality of the item that the piece or recipe
		// produces.
		ToolsUseful.GetActionItemInfoByPieceOrBlueprintItemId(_itemID, ref actionID, ref resourcesNameOrIconName, ref recipeQuality);

		string recipeName = Localization.Get(resourcesNameOrIconName);
		Color bgColor = Color.white;
		Color labelColor = Color.white;
		string strQualityColor = string.Empty;

		// A recipe is coloured by the quality of what it produces, a piece by its own ItemConfig
		// quality; the colour code and the localised name are formatted into the message.
		if(bIsRecipe)
		{
			ToolsUseful.GetQualityRenderColor_Equip(recipeQuality, out bgColor, out labelColor);
			strQualityColor = ColorFactory.GetColorXCode(bgColor);
			MessageBox.instance.ShowMessage(string.Format(Localization.Get("tishi_xuehuizhizuo"), strQualityColor, recipeName), 2);
		}
		else
		{
			ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[_itemID].itemQuality, out bgColor, out labelColor);
			strQualityColor = ColorFactory.GetColorXCode(bgColor);
			MessageBox.instance.ShowMessage(string.Format(Localization.Get("tishi_suipianhechengjiadaoju"), strQualityColor, recipeName), 2);
		}
		
		if (_edAfterPieceUse != null)
			_edAfterPieceUse.Execute();
	}
}
