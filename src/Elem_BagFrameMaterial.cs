/*
 * Shows the soul stones held in TreasureInfo.Instance().soulStoneDic in a recycling UIBetterGrid
 * and lets the player pick one and sell part of the stack. InitItemBag copies the dictionary into
 * mList, sorts it and points the grid's onInitializeItem at ChangeItemContent, which fills or
 * hides each cell by its real index. Choosing a cell stores choosenItemID, fades in the detail
 * panel and sets canClickSell. The sell button then asks ItemChooseNumFrame for an amount and
 * sends the sale through TreasureInfo. The sale reply fades the panel out and clears canClickSell,
 * and the global delete event rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System;


public class Elem_BagFrameMaterial : MonoBehaviour {
	public UIBetterGrid ItemTable = null;
	/// <summary>
	/// Copy of soulStoneDic in display order; each entry's Key is the item ID handed to the cell at
	/// that real index.
	/// </summary>
	private List<KeyValuePair<int, int>> mList = null;
	private int mListCount = 0;
	public Transform trAllDetailInfo;
	public Elem_BagFrameMaterialDetail materialDetail;
	private int choosenItemID = 0;
	public bool canClickSell = false;



	void Start()
	{
		// Paired with the removal in OnDestroy so a destroyed panel receives no further delete
		// callbacks.
		GlobalDelegate.Instacne().Delete_Item_Event += OnDeleteItem;
	}


	void OnDestroy()
	{
		ItemTable.onInitializeItem = null;
		GlobalDelegate.Instacne().Delete_Item_Event -= OnDeleteItem;
	}


	/// <summary>
	/// Ignores both arguments and rebuilds the whole list from soulStoneDic with the same ordering
	/// as InitItemBag, so any deletion refreshes the grid.
	/// </summary>
	void OnDeleteItem(int itemID,ItemType itemType)
	{
		mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().soulStoneDic);
		// Higher itemQuality comes first, and equal quality falls back to the larger item ID
		// first: qualities 3 and 1 put the 3 first, and two quality-2 stones with IDs 5 and 9 list
		// 9 then 5.
		mList.Sort((s1, s2) =>
			           {
				if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
				{
					return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
				}
				else
				{
					return s2.Key.CompareTo(s1.Key);
				}
				
			});

	
		mListCount = mList.Count;
		
		// mFirstTime is raised only for this WrapContent call and lowered right after it, the same
		// bracketing Reposistion uses.
		ItemTable.mFirstTime = true;
		// An empty list gives maxIndex -1.
		ItemTable.maxIndex = mListCount - 1;
		ItemTable.WrapContent();
		ItemTable.mFirstTime = false;
	}
	


	public void InitItemBag()
	{
		// mListCount stays 0 until the first build, so this branch wires the grid once; later
		// calls refresh the list and reset the grid.
		if(mListCount <= 0)
		{
			// An empty soulStoneDic leaves mListCount at 0, so the next call takes this first-time
			// branch again.
			mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().soulStoneDic);
			mList.Sort((s1, s2) =>
			           {
				if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
				{
					return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
				}
				else
				{
					return s2.Key.CompareTo(s1.Key);
				}
				
			});
			mListCount = mList.Count;
			ItemTable.onInitializeItem = null;
			ItemTable.onInitializeItem += ChangeItemContent;
			
			ItemTable.maxIndex = mListCount - 1;
			// Invoke finds the method by this string, so it must stay in step with the InitGrid
			// name; the call runs one frame's duration later.
			Invoke("InitGrid", Time.deltaTime);
		}
		else
		{
			mList = new List<KeyValuePair<int, int>>(TreasureInfo.Instance().soulStoneDic);
			mList.Sort((s1, s2) =>
			           {
				if(ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality) != 0)
				{
					return -ItemConfig.dic[s1.Key].itemQuality.CompareTo(ItemConfig.dic[s2.Key].itemQuality);
				}
				else
				{
					return s2.Key.CompareTo(s1.Key);
				}
			});
			mListCount = mList.Count;
			ItemTable.mFirstTime = true;
			ItemTable.onInitializeItem = null;
			ItemTable.onInitializeItem += ChangeItemContent;
			
			ItemTable.maxIndex = mListCount - 1;
			// Cell positions are reset now, and WrapContent runs a frame later in Reposistion,
			// which also lowers mFirstTime.
			ItemTable.ResetChildPositions();
			Invoke("Reposistion", Time.deltaTime);
		}

	}
	

	
	
	public  void ChangeItemContent(GameObject go, int wrapIndex, int realIndex)
	{
		// Cells past the end are hidden: with 4 stones, realIndex 4 and above are deactivated.
		if(realIndex < mListCount)
		{
			go.SetActive(true);
			go.GetComponent<SingleItem_Bag>().InitItem(mList[realIndex].Key,ItemType.SOULSTONE,OnChooseWeapon);
		}
		else
		{
			go.SetActive(false);
		}
	}

	void OnChooseWeapon(int _ItemiID,ItemType _itemType)
	{
		if(_itemType == ItemType.SOULSTONE)
		{
			// Fades the detail panel from its current alpha to 1, so a fade-out still running is
			// reversed from where it stands.
			trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
			trAllDetailInfo.GetComponent<TweenAlpha>().to = 1;
			trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
			trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
			

			choosenItemID = _ItemiID;
			// Selling is enabled only after a stone is chosen, so choosenItemID is set by the time
			// OnClickSellBtn reads it.
			canClickSell = true;
			
			materialDetail.gameObject.SetActive(true);
			
			materialDetail.ShowDetail(_ItemiID);
		}

		
	}


	public void OnClickSellBtn()
	{
		if(!canClickSell)
		{
			return;
		}
		
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ITEMCHOOSENUM,null,false);
		ItemChooseNumFrame frame =(ItemChooseNumFrame) CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ITEMCHOOSENUM);
		if(null != frame)
		{
			// The owned count for the chosen stone goes to the number frame, whose callback hands
			// the picked amount to AfterClickSellBtn.
			int ownedCount = TreasureInfo.Instance().soulStoneDic[choosenItemID];
			
			frame.InitFrame(ownedCount,AfterClickSellBtn);
		}
	}


	void AfterClickSellBtn(int _num)
	{

		// Removing before adding keeps one subscription even after repeated sells; AfterSellItem
		// removes it again when the reply arrives.
		TreasureInfo.Instance()._event.Player_Sell_Item_Network_Event -= AfterSellItem;
		TreasureInfo.Instance()._event.Player_Sell_Item_Network_Event += AfterSellItem;
		
		TreasureInfo.Instance().PlayerSellItem(choosenItemID,_num);
	}


	void AfterSellItem(int _itemID)
	{
		
		TreasureInfo.Instance()._event.Player_Sell_Item_Network_Event -= AfterSellItem;


		trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trAllDetailInfo.GetComponent<TweenAlpha>().to = 0;
		trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
		
		
		canClickSell = false;
		// Rebuilds the grid through InitGrid without re-reading soulStoneDic.
		InitGrid();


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
