/*
 * Fills a recipe or equipment detail panel. It shows the result item's name in its quality colours
 * and loads the shared SingleItem UI prefab, which it uses for the result icon and up to three
 * material icons. InitRecipeDetail clears the old icons and delays the load. AfterLoadItem then
 * builds the icons and calls ReflashItemCount, which colours each material by whether the player
 * has enough and sets the action button and canClick. InitEquipDetail is a shorter path that shows
 * only the item and an equip button.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_MakeItemDetail_RecipeDetail : MonoBehaviour
{
    public UILabel itemName_UIlabel;
    public Transform trTarget;
    public UIGrid materialGrid_UIgrid;
    public UILabel btnText_UIlabel;
    public UISprite btnSprite_UIsprite;
    public Color normalBtnColor;
    public Color disableBtnColor;
    public UILabel needLevel_UIlabel;
    public Transform _trNormalLvReq;
    public UILabel _lbNormalLvReq;

    int recipeID;
    GameObject mTarget;
    /// <summary>
    /// Material icons built by the last load, in the order of the used recipe slots; each init
    /// destroys and clears them.
    /// </summary>
    List<GameObject> materialGBJList = new List <GameObject>() ;
    /// <summary>
    /// Recipe slot ids and counts, filled from the MakeItem row in AfterLoadItem; a slot whose id
    /// is 0 or less is unused.
    /// </summary>
    int[] mNeedItemIDArray = new int[3];
    int[] mNeedItemCountArray = new int[3];
    public bool canClick = false;
    bool isItemSufficent = false;
    SingleItem.CHOOSEITEM On_Click_Event;
    /// <summary>
    /// The previous icons are cleared before anything else, so repeated calls on one panel don't
    /// stack icons. The optional handler is passed on to each material icon as its click event.
    /// </summary>
    public void InitRecipeDetail(int _recipeID, SingleItem.CHOOSEITEM _on_click_event = null)
    {
        recipeID = _recipeID;
        On_Click_Event = _on_click_event;
        for (int i = 0; i < materialGBJList.Count; i++)
        {
            Destroy(materialGBJList[i]);
        }
        materialGBJList.Clear();
        materialGrid_UIgrid.Reposition();
        if (null != mTarget)
        {
            Destroy(mTarget);
        }

        btnText_UIlabel.text = Localization.Get("Make_Item_Text");
        Color nameColor1 = Color.white;
        Color nameColor2 = Color.white;
        // Both lookups index the dictionaries directly, so the recipe id must exist in MakeItem
        // and its result item must exist in ItemConfig.
        ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[MakeItem.dic[_recipeID].MakeItemID].itemQuality, out nameColor1, out nameColor2);
        itemName_UIlabel.color = nameColor1;
        itemName_UIlabel.effectColor = nameColor2;
        itemName_UIlabel.text = Localization.Get(ItemConfig.dic[MakeItem.dic[_recipeID].MakeItemID].itemName);

        // Unity's Invoke runs RealChangeContent after Time.deltaTime seconds instead of inside
        // this call, so the icons appear shortly after the name and button text.
        Invoke("RealChangeContent", Time.deltaTime);
    }

    void RealChangeContent()
    {
        //初始化物品信息
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", AfterLoadItem, null);
    }

    public void InitEquipDetail(int _itemID)
    {
        for (int i = 0; i < materialGBJList.Count; i++)
        {
            Destroy(materialGBJList[i]);
        }
        materialGBJList.Clear();
        materialGrid_UIgrid.Reposition();
        if (null != mTarget)
        {
            Destroy(mTarget);
        }
        Color nameColor1 = Color.white;
        Color nameColor2 = Color.white;
        ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[_itemID].itemQuality, out nameColor1, out nameColor2);
        itemName_UIlabel.color = nameColor1;
        itemName_UIlabel.effectColor = nameColor2;
        itemName_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemName);
        btnText_UIlabel.text = Localization.Get("Bag_Text_Equip");
        // The equipment view makes the button clickable unconditionally and doesn't run
        // ReflashItemCount.
        canClick = true;
        // The item id travels as the request's argument and comes back as arg in
        // AfterLoadSingleItem.
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", AfterLoadSingleItem, _itemID);
    }

    void AfterLoadItem(UnityEngine.Object assert, object arg)
    {
        //初始化物品信息
        mTarget = NGUITools.AddChild(trTarget.gameObject, (GameObject)assert);

        mTarget.SetActive(true);

        // The same loaded prefab is instantiated for the result icon and for every material icon.
        mTarget.GetComponent<SingleItem>().InitItem(MakeItem.dic[recipeID].MakeItemID, 1, null, false);

        mNeedItemIDArray[0] = MakeItem.dic[recipeID].NeedItem1ID;
        mNeedItemIDArray[1] = MakeItem.dic[recipeID].NeedItem2ID;
        mNeedItemIDArray[2] = MakeItem.dic[recipeID].NeedItem3ID;

        mNeedItemCountArray[0] = MakeItem.dic[recipeID].NeedItem1Count;
        mNeedItemCountArray[1] = MakeItem.dic[recipeID].NeedItem2Count;
        mNeedItemCountArray[2] = MakeItem.dic[recipeID].NeedItem3Count;

        for (int i = 0; i < mNeedItemIDArray.Length; i++)
        {
            if (mNeedItemIDArray[i] > 0)
            {
                GameObject mTemp = NGUITools.AddChild(materialGrid_UIgrid.gameObject, (GameObject)assert);
                mTemp.SetActive(true);
                mTemp.GetComponent<SingleItem>().InitItem(mNeedItemIDArray[i], mNeedItemCountArray[i], On_Click_Event, false);

                mTemp.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);

                // A count of 0 or 1 is shown as "1", and isRequireShow1 is set on the icon.
                if (mNeedItemCountArray[i] <= 1)
                {
                    mTemp.GetComponent<SingleItem>().itemCount_UIlabel.text = "1";
                    mTemp.GetComponent<SingleItem>().isRequireShow1 = true;
                }

                materialGBJList.Add(mTemp);
            }
        }

        materialGrid_UIgrid.Reposition();

        ReflashItemCount();
    }

    void AfterLoadSingleItem(UnityEngine.Object assert, object arg)
    {
        mTarget = NGUITools.AddChild(trTarget.gameObject, (GameObject)assert);
        mTarget.GetComponent<SingleItem>().InitItem((int)arg, 1, null, false);
    }

    public void ReflashItemCount()
    {
        // The flag starts true and turns false at the first short material, but every short
        // material's icon is still coloured red. Icon i is checked against slot i of the arrays.
        isItemSufficent = true;
        for (int i = 0; i < materialGBJList.Count; i++)
        {
            if (MakeItemBuildingManager.Instance().CheckItemIsSufficient(mNeedItemIDArray[i], mNeedItemCountArray[i]))
            {
                materialGBJList[i].GetComponent<SingleItem>().SetItemCountColor(Color.green);
            }
            else
            {
                materialGBJList[i].GetComponent<SingleItem>().SetItemCountColor(Color.red);
                isItemSufficent = false;
            }
        }

        //非已获得配方 判断等级
        MakeItemType mTheType = MakeItemBuildingManager.Instance().FindRecipeTypeByID(recipeID);
        // A recipe that isn't in the remembered set for its type gets a clickable button with a
        // literal label and shows the required OpenLevel, whatever the material counts. A known
        // recipe shows the result item's level limit and is clickable only when every material is
        // sufficient.
        if (!MakeItemBuildingManager.Instance().rememberRecipeIDDic[mTheType].Contains(recipeID)){
            canClick = true;
            btnText_UIlabel.text = "前往";

            needLevel_UIlabel.gameObject.SetActive(true);
            int needLevel = MakeItem.dic[recipeID].OpenLevel;
            // For example, an OpenLevel of 12 fills the localized pattern's first placeholder with
            // 12.
            needLevel_UIlabel.text = string.Format(Localization.Get("Bag_Text_MakeItemLevel"), needLevel);

            _trNormalLvReq.gameObject.SetActive(false);
        }
        else
        {
            needLevel_UIlabel.gameObject.SetActive(false);
            _trNormalLvReq.gameObject.SetActive(true);
            // When the result item has no ItemConfig row, the level-limit label keeps its previous
            // text.
            if(ItemConfig.dic.ContainsKey(MakeItem.dic[recipeID].MakeItemID))
            {
                _lbNormalLvReq.text = ItemConfig.dic[MakeItem.dic[recipeID].MakeItemID].itemLimitLevel.ToString();
            }
            if (isItemSufficent)
            {
                canClick = true;
                btnSprite_UIsprite.spriteName = "Button04";
                btnText_UIlabel.text = Localization.Get("Make_Item_Text");
                #region MyRegion_2016/8/30 11:20
                btnText_UIlabel.spacingX = 13;
                btnText_UIlabel.effectColor = normalBtnColor;
                #endregion
            }
            else
            {
                canClick = false;
                btnSprite_UIsprite.spriteName = "Button02";
                btnText_UIlabel.text = Localization.Get("Insufficent_Item_Text");
                #region MyRegion_2016/8/30 11:20
                btnText_UIlabel.spacingX = 0;
                btnText_UIlabel.effectColor = Color.grey;
                #endregion
            }
        }
    }
}
