/*
 * Holds the workshop's client-side state as a lazily created singleton: the building level, the
 * remembered recipe IDs per category, and the current level-up cost. The server's initial data
 * goes through InitData to SetBuildLevel, which remembers the recipes opened by the configured
 * level and raises On_Level_Changed. Crafting and upgrading share one pattern: check the heartbeat
 * and reconnect if needed, register a one-shot network callback, and send. On success the callback
 * deserializes the protobuf reply, subtracts the configured costs locally and raises an event. The
 * UI frame listens to _event and reads the public fields directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sysaria;
using ClientProvider;

public class MakeItemBuildingManager
{
    /// <summary>
    /// 事件
    /// </summary>
    public class MakeItemBuildingEvent
    {
        /// <summary>
        /// Delegate types and event fields of the manager; the frame subscribes to them, and
        /// On_Add_Recipe fires after any recipe is remembered.
        /// </summary>
        public delegate void INTDELEGATE(int _recipeID);
        public delegate void VOIDDELEGATE();
        public INTDELEGATE On_Add_Recipe;
        public INTDELEGATE On_Make_Item;
        public VOIDDELEGATE On_Level_Changed;
    }
    
    private static MakeItemBuildingManager instance;

    /// <summary>
    /// 事件容器
    /// </summary>
    public MakeItemBuildingEvent _event = new MakeItemBuildingEvent();

    /// <summary>
    /// 是否可以升级标记
    /// </summary>
    public bool isUpgradeItemSufficent = false;
    /// <summary>
    /// Set only by the frame's SetUpGradeItemColor; the upgrade button refuses to send when it is
    /// false.
    /// </summary>
    public bool canLevelup = false;

    private int mBuildingLevel = 1;//建筑等级
    /// <summary>
    /// The ID and count of the three level-up cost slots, filled by the frame from the current
    /// level's config; slot i of one array pairs with slot i of the other.
    /// </summary>
    public int[] mLevelupIDArray = new int[3];
    public int[] mLevelupCountArray = new int[3];

    /// <summary>
    /// 记录的所有记得物品ID列表
    /// </summary>
    public List<int> rememberRecipeIDList = new List<int>();

    /// <summary>
    /// 记录的所有id列表分类字典
    /// </summary>
    public Dictionary<MakeItemType, List<int>> rememberRecipeIDDic = new Dictionary<MakeItemType, List<int>>();

    // 成功发送的配方，用来定位玩家当前合成的配方
    private int sendRecipeID = 0;

    /// <summary>
    /// Creates a list for each of the five categories; NONE gets no list.
    /// </summary>
    public MakeItemBuildingManager()
    {
        rememberRecipeIDDic[MakeItemType.TECHNOLOGY] = new List<int>();
        rememberRecipeIDDic[MakeItemType.RELIGION] = new List<int>();
        rememberRecipeIDDic[MakeItemType.MAGIC] = new List<int>();
        rememberRecipeIDDic[MakeItemType.CONSUME] = new List<int>();
        rememberRecipeIDDic[MakeItemType.OTHER] = new List<int>();
    }

    /// <summary>
    /// Created on first use and never replaced, so every caller shares one state for the rest of
    /// the session.
    /// </summary>
    public static MakeItemBuildingManager Instance()
    {
        if (instance == null)
        {
            instance = new MakeItemBuildingManager();
        }
        return instance;
    }

    public int buildingLevel
    {
        get
        {
            return mBuildingLevel;
        }
        set
        {
            mBuildingLevel = value;
        }
    }

    public void StartMakeItem(int _recipeID)
    {

    }

    /// <summary>
    /// Maps the config's RecipeType 1 to 4 onto the first four categories and any other value onto
    /// OTHER. Only an ID missing from MakeItem.dic yields NONE.
    /// </summary>
    public MakeItemType FindRecipeTypeByID(int _recipeID)
    {
        MakeItemType type = MakeItemType.NONE;
        if (MakeItem.dic.ContainsKey(_recipeID))
        {
            if (MakeItem.dic[_recipeID].RecipeType == 1)
            {
                type = MakeItemType.TECHNOLOGY;
            }
            else if (MakeItem.dic[_recipeID].RecipeType == 2)
            {
                type = MakeItemType.RELIGION;
            }
            else if (MakeItem.dic[_recipeID].RecipeType == 3)
            {
                type = MakeItemType.MAGIC;
            }
            else if (MakeItem.dic[_recipeID].RecipeType == 4)
            {
                type = MakeItemType.CONSUME;
            }
            else
            {
                type = MakeItemType.OTHER;
            }
        }
        return type;
    }

    #region new memory
    /// <summary>
    /// 记住配方表
    /// </summary>
    /// <param name="_recipeID"></param>
    public void AddRememberRecipe(int _recipeID)
    {
        // Skips duplicates and keeps each list sorted by descending ID: [7, 3] plus 5 gives [7, 5,
        // 3]. On_Add_Recipe is raised even when the ID was already known.
        MakeItemType type = FindRecipeTypeByID(_recipeID);
        if (!rememberRecipeIDDic[type].Contains(_recipeID))
        {
            rememberRecipeIDDic[type].Add(_recipeID);
            rememberRecipeIDDic[type].Sort(delegate(int s1, int s2)
            {
                return s2.CompareTo(s1);
            });
        }
        if (_event.On_Add_Recipe != null)
        {
            _event.On_Add_Recipe(_recipeID);
        }
    }
    #endregion

    /// <summary>
    /// 判断物品是否够用
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_itemCount"></param>
    /// <returns></returns>
    public bool CheckItemIsSufficient(int _itemID, int _itemCount)
    {
        int count = 0;
        if (_itemID < ToolsUseful.GetEnumLength(typeof(BankItemID)))
        {
            count = BankInfo.Instance().GetReourceValueByID(_itemID);
        }
        else
        {
            count = TreasureInfo.Instance().GetItemCount(_itemID);
        }
        if (count >= _itemCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置等级
    /// </summary>
    /// <param name="_level"></param>
    public void SetBuildLevel(int _level)
    {
        // Every recipe that the level's config lists in makeOpen is remembered. Listeners of
        // On_Level_Changed therefore see the new level and the recipes it unlocks.
        buildingLevel =  _level;

        //需要调用的配表函数
        for (int i = 0; i < MakeBuilding.dic[buildingLevel].makeOpen.Length; ++i)
        {
            AddRememberRecipe(MakeBuilding.dic[buildingLevel].makeOpen[i]);
        }

        if (_event.On_Level_Changed != null)
        {
            _event.On_Level_Changed();
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="stAck"></param>
    public void InitData(player_init_extrainfo_resp stAck)
    {
        // A login keeps none of the recipes, nor the listeners of the workshop info, of a player
        // logged in before; the server's list is asked again.
        foreach (List<int> list in rememberRecipeIDDic.Values)
        {
            // Only the lists are emptied, not the dictionary; every category keeps its list, and
            // they remain valid keys.
            list.Clear();
        }
        MainFrameManager.Instance().isGetMakeBuildingInfo = false;
        MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo = null;
        SetBuildLevel((int)stAck.mkbuildlvl);
    }

    /// <summary>
    /// 检查是否可以合成
    /// </summary>
    /// <param name="_recipeID"></param>
    /// <returns></returns>
    public bool CheckIsRecipeRemembered(int _recipeID)
    {
        // Looks only in the list of the recipe's own category.
        MakeItemType type = FindRecipeTypeByID(_recipeID);
        if (rememberRecipeIDDic[type].Contains(_recipeID))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查是否可以进行建筑等级提升，以下几种情况不可以
    /// 第一种   没有下一级的建筑物
    /// 第二种   玩家等级达不到要求
    /// 第三种   缺少物品
    /// </summary>
    /// <returns>
    /// 0          可以通过
    /// 1          没有下一级建筑
    /// 2          玩家等级不够
    /// 3          缺少物品
    /// </returns>
    public int CanLevelUp()
    {
        // The first check that fails decides the code. The next level's config gives the player
        // level needed, while the cost comes from the current level's row, the same row the frame
        // shows.
        int mNextLevel = mBuildingLevel + 1;
        if (!MakeBuilding.dic.ContainsKey(mNextLevel))
        {
            return 1;
        }
        if (MakeBuilding.dic[mNextLevel].makeNeedLevel > PlayerInfo.Instance().playerLevel)
        {
            return 2;
        }
        MakeBuilding curLevelConfig = MakeBuilding.dic[mBuildingLevel];
        if (!ToolsUseful.CheckItemIsEnough(curLevelConfig.makeLevelupConsume1, curLevelConfig.makeLevelupConsumeNum1))
        {
            return 3;
        }
        if (!ToolsUseful.CheckItemIsEnough(curLevelConfig.makeLevelupConsume2, curLevelConfig.makeLevelupConsumeNum2))
        {
            return 3;
        }
        if (!ToolsUseful.CheckItemIsEnough(curLevelConfig.makeLevelupConsume3, curLevelConfig.makeLevelupConsumeNum3))
        {
            return 3;
        }
        return 0;
    }

    public void MakeItemReq(int _recipeID)
    {
        // Saved before any reconnect so the callback can match the server's reply to this recipe.
        sendRecipeID = _recipeID;
        // Without a heartbeat the connection is re-established first and the request goes out from
        // the reconnect callback; otherwise it goes out at once.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_MakeItemReq);
        }
        else
        {
            OnConnected_MakeItemReq(true);
        }
    }

    private void OnConnected_MakeItemReq(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        // Removes itself from the connect event so a later reconnect does not send this request
        // again.
        GlobalDelegate.Instacne().Connect2Server_Event -= new GlobalDelegate.BOOLDELEGATE(OnConnected_MakeItemReq);
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // reg call back
            PublicHolder.Instance.NetWorkCallBack.Callback_Make_Item_Event -= new NetWorkCallBack.CallbackDelegate(AfterMakeItemReq);
            PublicHolder.Instance.NetWorkCallBack.Callback_Make_Item_Event += new NetWorkCallBack.CallbackDelegate(AfterMakeItemReq);
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().MakeItem((uint)PlayerInfo.Instance().playerId, (uint)sendRecipeID, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void AfterMakeItemReq(bool isSuccess, byte[] _buffer)
    {
        // One-shot: unsubscribes and hides the wait circle before anything else, so neither is
        // left behind on failure.
        PublicHolder.Instance.NetWorkCallBack.Callback_Make_Item_Event -= new NetWorkCallBack.CallbackDelegate(AfterMakeItemReq);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        MemoryStream stream = new MemoryStream(_buffer);
        // 发送合成请求的返回值
        player_makebuilding_makeitem_resp mkRs = Serializer.Deserialize<player_makebuilding_makeitem_resp>(stream);
        // ret 0 means success; any other value is passed to ShowNetMessage as an error code. A
        // success for a recipe other than the last one sent changes nothing.
        if (mkRs.ret == 0)
        {
            if (sendRecipeID == mkRs.makeid)
            {
                // 删除原料
                TreasureInfo.Instance().AddItem((int)mkRs.weaponid, (int)mkRs.weaponnum);
                int[] targetIDArray = new int[3];
                int[] targetNumberArray = new int[3];
                targetIDArray[0] = MakeItem.dic[sendRecipeID].NeedItem1ID;
                targetIDArray[1] = MakeItem.dic[sendRecipeID].NeedItem2ID;
                targetIDArray[2] = MakeItem.dic[sendRecipeID].NeedItem3ID;
                targetNumberArray[0] = MakeItem.dic[sendRecipeID].NeedItem1Count;
                targetNumberArray[1] = MakeItem.dic[sendRecipeID].NeedItem2Count;
                targetNumberArray[2] = MakeItem.dic[sendRecipeID].NeedItem3Count;
                // Deducts each of the recipe's three inputs by its configured count. IDs up to 17
                // are taken from BankInfo resources and larger IDs from TreasureInfo items.
                for (int i = 0; i < targetIDArray.Length; ++i)
                {
                    if (targetIDArray[i] <= 17)
                    {
                        BankInfo.Instance().AddResource(targetIDArray[i], -(targetNumberArray[i]));
                    }
                    else
                    {
                        TreasureInfo.Instance().AddItem(targetIDArray[i], -(targetNumberArray[i]));
                    }
                }
                if (_event.On_Make_Item != null)
                {
                    // Raised only after the inventory is updated, so the frame's handler and the
                    // count events see the new amounts.
                    _event.On_Make_Item((int)mkRs.makeid);
                }
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(mkRs.ret, 2f);
        }
    }

    /// <summary>
    /// Uses the same reconnect-then-send pattern as MakeItemReq.
    /// </summary>
    public void MakeItemBuildingLevelup()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_MakeItemBuildingLevelup);
        }
        else
        {
            OnConnected_MakeItemBuildingLevelup(true);
        }
    }

    private void OnConnected_MakeItemBuildingLevelup(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= new GlobalDelegate.BOOLDELEGATE(OnConnected_MakeItemBuildingLevelup);
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // reg call back
            PublicHolder.Instance.NetWorkCallBack.Callback_Building_Level_Up_Event -= new NetWorkCallBack.CallbackDelegate(AfterMakeItemBuildingLevelup);
            PublicHolder.Instance.NetWorkCallBack.Callback_Building_Level_Up_Event += new NetWorkCallBack.CallbackDelegate(AfterMakeItemBuildingLevelup);
            // show wait circle
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // The upgrade request always names the weapon building type.
            ClientAssistant.Instance().BuildingLevelUp((uint)PlayerInfo.Instance().playerId, build_type.BUILDING_TYPE_WEAPON, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void AfterMakeItemBuildingLevelup(bool isSuccess, byte[] _buffer)
    {
        // Removes itself and hides the wait circle first; a failed transport result returns
        // without any change.
        PublicHolder.Instance.NetWorkCallBack.Callback_Building_Level_Up_Event -= new NetWorkCallBack.CallbackDelegate(AfterMakeItemBuildingLevelup);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        // serialize message
        MemoryStream stream = new MemoryStream(_buffer);
        // get BuildLevelUp respond
        player_building_uplevel_resp levelUpResp = Serializer.Deserialize<player_building_uplevel_resp>(stream);

        if (levelUpResp.ret == 0)
        {
            // A reply for any other building type is ignored here.
            if (levelUpResp.buildid == build_type.BUILDING_TYPE_WEAPON)   // make item
            {
                int[] targetIDArray = new int[3];
                int[] targetNumberArray = new int[3];
                // Costs are read from the config of the level being left. They must be deducted
                // before SetBuildLevel changes buildingLevel, or the next level's costs would be
                // subtracted instead.
                targetIDArray[0] = MakeBuilding.dic[buildingLevel].makeLevelupConsume1;
                targetIDArray[1] = MakeBuilding.dic[buildingLevel].makeLevelupConsume2;
                targetIDArray[2] = MakeBuilding.dic[buildingLevel].makeLevelupConsume3;
                targetNumberArray[0] = MakeBuilding.dic[buildingLevel].makeLevelupConsumeNum1;
                targetNumberArray[1] = MakeBuilding.dic[buildingLevel].makeLevelupConsumeNum2;
                targetNumberArray[2] = MakeBuilding.dic[buildingLevel].makeLevelupConsumeNum3;
                for (int i = 0; i < targetIDArray.Length; ++i)
                {
                    if (targetIDArray[i] <= 17)
                    {
                        BankInfo.Instance().AddResource(targetIDArray[i], -(targetNumberArray[i]));
                    }
                    else
                    {
                        TreasureInfo.Instance().AddItem(targetIDArray[i], -(targetNumberArray[i]));
                    }
                }
                // Uses the level sent by the server. This unlocks that level's recipes and raises
                // On_Level_Changed, which the frame's AfterClickLevelup handles.
                SetBuildLevel((int)levelUpResp.level);
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(levelUpResp.ret, 2f);
        }
    }
}
