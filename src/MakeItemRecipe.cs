/*
 * Displays one recipe entry: the product name colored by quality, a product icon, up to three
 * ingredient icons with counts, and a make button whose look depends on whether the player holds
 * enough of each ingredient. InitMakeItemRecipe stores the recipe ID and callback, sets the name
 * and requests the SingleItem prefab. AfterLoadUpgradeItem then builds or reuses the icons and
 * calls ReflashItemCount, which colors the counts and sets the button state. A make click passes
 * the recipe ID to the stored callback, and other buttons open the recipe detail frame or the
 * equipment frame for the product.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeItemRecipe : MonoBehaviour 
{
	private int recipeID;
	/// <summary>
	/// Holds one icon for each ingredient slot whose ID is above zero, in slot order.
	/// ReflashItemCount reads the ID and count arrays at the same index.
	/// </summary>
	private List<GameObject> needResourceGBJList = new List<GameObject>();
	/// <summary>
	/// Three fixed slots, filled from NeedItem1 through NeedItem3 of the recipe row.
	/// </summary>
	private int [] mNeedItemIDArray = new int[3];
	private int [] mNeedItemCountArray= new int[3];
	private GameObject mTargetItem;
	private bool canClick,isItemSufficent;
	
	public UILabel makeItemName_UIlabel;
	public UIGrid needItemGrid_UIgrid;
	public Transform trTarget;
	public UILabel btnText_UIlabel;
	public UISprite btnSprite_UIsprite;
	
	public Color normalBtnColor;
	public Color disableBtnColor;
	public delegate void INTDELEGATE(int _recipeID);
	public INTDELEGATE Click_Event;
	
	
	/// <summary>
	/// The prefab loads asynchronously, so the icons and button state change only when
	/// AfterLoadUpgradeItem runs. Until then canClick keeps its previous value, which is false on a
	/// fresh object.
	/// </summary>
	public void InitMakeItemRecipe(int _recipeID, INTDELEGATE _click_event)
	{
		recipeID = _recipeID;
		
		Click_Event = null;
		Click_Event = _click_event;
		
		makeItemName_UIlabel.text = Localization.Get(ItemConfig.dic[MakeItem.dic[_recipeID].MakeItemID].itemName);
		Color color = Color.white,effectColor = Color.white;
		ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[MakeItem.dic[_recipeID].MakeItemID].itemQuality, out color, out effectColor);
		makeItemName_UIlabel.color = color;
		makeItemName_UIlabel.effectColor = effectColor;
		ResourceManager.MyResMgr.AddRequest("SingleItem" , "UI" , AfterLoadUpgradeItem);
	}
	
	/// <summary>
	/// Reuses the first child under trTarget if there is one, so calling init again does not stack
	/// extra product icons.
	/// </summary>
	void AfterLoadUpgradeItem(Object assert,object arg)
	{
		//单个物品显示
		if(trTarget.childCount > 0)
		{
			mTargetItem = trTarget.GetChild(0).gameObject;
		}
		else
		{
			mTargetItem = NGUITools.AddChild(trTarget.gameObject,assert as GameObject);	
		}
		
		mTargetItem.SetActive(true);
		mTargetItem.GetComponent<SingleItem>().InitItem(MakeItem.dic[recipeID].MakeItemID,1,null,false);
		// The display icons have their colliders turned off so they take no clicks.
		mTargetItem.collider.enabled = false;
		
		mNeedItemIDArray[0] = MakeItem.dic[recipeID].NeedItem1ID;
		mNeedItemIDArray[1] = MakeItem.dic[recipeID].NeedItem2ID;
		mNeedItemIDArray[2] = MakeItem.dic[recipeID].NeedItem3ID;
		
		mNeedItemCountArray[0] = MakeItem.dic[recipeID].NeedItem1Count;
		mNeedItemCountArray[1] = MakeItem.dic[recipeID].NeedItem2Count;
		mNeedItemCountArray[2] = MakeItem.dic[recipeID].NeedItem3Count;
		
		//原有材料清除掉
		ToolsUseful.ProcessChildren(needItemGrid_UIgrid.transform, delegate(Transform child) {
			child.gameObject.SetActive(false);
		},false);
		needResourceGBJList.Clear();
		
		//  读取制作道具所需要的材料
		for(int i=0; i<mNeedItemIDArray.Length; i++)
		{
			if(mNeedItemIDArray[i] > 0)
			{
				var temp = null as GameObject;
				// The child at the same index is reused when it exists, otherwise a new one is
				// created. For example, a grid with 2 children and a recipe needing 3 gets one new
				// child.
				if(i >= needItemGrid_UIgrid.transform.childCount)
					temp = NGUITools.AddChild(needItemGrid_UIgrid.gameObject,assert as GameObject);
				else
					temp = needItemGrid_UIgrid.GetChild(i).gameObject;
				
				temp.SetActive(true);
				temp.GetComponent<SingleItem>().InitItem(mNeedItemIDArray[i],mNeedItemCountArray[i],null,false);
				temp.transform.localScale = new Vector3(0.6f,0.6f,1f);
				
				// Counts of 0 or 1 are shown as "1" and flagged with isRequireShow1.
				if(mNeedItemCountArray[i] <= 1)
				{
					temp.GetComponent<SingleItem>().itemCount_UIlabel.text = "1";
					temp.GetComponent<SingleItem>().isRequireShow1 = true;
				}
				
				temp.collider.enabled = false;
				needResourceGBJList.Add(temp);
			}
		}
		
		needItemGrid_UIgrid.Reposition();
		
		ReflashItemCount();
			
	}
	
	/// <summary>
	/// Public so it can be called again when inventory changes. Each count turns green when
	/// CheckItemIsSufficient passes and orange-red otherwise, and any shortage disables the button.
	/// For example, needing 3 ore while holding 2 shows a red count and the grey
	/// Insufficent_Item_Text button.
	/// </summary>
	public void ReflashItemCount()
	{
		// 设置制作的条件
		isItemSufficent = true;
		
		for(int i=0; i<needResourceGBJList.Count; i++)
		{
			if(MakeItemBuildingManager.Instance().CheckItemIsSufficient(mNeedItemIDArray[i], mNeedItemCountArray[i]))
			{
				needResourceGBJList[i].GetComponent<SingleItem>().SetItemCountColor(new Color(78f/255f, 255f/255f, 0f/255f));
			}
			else
			{
				needResourceGBJList[i].GetComponent<SingleItem>().SetItemCountColor(new Color(255f/255f,80f/255f,0f));
				isItemSufficent = false;
			}	
		}
		
		// With no ingredient icons the loop never runs, so the button stays enabled.
		if(isItemSufficent)
		{	
			canClick = true;
			btnSprite_UIsprite.spriteName = "Button04";
			btnText_UIlabel.text = Localization.Get("Make_Item_Text");
			btnText_UIlabel.effectColor = normalBtnColor;
		}
		else
		{		
			canClick = false;
			btnSprite_UIsprite.spriteName = "Button02";
			btnText_UIlabel.text = Localization.Get("Insufficent_Item_Text");
			btnText_UIlabel.effectColor = Color.grey;
		}
	}
	
	public void OnClickMakeItem()
	{
		if(!canClick)
		{
			return;
		}
		
		// Click_Event may be null, and then a click does nothing.
		if (Click_Event != null)
			Click_Event(recipeID);
	}

	public void OnPressShowMakeItemToolTip()
	{
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_MAKEITEMDETAIL);
		MakeItemDetailFrame frame = (MakeItemDetailFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_MAKEITEMDETAIL);
		// Opens the detail frame without a guide callback, so Make_Equip_Event is cleared.
		frame.InitFrame(recipeID);
	}
	
	public void OnClickEquipDetail()
	{
		int itemID = MakeItem.dic[recipeID].MakeItemID;

		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_EQUIP);
		EquipItemFrame frame = (EquipItemFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_EQUIP);
		frame.InitFrame(itemID, 0,null,true);
		// Hides that frame's action button so the product is only viewed.
		frame.btnSprite_UIsprite.gameObject.SetActive(false);
	}
	
	void AfterGetCopyInfo()
	{
		MainFrameManager.Instance()._event.On_Get_All_CopyInfo	-= AfterGetCopyInfo;
		MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterGetCopyInfo;
		
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGEDETAIL, AfterShowStage);
	}
	
	void AfterShowStage()
	{
		// Sets the stage detail frame to return to the make building frame and loads stage info
		// with argument 1.
		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGEDETAIL);
		if(null != frame)
		{
			StageDetailFrame stageDetailFrame = frame as StageDetailFrame;
			stageDetailFrame.lastFrame_Id = ID_FRAME.ID_MAKEITEMBUILD;
			stageDetailFrame.SetBackBtn();
			stageDetailFrame.SetStageInfo(1);
		}
	}
}
