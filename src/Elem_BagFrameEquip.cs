/*
 * Lists equipment in a scrolling grid sorted by item id, descending, with a detail panel and a
 * sell action. Start subscribes to the global delete-item event and OnDestroy removes it; that
 * event rebuilds mList from equipmentDic and rewraps the grid. Choosing a cell fills
 * Elem_BagFrameEquipDetail, fades the panel in and sets canClickSell, and selling goes through the
 * quantity picker and a one-shot network handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class Elem_BagFrameEquip : MonoBehaviour {

	public UIBetterGrid ItemTable;
	List<KeyValuePair<int, int>> mList;
	int mListCount;
	
	public Elem_BagFrameEquipDetail EquipDetail;
	public Transform trAllDetailInfo;
	
	int choosenItemID;
	public bool canClickSell;

    void Start()
    {
        GlobalDelegate.Instacne().Delete_Item_Event += OnDeleteItem;
    }

    void OnDestroy()
    {
        ItemTable.onInitializeItem = null;
        GlobalDelegate.Instacne().Delete_Item_Event -= OnDeleteItem;
    }

    /// <summary>
    /// Both arguments are ignored: any deletion rebuilds the whole list, sorted by id only, with no
    /// quality key.
    /// </summary>
    void OnDeleteItem(int itemID, ItemType itemType)
    {
		mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().equipmentDic);
		mList.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
			       {
			return s2.Key.CompareTo(s1.Key);
		});
		mListCount = mList.Count;
		
		ItemTable.mFirstTime = true;
		ItemTable.maxIndex = mListCount - 1;
		ItemTable.WrapContent();
		
		ItemTable.mFirstTime = false;
    }
	
	public void InitItemBag()
	{
		// With no entries yet the grid is built directly, with no delay. Otherwise cells are reset
		// now and rewrapped a frame later by Reposistion, which is invoked by name.
		if (mListCount <= 0) 
		{
			mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().equipmentDic);
			mList.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
			           {
				return s2.Key.CompareTo(s1.Key);
			});
			mListCount = mList.Count;
			
			// Clearing then adding keeps a single ChangeItemContent subscription.
			ItemTable.onInitializeItem = null;
			ItemTable.onInitializeItem += ChangeItemContent;
			ItemTable.maxIndex = mListCount - 1;
			ItemTable.InitGrid();
		}
		else
		{
			mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().equipmentDic);
			mList.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
			           {
				return s2.Key.CompareTo(s1.Key);
			});
			mListCount = mList.Count;
			ItemTable.mFirstTime = true;
			ItemTable.onInitializeItem = null;
			ItemTable.onInitializeItem += ChangeItemContent;
			ItemTable.maxIndex = mListCount - 1;
			ItemTable.ResetChildPositions();
			Invoke("Reposistion", Time.deltaTime);
		}
	}

	public void ChangeItemContent(GameObject go, int wrapIndex, int realIndex)
	{
		// Cells past the end of mList are hidden.
		if (realIndex < mListCount) 
		{
			go.SetActive(true);
			go.GetComponent<SingleItem_Bag>().InitItem(mList[realIndex].Key, ItemType.EQUIPMENT, new SingleItem_Bag.CHOOSEITEM(OnChooseWeapon));
		}
		else
		{
			go.SetActive(false);
		}
	}
	
	void OnChooseWeapon(int _ItemiID, ItemType _itemType)
	{
		// Only equipment clicks open the detail panel.
		if (_itemType == ItemType.EQUIPMENT) 
		{
			EquipDetail.gameObject.SetActive(true);
			EquipDetail.InitEquipDetail(_ItemiID);

			trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
			trAllDetailInfo.GetComponent<TweenAlpha>().to = 1f;
			trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
			trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
			
			// 存储数据
			choosenItemID = _ItemiID;
			canClickSell = true;
		}
	}
	
	public void OnClickSellWeaponBtn()
	{
		if (false == canClickSell) 
		{
			return;
		}
		
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ITEMCHOOSENUM, null, false);
		
		ItemChooseNumFrame ui = (ItemChooseNumFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ITEMCHOOSENUM);
		if (null != ui) 
		{
			// The picker's upper bound is the live count in equipmentDic.
			int ItemNumHave = TreasureInfo.Instance().equipmentDic[choosenItemID];
			ui.InitFrame(ItemNumHave, new ItemChooseNumFrame.INTDELEGATE(this.AfterClickSellBtn));
		}
	}
	void AfterClickSellBtn(int _num)
	{
        // Removing then adding keeps one pending handler, and AfterSellItem removes it on the
        // first reply.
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

        // Re-initialises the grid at once, without the frame delay used in InitItemBag.
        InitGrid();

        // Another item must be chosen before the next sale.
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

}
