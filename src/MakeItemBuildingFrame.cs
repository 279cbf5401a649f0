/*
 * Drives the workshop screen: recipe rows under five category tabs, plus the materials and button
 * for upgrading the building. The screen keeps no recipe or level data of its own and reads
 * everything from the MakeItemBuildingManager singleton: the remembered recipe IDs per type, the
 * building level, and the level-up cost arrays. OnLoad subscribes to item, bank, recipe and
 * player-level events, and each of them redraws the recipe rows or the upgrade area. Recipe rows
 * are pooled by a UIBetterGrid, which calls OnBetterGridInitItem for each visible row. Crafting
 * and upgrading send a request through the manager and subscribe one-shot callbacks that update
 * the screen when the server answers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MakeItemBuildingFrame : IFrame
{
    public UILabel buildName_UIlabel;
    public UILabel buildLevel_UIlabel;
    public UIGrid RequireItemGrid_UIgrid;
    public UIBetterGrid betterGrid;
    public GameObject singleRecipe;
    public UIScrollView scrollView;
    public Collider dragPannel;

    public UISprite upgradeBtn_UIsprite;
    public UILabel upgradeBtnText_UIlabel;
    public UILabel levelHint_UIlabel;
    public Color normalColor;
    public Color disableColor;

    /// <summary>
    /// Selected tab; OnBetterGridInitItem indexes the manager's recipe lists with it, so it must be
    /// set before the grid is rebuilt.
    /// </summary>
    private MakeItemType state = MakeItemType.TECHNOLOGY;
    /// <summary>
    /// Upgrade-material widgets, in the order AfterLoadUpgradeItem created them; an empty list is
    /// what lets AddUpgradeItem load them again.
    /// </summary>
    private List<GameObject> upgradeRequirementItemGBJList = new List<GameObject>();
    /// <summary>
    /// Recipe components keyed by recipe ID, filled as rows are bound; ReflashItemCount refreshes
    /// every entry.
    /// </summary>
    private Dictionary<int, MakeItemRecipe> makeItemRecipeDic = new Dictionary<int, MakeItemRecipe>();

    private int mListCount = 0;//记忆的配方表的数量

    // 升级显示
    public Transform _trLevelUp;
    public Transform _trLevelMax;
    public UILabel _lbLevelMax;

    public EventDelegate _edAfterMakeItem; // 合成某个物品之后的后期操作

    /// <summary>
    /// Removes the four subscriptions made in OnLoad, since the singletons that raise these events
    /// outlive this frame.
    /// </summary>
    void OnDestroy()
    {
        GlobalDelegate.Instacne().Change_Item_Count_Event -= new GlobalDelegate.CHANGEITEMCOUNT(OnItemChanged);
        MakeItemBuildingManager.Instance()._event.On_Add_Recipe -= new MakeItemBuildingManager.MakeItemBuildingEvent.INTDELEGATE(AddSingleRecipeItem);
        PlayerInfo.Instance().Player_Level_Change_Event -= new PlayerInfo.VOIDDELEGATE(OnPlayerLevelChanged);
        BankInfo.Instance().Change_Event -= new BankInfo.VALUECHANGE(OnItemChanged);
    }

    /// <summary>
    /// Each -= before += removes a handler by its target and method, so repeated loads leave
    /// exactly one subscription per event.
    /// </summary>
    public override void OnLoad()
    {
        base.OnLoad();
        GlobalDelegate.Instacne().Change_Item_Count_Event -= new GlobalDelegate.CHANGEITEMCOUNT(OnItemChanged);
        GlobalDelegate.Instacne().Change_Item_Count_Event += new GlobalDelegate.CHANGEITEMCOUNT(OnItemChanged);
        BankInfo.Instance().Change_Event -= new BankInfo.VALUECHANGE(OnItemChanged);
        BankInfo.Instance().Change_Event += new BankInfo.VALUECHANGE(OnItemChanged);
        MakeItemBuildingManager.Instance()._event.On_Add_Recipe -= new MakeItemBuildingManager.MakeItemBuildingEvent.INTDELEGATE(AddSingleRecipeItem);
        MakeItemBuildingManager.Instance()._event.On_Add_Recipe += new MakeItemBuildingManager.MakeItemBuildingEvent.INTDELEGATE(AddSingleRecipeItem);
        PlayerInfo.Instance().Player_Level_Change_Event -= new PlayerInfo.VOIDDELEGATE(OnPlayerLevelChanged);
        PlayerInfo.Instance().Player_Level_Change_Event += new PlayerInfo.VOIDDELEGATE(OnPlayerLevelChanged);
        
        //设置该界面（制造建筑界面）
        InitFrame();
        AddUpgradeItem();
    }

    /// <summary>
    /// Shared by the item-count event and the bank event, which both pass an int; the ID is ignored
    /// and every count is refreshed.
    /// </summary>
    private void OnItemChanged(int _itemID)
    {
        ReflashItemCount();
    }

    /// <summary>
    /// Rebuilds the current tab when the manager remembers a new recipe, so the row appears without
    /// a tab change. It calls OnClickTab directly, bypassing the same-tab guard of the tab buttons.
    /// </summary>
    private void AddSingleRecipeItem(int _recipeID)
    {
        if (state != MakeItemType.NONE)
        {
            OnClickTab(state);
        }
        else
        {
            OnClickTecBtn();
        }
    }

    /// <summary>
    /// The player's level is one of the conditions for upgrading, so the button state is worked out
    /// again.
    /// </summary>
    private void OnPlayerLevelChanged()
    {
        SetUpGradeItemColor();
    }

    private void OnNetworkFinished()
    {
        ReflashItemCount();
    }

    #region

    /// <summary>
    /// canLevelup is kept current by SetUpGradeItemColor. AfterClickLevelup is subscribed before
    /// the request so it runs when SetBuildLevel raises On_Level_Changed, and it then unsubscribes
    /// itself.
    /// </summary>
    public void OnClickUpGradeBtn()
    {
        if (!MakeItemBuildingManager.Instance().canLevelup)
        {
            return;
        }
        else
        {
            MakeItemBuildingManager.Instance()._event.On_Level_Changed -= new MakeItemBuildingManager.MakeItemBuildingEvent.VOIDDELEGATE(AfterClickLevelup);
            MakeItemBuildingManager.Instance()._event.On_Level_Changed += new MakeItemBuildingManager.MakeItemBuildingEvent.VOIDDELEGATE(AfterClickLevelup);
            MakeItemBuildingManager.Instance().MakeItemBuildingLevelup();
        }
    }

    /// <summary>
    /// Hides the frame and marks the main frame as current in the shared UI manager.
    /// </summary>
    public void OnClickCloseBtn()
    {
        this.Hide();
        CommonUIManager.Instance.CollectFrame();
        CommonUIManager.Instance.commonFrame.currentFrameID = ID_FRAME.ID_MAINFRAME;
    }

    /// <summary>
    /// Each tab button ignores a click on the tab that is already open, so the grid is not rebuilt
    /// needlessly.
    /// </summary>
    public void OnClickTecBtn()
    {
        if (state == MakeItemType.TECHNOLOGY)
        {
            return;
        }
        else
        {
            OnClickTab(MakeItemType.TECHNOLOGY);
        }
    }

    public void OnClickRelBtn()
    {
        if (state == MakeItemType.RELIGION)
        {
            return;
        }
        else
        {
            OnClickTab(MakeItemType.RELIGION);
        }
    }

    public void OnClickMagBtn()
    {
        if (state == MakeItemType.MAGIC)
        {
            return;
        }
        else
        {
            OnClickTab(MakeItemType.MAGIC);
        }
    }

    public void OnClickConsumeBtn()
    {
        if (state == MakeItemType.CONSUME)
        {
            return;
        }
        else
        {
            OnClickTab(MakeItemType.CONSUME);
        }
    }

    public void OnClickOtherBtn()
    {
        if (state == MakeItemType.OTHER)
        {
            return;
        }
        else
        {
            OnClickTab(MakeItemType.OTHER);
        }
    }

    /// <summary>
    /// Switches tabs and resets the scroll. Dragging is enabled only for more than three recipes:
    /// with 3 the panel is locked, with 4 it can be dragged.
    /// </summary>
    private void OnClickTab(MakeItemType clickState)
    {
        state = clickState;
        AddRecipeItem(clickState);
        scrollView.ResetPosition();
        if (MakeItemBuildingManager.Instance().rememberRecipeIDDic[clickState].Count <= 3)
        {
            dragPannel.enabled = false;
        }
        else
        {
            dragPannel.enabled = true;
        }
    }
    #endregion

    /// <summary>
    /// Clearing onInitializeItem before adding keeps exactly one row-binding handler, even when the
    /// frame is loaded again.
    /// </summary>
    private void InitFrame()
    {
        SetBuildingLevel();
        betterGrid.onInitializeItem = null;
        betterGrid.onInitializeItem += new UIBetterGrid.OnInitializeItem(OnBetterGridInitItem);
        InitRecipeItem();
    }

    private void SetBuildingLevel()
    {
        // The localized format string receives the manager's current building level.
        buildLevel_UIlabel.text = string.Format(Localization.Get("dengji"), MakeItemBuildingManager.Instance().buildingLevel);
    }

    /// <summary>
    /// Runs once per upgrade: it removes itself, plays the level-up info for the weapon building,
    /// destroys the old material widgets and clears the list. It then reloads the materials after a
    /// delay of one frame's deltaTime; AddUpgradeItem only loads when the list is empty.
    /// </summary>
    private void AfterClickLevelup()
    {
        MakeItemBuildingManager.Instance()._event.On_Level_Changed -= new MakeItemBuildingManager.MakeItemBuildingEvent.VOIDDELEGATE(AfterClickLevelup);
        //Show Animation
        FrameBuildingLevelUpInfo.ShowLevelUpInfo(sysaria.build_type.BUILDING_TYPE_WEAPON, MakeItemBuildingManager.Instance().buildingLevel,0);
        if (upgradeRequirementItemGBJList.Count > 0)
        {
            for (int i = 0; i < upgradeRequirementItemGBJList.Count; ++i)
            {
                GameObject.Destroy(upgradeRequirementItemGBJList[i]);
            }
            upgradeRequirementItemGBJList.Clear();
        }
        RequireItemGrid_UIgrid.Reposition();
        SetBuildingLevel();
        // Invoke finds the method by its name string, so renaming AddUpgradeItem would silently
        // stop this call.
        Invoke("AddUpgradeItem", Time.deltaTime);
    }

    /// <summary>
    /// Opens on the technology tab. maxIndex is the last valid row index, so an empty list gives
    /// -1. Grid set-up is deferred by Invoke.
    /// </summary>
    private void InitRecipeItem()
    {
        state = MakeItemType.TECHNOLOGY;
        betterGrid.maxIndex = MakeItemBuildingManager.Instance().rememberRecipeIDDic[MakeItemType.TECHNOLOGY].Count - 1;
        Invoke("InitBetterGrid", Time.deltaTime);
    }

    /// <summary>
    /// 为BetterGrid添加菜谱
    /// </summary>
    private void AddRecipeItem(MakeItemType _type)
    {
        // mFirstTime stays true from ResetChildPositions until the delayed ReposistionBetterGrid
        // has wrapped the content.
        betterGrid.mFirstTime = true;
        // The last row index for the chosen type; for example, 5 recipes give a maxIndex of 4.
        betterGrid.maxIndex = MakeItemBuildingManager.Instance().rememberRecipeIDDic[_type].Count - 1;
        betterGrid.ResetChildPositions();
        
        Invoke("ReposistionBetterGrid", Time.deltaTime);
    }

    /// <summary>
    /// Called only through Invoke by name from AddRecipeItem; it finishes the reset that
    /// AddRecipeItem began.
    /// </summary>
    private void ReposistionBetterGrid()
    {
        betterGrid.WrapContent();
        betterGrid.mFirstTime = false;
    }

    /// <summary>
    /// 初始化BetterGrid
    /// </summary>
    private void InitBetterGrid()
    {
        betterGrid.InitGrid();
    }

    /// <summary>
    /// 用于BetterGrid的
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    private void OnBetterGridInitItem(GameObject go, int wrapIndex, int realIndex)
    {
        // No type is selected, so there is no list to read; the row is left untouched.
        if (state == MakeItemType.NONE)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---None!!!!!!!!");
            return;
        }
        // realIndex is the position in the selected type's recipe list. Rows inside 0..Count-1 are
        // shown and bound; any row outside that range is hidden. For example, with 4 recipes,
        // realIndex 4 hides its row.
        if (realIndex >= 0 && realIndex < MakeItemBuildingManager.Instance().rememberRecipeIDDic[state].Count)
        {
            Debug.Log("Active : " + go.name + " realIndex:" + realIndex + "recipeID:" + MakeItemBuildingManager.Instance().rememberRecipeIDDic[state][realIndex]);
            go.SetActive(true);
            MakeItemRecipe recipe = go.GetComponent<MakeItemRecipe>();
            // Binds the row to its recipe ID and passes OnClickMakeItem as the row's craft
            // callback.
            recipe.InitMakeItemRecipe(MakeItemBuildingManager.Instance().rememberRecipeIDDic[state][realIndex], OnClickMakeItem);
            makeItemRecipeDic[MakeItemBuildingManager.Instance().rememberRecipeIDDic[state][realIndex]] = recipe;
        }
        else
        {
            Debug.Log("Inactive : " + go.name + " realIndex:" + realIndex);
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Subscribes AfterMakeItem before sending so the manager's On_Make_Item reaches it; -= first
    /// prevents a double subscription when the button is pressed again.
    /// </summary>
    private void OnClickMakeItem(int _recipeID)
    {
        MakeItemBuildingManager.Instance()._event.On_Make_Item -= new MakeItemBuildingManager.MakeItemBuildingEvent.INTDELEGATE(AfterMakeItem);
        MakeItemBuildingManager.Instance()._event.On_Make_Item += new MakeItemBuildingManager.MakeItemBuildingEvent.INTDELEGATE(AfterMakeItem);
        MakeItemBuildingManager.Instance().MakeItemReq(_recipeID);
    }

    /// <summary>
    /// Runs once per successful craft; it unsubscribes itself, then announces the crafted item.
    /// </summary>
    private void AfterMakeItem(int _recipeID)
    {
        MakeItemBuildingManager.Instance()._event.On_Make_Item -= new MakeItemBuildingManager.MakeItemBuildingEvent.INTDELEGATE(AfterMakeItem);
        // Goes from recipe to product ID, then to the item's quality, to color the item name in
        // the message.
        int itemID = MakeItem.dic[_recipeID].MakeItemID;
        Color outlineColor = Color.white;
        Color bothColor = Color.white;
        ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[itemID].itemQuality, out outlineColor, out bothColor);
        // Only the outline color is turned into the hex code used in the message.
        string bothHex = ColorFactory.GetColorXCode(outlineColor);
        string messageStr = string.Format(Localization.Get("tishi_suipianhechengjiadaoju"), bothHex, Localization.Get(ItemConfig.dic[itemID].itemName));
        MessageBox.instance.ShowMessage(messageStr, 2f);
        if (_edAfterMakeItem != null)
        {
            // Optional follow-up that an outside caller can attach.
            _edAfterMakeItem.Execute();
        }
    }

    /// <summary>
    /// 刷新物品数量
    /// </summary>
    private void ReflashItemCount()
    {
        // Each bound recipe row recounts its own materials; the upgrade material colors are then
        // re-checked.
        foreach (var item in makeItemRecipeDic)
        {
            item.Value.ReflashItemCount();
        }
        SetUpGradeItemColor();
    }

    private void HideAll()
    {
    }

    /// <summary>
    /// At the last configured level there is no next-level entry, so the max-level panel is shown
    /// instead of the upgrade materials.
    /// </summary>
    private void AddUpgradeItem()
    {
        int curLevel = MakeItemBuildingManager.Instance().buildingLevel;
        if (!MakeBuilding.dic.ContainsKey(curLevel + 1))
        {
            ShowLevelMax(true);
            return;
        }
        else
        {
            ShowLevelMax(false);
        }

        // Widgets already exist, so nothing is loaded; AfterClickLevelup clears the list to force
        // a reload.
        if (upgradeRequirementItemGBJList.Count > 0)
        {
            return;
        }

        // Loads the shared item prefab asynchronously; AfterLoadUpgradeItem builds the widgets
        // once the prefab arrives.
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", new ResourceManager.RequestDelegate(AfterLoadUpgradeItem), null);
    }

    private void AfterLoadUpgradeItem(UnityEngine.Object assert, object arg)
    {
        // The cost of leaving the current level is stored in the current level's config row. The
        // three ID/count pairs are copied into the manager, where SetUpGradeItemColor reads them
        // later.
        MakeItemBuildingManager.Instance().mLevelupIDArray[0] = MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel].makeLevelupConsume1;
        MakeItemBuildingManager.Instance().mLevelupIDArray[1] = MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel].makeLevelupConsume2;
        MakeItemBuildingManager.Instance().mLevelupIDArray[2] = MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel].makeLevelupConsume3;
        MakeItemBuildingManager.Instance().mLevelupCountArray[0] = MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel].makeLevelupConsumeNum1;
        MakeItemBuildingManager.Instance().mLevelupCountArray[1] = MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel].makeLevelupConsumeNum2;
        MakeItemBuildingManager.Instance().mLevelupCountArray[2] = MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel].makeLevelupConsumeNum3;
        for (int i = 0; i < MakeItemBuildingManager.Instance().mLevelupIDArray.Length; ++i)
        {
            // An ID of 0 or less marks an unused cost slot, so no widget is created for it.
            if (MakeItemBuildingManager.Instance().mLevelupIDArray[i] > 0)
            {
                GameObject single = NGUITools.AddChild(RequireItemGrid_UIgrid.gameObject, (GameObject)assert);
                single.SetActive(true);
                single.GetComponent<SingleItem>().InitItem(MakeItemBuildingManager.Instance().mLevelupIDArray[i], MakeItemBuildingManager.Instance().mLevelupCountArray[i], OnClickUpgradeItem, false);
                // A required count of 1 or less still gets the label "1" and the isRequireShow1
                // flag set.
                if (MakeItemBuildingManager.Instance().mLevelupCountArray[i] <= 1)//因为是1时候不显示数字所以
                {
                    single.GetComponent<SingleItem>().itemCount_UIlabel.text = "1";
                    single.GetComponent<SingleItem>().isRequireShow1 = true;
                }
                upgradeRequirementItemGBJList.Add(single);
            }
        }
        
        // The grid lays out the new children, then the counts are colored by whether the player
        // has enough.
        RequireItemGrid_UIgrid.Reposition();
        SetUpGradeItemColor();
    }

    /// <summary>
    /// 设置升级指示物颜色
    /// </summary>
    private void SetUpGradeItemColor()
    {
        // At max level there is no next-level config, and the button state is left as it is.
        if (!MakeBuilding.dic.ContainsKey(MakeItemBuildingManager.Instance().buildingLevel + 1))
        {
            return;
        }
        // Starts true and becomes false as soon as any material falls short: enough turns the
        // count green, too few turns it orange-red.
        MakeItemBuildingManager.Instance().isUpgradeItemSufficent = true;
        for (int i = 0; i < upgradeRequirementItemGBJList.Count; ++i)
        {
            if (MakeItemBuildingManager.Instance().CheckItemIsSufficient(MakeItemBuildingManager.Instance().mLevelupIDArray[i], MakeItemBuildingManager.Instance().mLevelupCountArray[i]))
            {
                upgradeRequirementItemGBJList[i].GetComponent<SingleItem>().SetItemCountColor(new Color(78f / 255, 255f / 255, 0f / 255));
            }
            else
            {
                upgradeRequirementItemGBJList[i].GetComponent<SingleItem>().SetItemCountColor(new Color(1f, 80f / 255, 0f));
                MakeItemBuildingManager.Instance().isUpgradeItemSufficent = false;
            }
        }
        // There are three outcomes, checked in order: every material is present and the player
        // level is high enough, which enables the button; the player level is too low, which shows
        // the required level even if materials are also missing; otherwise materials are missing.
        if (MakeItemBuildingManager.Instance().isUpgradeItemSufficent && MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel + 1].makeNeedLevel <= PlayerInfo.Instance().playerLevel) 
        {
            upgradeBtn_UIsprite.spriteName = "Button01";
            upgradeBtnText_UIlabel.effectColor = normalColor;
            upgradeBtnText_UIlabel.text = Localization.Get("shengji");
            MakeItemBuildingManager.Instance().canLevelup = true;
            levelHint_UIlabel.gameObject.SetActive(false);
        }
        else if (MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel + 1].makeNeedLevel > PlayerInfo.Instance().playerLevel)
        {
            upgradeBtn_UIsprite.spriteName = "Button02";
            upgradeBtnText_UIlabel.text = Localization.Get("shengji");
            upgradeBtnText_UIlabel.effectColor = Color.grey;
            MakeItemBuildingManager.Instance().canLevelup = false;
            levelHint_UIlabel.gameObject.SetActive(true);
            levelHint_UIlabel.text = string.Format(Localization.Get("xuyaoshengjijidi"), MakeBuilding.dic[MakeItemBuildingManager.Instance().buildingLevel + 1].makeNeedLevel);
        }
        else
        {
            upgradeBtn_UIsprite.spriteName = "Button02";
            upgradeBtnText_UIlabel.text = Localization.Get("shengji");
            upgradeBtnText_UIlabel.effectColor = Color.grey;
            MakeItemBuildingManager.Instance().canLevelup = false;
            levelHint_UIlabel.gameObject.SetActive(true);
            levelHint_UIlabel.text = Localization.Get("Require_Material");
        }
    }

    /// <summary>
    /// Static so it can be passed as an item-click callback. IDs below the length of the BankItemID
    /// enum open the resource detail frame; any other ID opens the item detail frame on its
    /// obtain-route view.
    /// </summary>
    public static void OnClickUpgradeItem(int _itemID, ItemType _type, int _count)
    {
        if (_itemID < ToolsUseful.GetEnumLength(typeof(BankItemID)))
        {
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_RESOURCEDETAIL, null, false);
            ResourceDetailFrame resDFrame = (ResourceDetailFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_RESOURCEDETAIL);
            resDFrame.InitResource(_itemID);
        }
        else
        {
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ITEMDETAIL, null, false);
            ItemDetailFrame itemDetailFrame = (ItemDetailFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ITEMDETAIL);
            itemDetailFrame.InitFrame(_itemID, ItemDetailState.OBTAINROUTE, ID_FRAME.ID_NONE);
        }
    }

    /// <summary>
    /// The max-level and level-up panels are mutually exclusive; the max-level text is filled in
    /// only when it is shown.
    /// </summary>
    private void ShowLevelMax(bool bShow)
    {
        _trLevelMax.gameObject.SetActive(bShow);
        _trLevelUp.gameObject.SetActive(!bShow);
        if (bShow)
        {
            _lbLevelMax.text = string.Format(Localization.Get("yijingshizuigaodengji"), Localization.Get("Make_Item_Building_Name"));
        }
    }
}
