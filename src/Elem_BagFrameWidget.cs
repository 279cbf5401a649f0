/*
 * Lists the player's widgets from WidgetInfo in a recycling UIBetterGrid, displays the picked one
 * through Elem_BagFrameWidgetDetail and sells it. InitWidgetBag reads SortWidget(false), binds
 * ChangeItemContent to fill cells and subscribes OnAddWidget, which refreshes only while bagframe
 * shows the widget tab. A pick stores choosenWidgetUniID and sets canClickSell. Widgets of
 * widgetRank 3 or more go through a confirmation frame before WidgetSellReq, and others are sent
 * at once. The sell reply fades the detail panel out, reloads the list and clears canClickSell.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_BagFrameWidget : MonoBehaviour {

	public UIBetterGrid widgetTable;
	/// <summary>
	/// Sorted widgets; the cell at realIndex shows mList[realIndex].widgetUniID.
	/// </summary>
	private List<SingleWidgetInfo> mList = null;
	private int mListCount = 0;
	public  Elem_BagFrameWidgetDetail widgetDetail;
	public Transform trAllDetailInfo;
	public BagFrame bagframe;
	private int choosenWidgetUniID = 0;
	public bool canClickSell = false;
	private Dictionary<int,GameObject> widgetItemDic = new Dictionary<int, GameObject>();
	private List<GameObject> widgetItemList = new List<GameObject>();

	public void InitWidgetBag()
	{
		// mListCount stays 0 until a non-empty list is built, so this first-time branch also
		// repeats while the player owns no widgets.
		if(mListCount <= 0)
		{
			mList = WidgetInfo.Instance().SortWidget(false);
			mListCount = mList.Count;
		
			
			widgetTable.onInitializeItem = null;
			widgetTable.onInitializeItem += ChangeItemContent;
			// Remove-then-add keeps a single subscription across repeated opens.
			WidgetInfo.Instance()._event.Add_Widget_Event -= OnAddWidget;
			WidgetInfo.Instance()._event.Add_Widget_Event += OnAddWidget;
			widgetTable.maxIndex = mListCount - 1;
			// The string must name a method on this component; the call lands one frame's duration
			// later.
			Invoke("InitGrid", Time.deltaTime);
		}
		else
		{
			mList = WidgetInfo.Instance().SortWidget(false);
			mListCount = mList.Count;
			widgetTable.mFirstTime = true;
			widgetTable.onInitializeItem = null;
			widgetTable.onInitializeItem += ChangeItemContent;
			widgetTable.maxIndex = mListCount - 1;
			widgetTable.ResetChildPositions();
			// Reposistion runs WrapContent a frame after the reset and lowers mFirstTime.
			Invoke("Reposistion",Time.deltaTime);
		}
		
	}

	
	
	public  void ChangeItemContent(GameObject go, int wrapIndex, int realIndex)
	{
		// Cells past the end are hidden: with 3 widgets, realIndex 3 and above are deactivated.
		if(realIndex < mListCount)
		{
			go.SetActive(true);
			go.GetComponent<SingleItem_Bag>().InitItem(mList[realIndex].widgetUniID,ItemType.WIGEDIT,OnChooseWidget);
		}
		else
		{
			go.SetActive(false);
		}
	}
	
	void OnChooseWidget(int _widgetUniID,ItemType _itemType)
	{
		if(_itemType == ItemType.WIGEDIT)
		{
			widgetDetail.gameObject.SetActive(true);
			trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
			trAllDetailInfo.GetComponent<TweenAlpha>().to = 1;
			trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
			trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
			
			
			choosenWidgetUniID = _widgetUniID;
			
			widgetDetail.ShowWidgetDetail(_widgetUniID);
			canClickSell = true;
		}
		
		
	}
	
	public void OnClickSellWidgetBtn()
	{
		if(!canClickSell)
		{
			return;
		}
		
		// widgetRank 3 and above asks for confirmation; rank 2 and below sells immediately.
		if(WidgetInfo.Instance().widgetInfoDic[choosenWidgetUniID].widgetRank >= 3)
		{
			CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWARNINGRESOURCE,null,false);
			
			ChooseWarningResourceFrame frame =(ChooseWarningResourceFrame) CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWARNINGRESOURCE);

			string widgetName = Localization.Get(WidgetConfig.dic[ WidgetInfo.Instance().widgetInfoDic[choosenWidgetUniID].widgetID].widgetName);
			
			Color color1 ;
			Color color2 ;
			ToolsUseful.GetQualityRenderColor_Equip(WidgetConfig.dic[WidgetInfo.Instance().widgetInfoDic[choosenWidgetUniID].widgetID].widgetQuality,out color1,out color2);
			string qualityName = ToolsUseful.TranslateColorToCode(color1);
			// NGUI color markup: the first quality color tints only the name, and [-] restores the
			// previous color.
			widgetName = "[" +  qualityName+ "]"  + widgetName +"[-]";
			
			string content = string.Format(Localization.Get("Sell_Confirm_Text"),widgetName);
			// OnClickSellWidgetBtn_Process is the confirm callback, so the request goes out only
			// after the player confirms.
			frame.InitFrame(Localization.Get("tishi"),content,((int)CalcSellPrice(choosenWidgetUniID)).ToString(),(int)BankItemID.Gold,OnClickSellWidgetBtn_Process);
		}
		else
		{
			OnClickSellWidgetBtn_Process();
		}

	}


	/// <summary>
	/// Adds level*base and pram*(0+1+…+(level-1)), then keeps 60 percent: level 2, base 50, pram 10
	/// gives 100 + 10 = 110, then 66. Elem_BagFrameWidgetDetail repeats this formula for its label.
	/// </summary>
	float CalcSellPrice(int _widgetUniId)
	{
		float price = 0;
		int widgetID = WidgetInfo.Instance().widgetInfoDic[_widgetUniId].widgetID;
		int level = WidgetInfo.Instance().widgetInfoDic[_widgetUniId].widgetLevel;
		
		price = level*WidgetConfig.dic[widgetID].widgetConsumptionBase;
		price += level*(level-1)*WidgetConfig.dic[widgetID].widgetConsumptionPram/2;
		
		price *= 0.6f;
		
		return price;
	}
	
	void OnClickSellWidgetBtn_Process()
	{
		// Remove-then-add leaves one handler; AfterSellWidget detaches it when the reply comes.
		WidgetInfo.Instance()._event.Widget_Sell_Network_Event -= AfterSellWidget;
		WidgetInfo.Instance()._event.Widget_Sell_Network_Event += AfterSellWidget;
		
		WidgetInfo.Instance().WidgetSellReq(choosenWidgetUniID);
	}
	
	
	void AfterSellWidget()
	{
		WidgetInfo.Instance()._event.Widget_Sell_Network_Event -= AfterSellWidget;
		
		
		trAllDetailInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trAllDetailInfo.GetComponent<TweenAlpha>().to = 0;
		trAllDetailInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trAllDetailInfo.GetComponent<TweenAlpha>().enabled = true;
		
		
		// Reloads the list after the sale; mFirstTime is set only around this WrapContent.
		mList = WidgetInfo.Instance().SortWidget(false);
		mListCount = mList.Count;
		widgetTable.mFirstTime = true;
		widgetTable.maxIndex = mListCount - 1;
		widgetTable.WrapContent();
		widgetTable.mFirstTime = false;
		
		
		canClickSell = false;
	}
	
	void Reposistion()
	{
		widgetTable.WrapContent();
		widgetTable.mFirstTime = false;
	}
	
	void OnAddWidget()
	{
		// Only the visible widget tab is refreshed; otherwise the next InitWidgetBag re-reads the
		// list.
		if(bagframe.bagState == BAG_STATE.WIDGET)
		{
			mList = WidgetInfo.Instance().SortWidget(false);
			mListCount = mList.Count;
			widgetTable.mFirstTime = true;
			widgetTable.maxIndex = mListCount - 1;
			widgetTable.WrapContent();
			widgetTable.mFirstTime = false;
		}
	}
	
	
	void InitGrid()
	{
		widgetTable.InitGrid();
	}

	void OnDestroy()
	{
		WidgetInfo.Instance()._event.Add_Widget_Event -= OnAddWidget;
		widgetTable.onInitializeItem -= ChangeItemContent;
	}

}
