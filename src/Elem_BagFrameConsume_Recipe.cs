/*
 * Fills the detail panel for a recipe item plus a status line saying whether it can be learned
 * yet. ShowDetail stores the item and recipe ids, then either requests the crafting building's
 * info and waits for its event or calls AfterGetRecipeInfo at once. That handler reads the stored
 * ids, so they are set before the request goes out.
 */
using UnityEngine;

public class Elem_BagFrameConsume_Recipe : MonoBehaviour {
   
    public SingleItem_Bag recipeIcon;
    public UILabel recipeName_UIlabel;
    public UILabel recipeCount_UIlabel;
    public UILabel makeitemLevel_UIlabel;
    public UILabel recipeDes_UIlabel;
    public UILabel recipeSellPrice_UIlabel;

    /// <summary>
    /// Kept in fields because AfterGetRecipeInfo may run later, from the building-info event.
    /// </summary>
    int itemID;
    int mRecipeID;

    public void ShowDetail(int _itemID)
    {
        // The recipe id is actionParam1 of the item's action, the same value the bag's use check
        // reads.
        mRecipeID = ActionConfig.dic[ItemConfig.dic[_itemID].itemActionId].actionParam1;
        itemID = _itemID;
        recipeIcon.InitItem(_itemID, ItemType.EQUIPMENT, null);
        recipeName_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemName);
        recipeDes_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemDesc);
        recipeSellPrice_UIlabel.text = ItemConfig.dic[_itemID].itemPrice.ToString();

        //检查打造建筑是否获得了建筑信息
        if(false == MainFrameManager.Instance().isGetMakeBuildingInfo)
        {
            // Removing before adding avoids a double subscription when the panel is shown again
            // before the reply arrives.
            MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo -= AfterGetRecipeInfo;
            MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo += AfterGetRecipeInfo;

            //请求打造建筑
            MainFrameManager.Instance().GetMakeBuildingInfo();

        }
        else
        {
            AfterGetRecipeInfo();
        }

        // Same quality-to-colour table as the piece panel.
        int itemColor = ItemConfig.dic[_itemID].itemQuality;
        if (4 == itemColor)
        {
            recipeName_UIlabel.color = new Color(255.0f / 255.0f, 140.0f / 255.0f, 0.0f / 255.0f);
            recipeName_UIlabel.effectColor = new Color(100.0f / 255.0f, 30.0f / 255.0f, 0.0f / 255.0f);
        }
        else if (3 == itemColor)
        {
            recipeName_UIlabel.color = new Color(255.0f / 255.0f, 120.0f / 255.0f, 255.0f / 255.0f);
            recipeName_UIlabel.effectColor = new Color(100.0f / 255.0f, 0.0f / 255.0f, 100.0f / 255.0f);
        }
        else if (2 == itemColor)
        {
            recipeName_UIlabel.color = new Color(0.0f / 255.0f, 160.0f / 255.0f, 255.0f / 255.0f);
            recipeName_UIlabel.effectColor = new Color(0.0f / 255.0f, 40.0f / 255.0f, 120.0f / 255.0f);
        }
        else if (1 == itemColor)
        {
            recipeName_UIlabel.color = new Color(100.0f / 255.0f, 250.0f / 255.0f, 0.0f / 255.0f);
            recipeName_UIlabel.effectColor = new Color(20.0f / 255.0f, 80.0f / 255.0f, 0.0f / 255.0f);
        }
        else
        {
            recipeName_UIlabel.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
            recipeName_UIlabel.effectColor = new Color(60.0f / 255.0f, 60.0f / 255.0f, 60.0f / 255.0f);
        }
    }

    void AfterGetRecipeInfo()
    {
		// The count label is set here, so it updates only once the building info is available.
		recipeCount_UIlabel.text = string.Format(Localization.Get("Bag_Text_Owe_Count"), TreasureInfo.Instance().consumeDic[itemID]);
        
        // A level shortfall takes priority over the learned check, and when neither applies the
        // status line is cleared.
        if(ItemConfig.dic[itemID].itemLimitLevel > MakeItemBuildingManager.Instance().buildingLevel)
        {
			// 制造等级不够
			makeitemLevel_UIlabel.text = string.Format(Localization.Get("Bag_Text_MakeItemLevel"), ItemConfig.dic[itemID].itemLimitLevel);
		}
		else if(MakeItemBuildingManager.Instance().CheckIsRecipeRemembered(mRecipeID))
		{
			// 配方图纸已经学会了
			makeitemLevel_UIlabel.text = Localization.Get("Bag_Text_HaveLearnRecipe");
		}
		else
		{
			makeitemLevel_UIlabel.text = string.Empty;
		}
    }
}
