/*
 * Shows a recipe detail panel that can slide aside to reveal a resource detail panel, and sends a
 * make request for the recipe. InitFrame stores the recipe ID and moves both panels back to the
 * default anchor. It then either fetches building info first or goes straight to
 * AfterGetMakeItemInfo, which fills recipeDetail and hands it OnClickShowResourceDetail as its
 * resource click callback. Resource clicks open, close or swap the resource panel, and a short
 * click lock covers the slide. OnClickMakeBtn either sends the player to the make building screen
 * or sends the make request, and AfterMakeItem reports success and then runs the callbacks.
 */
using UnityEngine;

public class MakeItemDetailFrame : IFrame 
{
	/// <summary>
	/// Three anchors: where the recipe panel sits while a resource is shown, where the resource
	/// panel sits, and the shared default spot both panels return to when collapsed.
	/// </summary>
	public Transform trRecipeTarget;
	public Transform trResourceTarget;
	public Transform trDefaultTarget;
	
	public Elem_MakeItemDetail_RecipeDetail recipeDetail;
	public Elem_MakeItemDetail_ResourceDetail resourceDetail;
	
	/// <summary>
	/// Runs after a successful make, after Make_Equip_Event.
	/// </summary>
	public EventDelegate _afterMakeSuccess;
	
	private int recipeID;
	/// <summary>
	/// False between a resource click and SetCanClick, which Invoke calls 0.4 s later.
	/// </summary>
	private bool canClick = true;
	private bool isShowResourceDetail;
	/// <summary>
	/// Only meaningful while isShowResourceDetail is true; it decides whether a click on a resource
	/// closes the panel or swaps its contents.
	/// </summary>
	private int currentShowResourceID ;
	
	public MakeItemRecipe.INTDELEGATE On_Click_Event;
	public VOIDDELEGATE Make_Equip_Event;
	
	public delegate void VOIDDELEGATE();
	
	public MakeItemDetailFrame(){}
		
	/// <summary>
	/// Each call resets the frame to its collapsed state, whatever was shown before. The optional
	/// callback replaces any earlier one, and passing null clears it.
	/// </summary>
	public void InitFrame(int _recipeID, VOIDDELEGATE _make_equip_event = null)
	{
		recipeID = _recipeID;
		
		// 注册新手指引点击制作按钮时的事件
		Make_Equip_Event = null;
		Make_Equip_Event = _make_equip_event;
		
		canClick = true;
		isShowResourceDetail = false;
		// Both panels start stacked on the default anchor with the resource panel hidden, so the
		// first resource click slides them apart from there.
		recipeDetail.transform.position = trDefaultTarget.position;
		resourceDetail.transform.position = trDefaultTarget.position;
		resourceDetail.gameObject.SetActive(false);
		
		// 设置完当前状态
		EquipItemFrameManager.Instance().state = EquipFrameState.RECIPE;

		if (!MainFrameManager.Instance().isGetMakeBuildingInfo)
		{
			// 先移除原有的事件监听
			MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo -= AfterGetMakeItemInfo;
			MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo += AfterGetMakeItemInfo;
			MainFrameManager.Instance().GetMakeBuildingInfo();
		}
		else
		{
			AfterGetMakeItemInfo();
		}
	}
	
	/// <summary>
	/// There are three cases. When the panel is closed, it fades in and both panels slide apart
	/// over 0.3 s. A click on the resource already shown fades it out and slides both back. Any
	/// other resource refreshes the open panel in place without moving it. For example, clicking 5
	/// opens it, clicking 7 swaps to 7, and clicking 7 again closes it.
	/// </summary>
	private void OnClickShowResourceDetail(int _resourceID, ItemType itemType, int count)
	{
		if(!canClick)
		{
			return;
		}
		
		if (!isShowResourceDetail)
		{
			// Turning the object off and on around the reset restarts the alpha tween from 0 on
			// every open.
			resourceDetail.gameObject.SetActive(false);
			resourceDetail.GetComponent<TweenAlpha>().from = 0f;
			resourceDetail.GetComponent<TweenAlpha>().to = 1f;
			resourceDetail.GetComponent<TweenAlpha>().ResetToBeginning();
			resourceDetail.GetComponent<TweenAlpha>().enabled = true;
			resourceDetail.gameObject.SetActive(true);
			resourceDetail.InitResource(_resourceID);
			iTween.MoveTo(recipeDetail.gameObject,iTween.Hash("position",trRecipeTarget.position,"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(resourceDetail.gameObject,iTween.Hash("position",trResourceTarget.position,"time",0.3f,"easetype",iTween.EaseType.linear));
			currentShowResourceID = _resourceID;
			isShowResourceDetail = true;		
		}
		else if (currentShowResourceID == _resourceID)
		{
			// The resource panel stays active after this fade; it ends transparent on the default
			// anchor instead of being deactivated.
			resourceDetail.gameObject.SetActive(false);
			resourceDetail.GetComponent<TweenAlpha>().from = 1f;
			resourceDetail.GetComponent<TweenAlpha>().to = 0f;
			resourceDetail.GetComponent<TweenAlpha>().ResetToBeginning();
			resourceDetail.GetComponent<TweenAlpha>().enabled = true;
			resourceDetail.gameObject.SetActive(true);
			iTween.MoveTo(recipeDetail.gameObject,iTween.Hash("position",trDefaultTarget.position,"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(resourceDetail.gameObject,iTween.Hash("position",trDefaultTarget.position,"time",0.3f,"easetype",iTween.EaseType.linear));
			isShowResourceDetail = false;
		}
		else
		{
			resourceDetail.InitResource(_resourceID);
			currentShowResourceID = _resourceID;
		}
		
		// All three branches lock clicks for 0.4 s, longer than the 0.3 s moves, so a new click
		// cannot start while panels are still sliding.
		canClick = false;
		Invoke("SetCanClick",0.4f);
	}
	
	void SetCanClick()
	{
		canClick = true;
	}
	
	public void OnClickCloseBtn()
	{
		Hide();
	}
	
	public void OnClickMakeBtn()
	{
		// This guard uses the recipe panel's canClick, not this frame's resource click lock.
		if(!recipeDetail.canClick)
		{
			return;
		}
		
		// 如果配方未解锁，则跳转至界面，引导玩家进行学习
		MakeItemType type = MakeItemBuildingManager.Instance().FindRecipeTypeByID(recipeID);

		// A recipe not yet in rememberRecipeIDDic for its type sends the player to the make
		// building screen. The indexer throws if the type has no entry.
		if (!MakeItemBuildingManager.Instance().rememberRecipeIDDic[type].Contains(recipeID))
		{
			// The redirect hides this frame, plus the character detail and pet grade frames if
			// they exist, before showing the main frame and the make building frame.
			Hide();
			IFrame playerDetailFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERDETAIL);
			if(playerDetailFrame != null)
			{
				playerDetailFrame.Hide();
			}

			IFrame PetGradeFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETGRADE);
			if(PetGradeFrame != null && null != PetGradeFrame)
			{
				PetGradeFrame.Hide();
			}

			CommonUIManager.Instance.ShowUI(ID_FRAME.ID_MAINFRAME);
			CommonUIManager.Instance.ShowUI(ID_FRAME.ID_MAKEITEMBUILD);
			CommonUIManager.Instance.commonFrame.isEnterMenu = false;
		}
		else
		{		
			// Remove-then-add leaves one handler however many times the button is pressed.
			MakeItemBuildingManager.Instance()._event.On_Make_Item -= AfterMakeItem;
			MakeItemBuildingManager.Instance()._event.On_Make_Item += AfterMakeItem;
			MakeItemBuildingManager.Instance().MakeItemReq(recipeID);
		}
	}
	
	/// <summary>
	/// The handler unsubscribes first, so only the reply to this frame's request is handled here.
	/// The message shows the product name in its quality color.
	/// </summary>
	private void AfterMakeItem(int _recipeID)
	{
		// 移除监听
		MakeItemBuildingManager.Instance()._event.On_Make_Item -= AfterMakeItem;
		
		int itemID = MakeItem.dic[_recipeID].MakeItemID;
		Color color = Color.white,effectColor = Color.white;
		ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[itemID].itemQuality, out color, out effectColor);
		
		string colorStr = ColorFactory.GetColorXCode(color);
		// 合成道具成功
		string content = string.Format(Localization.Get("tishi_suipianhechengjiadaoju"), colorStr, Localization.Get(ItemConfig.dic[itemID].itemName));
		MessageBox.instance.ShowMessage(content);
		
		// The guide callback runs before the _afterMakeSuccess delegate.
		if(Make_Equip_Event != null)
			Make_Equip_Event();
		
		if(_afterMakeSuccess != null)
			_afterMakeSuccess.Execute();
	}
	
	/// <summary>
	/// The handler unsubscribes so later building info broadcasts do not refill the recipe panel.
	/// </summary>
	private void AfterGetMakeItemInfo()
	{
		// 先移除监听
		MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo -= AfterGetMakeItemInfo;
		recipeDetail.InitRecipeDetail(recipeID, OnClickShowResourceDetail);

	}
}
