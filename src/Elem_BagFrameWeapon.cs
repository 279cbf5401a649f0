/*
 * Lists the player's weapons from WeaponInfo in a recycling UIBetterGrid, shows the chosen one in
 * Elem_BagFrameWeaponDetail and sells it. InitWeaponBag fetches the sorted list, binds
 * ChangeItemContent as the grid's cell filler and subscribes OnAddWeapon, which refreshes the grid
 * only while the bag shows weapons. Selecting a cell records choosenWeaponUniID and sets
 * canClickSell. The sell button confirms high-rank weapons through a warning frame before sending
 * WeaponSellReq. The sell reply fades the detail out, re-fetches the list and disables selling
 * until another pick.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_BagFrameWeapon : MonoBehaviour {

	public UIBetterGrid weaponTable;
	/// <summary>
	/// Sorted weapons from SortWeapon; the cell at realIndex shows mList[realIndex].weaponUniID.
	/// </summary>
	private List<SingleWeaponInfo> mList = null;
	private int mListCount = 0;
	public  Elem_BagFrameWeaponDetail weaponDetail;
	public Transform trAllDetailInfo;
	public BagFrame bagframe;
	private int choosenWeaponUniID = 0;
	public bool canClickSell = false;
	private Dictionary<int,GameObject> weaponItemDic = new Dictionary<int, GameObject>();
	private List<GameObject> weaponItemList = new List<GameObject>();

	public void InitWeaponBag()
	{
	
		if(mListCount <= 0)
		{
			mList = WeaponInfo.Instance().SortWeapon();
		
			mListCount = mList.Count;
			
			
			weaponTable.onInitializeItem = null;
			weaponTable.onInitializeItem += ChangeItemContent;

			// Remove-then-add leaves a single subscription however often the bag is opened;
			// OnDestroy removes it.
			WeaponInfo.Instance()._event.Add_Weapon_Event -= OnAddWeapon;
			WeaponInfo.Instance()._event.Add_Weapon_Event += OnAddWeapon;

			weaponTable.maxIndex = mListCount - 1;
			// Invoke resolves the method by this string, running InitGrid one frame's duration
			// later; keep the string in step with the method name.
			Invoke("InitGrid", Time.deltaTime);
		}
		else
		{
			// The list is re-fetched on every open so weapons gained elsewhere appear.
			mList = WeaponInfo.Instance().SortWeapon();
			mListCount = mList.Count;
			weaponTable.mFirstTime = true;
			weaponTable.onInitializeItem = null;
			weaponTable.onInitializeItem += ChangeItemContent;
			weaponTable.maxIndex = mListCount - 1;
			// Cell positions reset now; WrapContent runs a frame later in Reposistion, which
			// lowers mFirstTime.
			weaponTable.ResetChildPositions();
			Invoke("Reposistion",Time.deltaTime);
		}

	}


	public  void ChangeItemContent(GameObject go, int wrapIndex, int realIndex)
	{
		// Cells beyond the last weapon are hidden: with 7 weapons, realIndex 7 and above are
		// deactivated.
		if(realIndex < mListCount)
		{
			go.SetActive(true);
			go.GetComponent<SingleItem_Bag>().InitItem(mList[realIndex].weaponUniID,ItemType.WEAPON,OnChooseWeapon);
		}
		else
		{
			go.SetActive(false);
		}
	}
	
	void OnChooseWeapon(int _weaponUniID,ItemType _itemType)
	{
		if(_itemType == ItemType.WEAPON)
		{
			weaponDetail.gameObject.SetActive(true);
			trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
			trAllDetailInfo.GetComponent<TweenAlpha>().to = 1;
			trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
			trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
			
			
			choosenWeaponUniID = _weaponUniID;
		
			weaponDetail.ShowWeaponDetail(_weaponUniID);
			// Set last, so OnClickSellWeaponBtn acts only once a weapon ID has been stored.
			canClickSell = true;
		}
		
		
	}

	public void OnClickSellWeaponBtn()
	{
		if(!canClickSell)
		{
			return;
		}
		
		// weaponRank 3 or more needs confirmation; lower ranks, such as rank 2, go straight to
		// AfterClickConfirmBtn.
		if(WeaponInfo.Instance().weaponInfoDic[choosenWeaponUniID].weaponRank >= 3)
		{
			CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWARNINGRESOURCE,null,false);
			
			ChooseWarningResourceFrame frame =(ChooseWarningResourceFrame) CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWARNINGRESOURCE);
			string weaponName = Localization.Get(WeaponConfig.dic[ WeaponInfo.Instance().weaponInfoDic[choosenWeaponUniID].weaponID].weaponName);
			Color color1 ;
			Color color2 ;
			// The first quality color becomes an NGUI color code that wraps the name as
			// [code]name[-], so only the name is tinted inside the message.
			ToolsUseful.GetQualityRenderColor_Equip(WeaponConfig.dic[WeaponInfo.Instance().weaponInfoDic[choosenWeaponUniID].weaponID].weaponQuality,out color1,out color2);
			string qualityName = ToolsUseful.TranslateColorToCode(color1);
			weaponName = "[" +  qualityName+ "]"  + weaponName +"[-]";
			
			string content = string.Format(Localization.Get("Sell_Confirm_Text"),weaponName);
			// The shown price is CalcSellPrice truncated to int, so 216.6 shows as 216.
			frame.InitFrame(Localization.Get("tishi"),content,((int)CalcSellPrice(choosenWeaponUniID)).ToString(),(int)BankItemID.Gold,AfterClickConfirmBtn);
		}
		else
		{
			AfterClickConfirmBtn();
		}


	}


	void AfterClickConfirmBtn()
	{
		// Removing first keeps one subscription across repeated sells; AfterSellWeapon drops it
		// when the reply arrives.
		WeaponInfo.Instance()._event.Weapon_Sell_Network_Event -= AfterSellWeapon;
		WeaponInfo.Instance()._event.Weapon_Sell_Network_Event += AfterSellWeapon;
		
		WeaponInfo.Instance().WeaponSellReq(choosenWeaponUniID);
	}


	void AfterSellWeapon()
	{
		WeaponInfo.Instance()._event.Weapon_Sell_Network_Event -= AfterSellWeapon;

		
		trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trAllDetailInfo.GetComponent<TweenAlpha>().to = 0;
		trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
		
	
		// Re-reads the sorted list so the grid reflects WeaponInfo after the sale; mFirstTime is
		// raised only around this WrapContent.
		mList = WeaponInfo.Instance().SortWeapon();
		mListCount = mList.Count;
		weaponTable.mFirstTime = true;
		weaponTable.maxIndex = mListCount - 1;
		weaponTable.WrapContent();
		weaponTable.mFirstTime = false;
		

		canClickSell = false;
	}

	void Reposistion()
	{
		weaponTable.WrapContent();
		weaponTable.mFirstTime = false;
	}
	
	void OnAddWeapon()
	{
		// While another tab is shown, the list is left as it was; InitWeaponBag re-fetches it on
		// the next open.
		if(bagframe.bagState == BAG_STATE.WEAPON)
		{
			mList = WeaponInfo.Instance().SortWeapon();
			mListCount = mList.Count;
			weaponTable.mFirstTime = true;
			weaponTable.maxIndex = mListCount - 1;
			weaponTable.WrapContent();
			weaponTable.mFirstTime = false;
		}
	}


	void InitGrid()
	{
		weaponTable.InitGrid();
	}


	/// <summary>
	/// Adds level*base and pram*(0+1+…+(level-1)), then keeps 60 percent: level 3, base 100, pram
	/// 20 gives 300 + 60 = 360, then 216. level*(level-1) is always even, so the halving is exact.
	/// Elem_BagFrameWeaponDetail repeats this formula for its label, so change both together.
	/// </summary>
	float CalcSellPrice(int _weaponUniID)
	{
		float price = 0;
		int weaponID = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponID;
		int level = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponLevel;
		
		price = level*WeaponConfig.dic[weaponID].weaponConsumptionBase;
		price += level*(level-1)*WeaponConfig.dic[weaponID].weaponConsumptionPram/2;
		
		price *= 0.6f;

		return price;
	}

	void OnDestroy()
	{
		WeaponInfo.Instance()._event.Add_Weapon_Event -= OnAddWeapon;
		weaponTable.onInitializeItem -= ChangeItemContent;
	}

}
