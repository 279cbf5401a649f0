/*
 * Keeps the client's copy of the player's heroes (level, rank, star, suit items, skills and the
 * three-hero team) and runs the server requests that change them. A single shared instance comes
 * from Instance(). Each request follows the same chain: a public method stores its arguments in
 * private fields, a connected step sends the request once the heartbeat link is up, and a one-shot
 * response handler deserializes the protobuf reply. On a zero result code, the handler applies the
 * server's values to heroProperDic and raises the matching HeroInfoEvent delegates. Any other code
 * is shown as a network message and nothing local changes.
 */
using System;
using ClientProvider;
using DataFormat;
using sysaria;
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
public class HeroInfo : HeroInfoBase
{
public delegate void HEROEQUIPMENT();

public bool isChooseingHeroTeam;
public int chooseingHeroID;//选择界面点击的英雄ID
public HEROEQUIPMENT Hero_Equipment_Event;
/// <summary>
/// The hero id for the request in flight, read by the connected step and not by the public method
/// that set it. The skill-upgrade request reuses it to carry a skill's unique id.
/// </summary>
private int sentHeroID;
/// <summary>
/// The second and third team slots for a team request, kept alongside sentHeroID until
/// OnConnected_BattleArraySet sends all three.
/// </summary>
private int sentHeroID1;
private int sentHeroID2;
/// <summary>
/// Maps a hero id to one required-item array per rank, filled by ChangeHeroAdvanceItem2List. Index
/// 0 holds the items for rank 1.
/// </summary>
public Dictionary<int, List<int[]>> heroAdvanceItemDic = new Dictionary<int, List<int[]>>();
/// <summary>
/// Read again in OnEquiped, where each id is consumed once, so it must stay unchanged until the
/// reply arrives.
/// </summary>
private List<int> _lstSendEquips = new List<int>();//保存发送宝物的值
public HeroInfoEvent _event = new HeroInfoEvent();
    #region 静态
    private static HeroInfo instance;
    /// <summary>
    /// The NetWorkCallBack that the add-skill handler was last attached to. When the holder's
    /// NetWorkCallBack differs from it, Instance() subscribes again.
    /// </summary>
    private static NetWorkCallBack subscribedTo;
    /// <summary>
    /// The add-skill callback is subscribed to the holder's NetWorkCallBack, and again to the new
    /// one that a switch of account makes, which drops the last account's heroes.
    /// </summary>
    public static HeroInfo Instance()
    {
        if (instance == null)
        {
            instance = new HeroInfo();
        }
        if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != null && PublicHolder.Instance.NetWorkCallBack != subscribedTo)
        {
            subscribedTo = PublicHolder.Instance.NetWorkCallBack;
            subscribedTo.Callback_Hero_Add_Skill_Event += instance.NetWorkCallBack_Callback_Hero_Add_Skill_Event;
            instance.ClearInfo();
        }
        return instance;
    }
    #endregion
    /// <summary>
    /// Groups the delegates that screens listen on. Each *_Before_Network_Event fires after a
    /// successful reply but before local state changes, so listeners can still read the old values.
    /// The matching *_Network_Event fires after the change.
    /// </summary>
    public class HeroInfoEvent
    {
        public delegate void INTDELEGATE(Int32 nSthId);
        public delegate void INTINTDELEGATE(Int32 heroId, Int32 nSthId);
        public delegate void INTLISTDELEGATE(Int32 heroId, List<int> ids);
        public delegate void VOIDDELEGATE();
        public INTDELEGATE Hero_Level_Up_Before_Network_Event;
        public INTDELEGATE Hero_Level_Up_Network_Event;
        public VOIDDELEGATE Hero_Battal_Array_Set_Event;
        public INTDELEGATE Hero_Rank_Up_Before_Network_Event;
        public INTDELEGATE Hero_Rank_Up_Network_Event;
        public INTDELEGATE Hero_Star_Up_Before_Network_Event;
        public INTDELEGATE Hero_Star_Up_Network_Event;
        public INTDELEGATE Hero_Equipment_Before_Network_Event;
        /// <summary>
        /// Receives the hero id and the item ids newly put on by ChangeEquipItems; ids already worn
        /// are not included.
        /// </summary>
        public INTLISTDELEGATE Hero_Equipment_Network_Event;
        public INTDELEGATE Hero_Summon_Network_Event;
        /// <summary>
        /// Receives the hero id that owns the skill and the skill's id, not its unique id.
        /// </summary>
        public INTINTDELEGATE Hero_Skill_Upgrade_Event;
    }
    /// <summary>
    /// 转变哪些进阶物品到进阶表
    /// </summary>
    public void ChangeHeroAdvanceItem2List()
    {
        foreach (var item in HeroAdvanced.dic)
        {
            List<int[]> TmpItem = new List<int[]>();
            TmpItem.Add(item.Value.needItem1);
            TmpItem.Add(item.Value.needItem2);
            TmpItem.Add(item.Value.needItem3);
            TmpItem.Add(item.Value.needItem4);
            TmpItem.Add(item.Value.needItem5);
            TmpItem.Add(item.Value.needItem6);
            TmpItem.Add(item.Value.needItem7);
            TmpItem.Add(item.Value.needItem8);
            TmpItem.Add(item.Value.needItem9);
            TmpItem.Add(item.Value.needItem10);
            TmpItem.Add(item.Value.needItem11);
            heroAdvanceItemDic[item.Key] = TmpItem;
        }
    }

    /// <summary>
    /// 该英雄需要的宝物数组
    /// </summary>
    public List<HeroAdvanceItemInfo> CheckHeroAdvanceItem(int _heroID)
    {
        var _heroAdvanceItemArray = GetHeroAdvanceItem(_heroID);
        List<HeroAdvanceItemInfo> TmpResult = new List<HeroAdvanceItemInfo>();
        for (int i = 0; i < heroProperDic[_heroID].heroSuitList.Length; i++)
        {
            // A required item that is not in the slot but is held in equipmentDic can be equipped.
            // Because of the != test, an equipped item never reaches this branch.
            if (heroProperDic[_heroID].heroSuitList[i] != _heroAdvanceItemArray[i] && TreasureInfo.Instance().equipmentDic.ContainsKey(_heroAdvanceItemArray[i]))
            {
                //可装备可升级的
                HeroAdvanceItemInfo _heroAdvanceInfo = new HeroAdvanceItemInfo();
                _heroAdvanceInfo.itemID = _heroAdvanceItemArray[i];
                // The state depends on the item's level limit. For example, a hero at level 20 and
                // an item limited to level 30 gives CanNotEquip; at level 30 or above it is
                // CanEquip.
                if (heroProperDic[_heroID].level < ItemConfig.dic[_heroAdvanceItemArray[i]].itemLimitLevel)
                {
                    _heroAdvanceInfo.state = SingleEquipItem.EquipItemState.CanNotEquip;
                }
                else
                {
                    _heroAdvanceInfo.state = SingleEquipItem.EquipItemState.CanEquip;
                }
                TmpResult.Add(_heroAdvanceInfo);
            }
            else if (heroProperDic[_heroID].heroSuitList[i] == _heroAdvanceItemArray[i])
            {
                //已装备 不会含0
                HeroAdvanceItemInfo _heroAdvanceInfo = new HeroAdvanceItemInfo();
                _heroAdvanceInfo.itemID = _heroAdvanceItemArray[i];
                _heroAdvanceInfo.state = SingleEquipItem.EquipItemState.Equiped;
                TmpResult.Add(_heroAdvanceInfo);
            }
            else
            {
                //数量不足
                HeroAdvanceItemInfo _heroAdvanceInfo = new HeroAdvanceItemInfo();
                _heroAdvanceInfo.itemID = _heroAdvanceItemArray[i];
                _heroAdvanceInfo.state = SingleEquipItem.EquipItemState.NoHave;
                TmpResult.Add(_heroAdvanceInfo);
            }
        }
        return TmpResult;
    }
    /// <summary>
    /// 获取目标英雄当前进阶等级所需要的宝物
    /// </summary>
    /// <param name="_heroID">目标英雄ID</param>
    /// <returns>长度6的 int[] </returns>
    public int[] GetHeroAdvanceItem(int _heroID)
    {
        if (heroAdvanceItemDic.ContainsKey(_heroID))
        {
            return heroAdvanceItemDic[_heroID][heroProperDic[_heroID].rank - 1];
        }
        return null; 
    }
    /// <summary>
    /// 检查英雄能不能进阶
    /// </summary>
    /// <param name="_heroID">目标英雄的ID</param>
    /// <returns>true 可以进阶 false 不能进阶</returns>
    public bool CheckHeroCanRankUp(int _heroID)
    {
        // A hero can rank up only if every suit slot holds a non-zero item and IsMaxRankLevel is
        // false. A hero not in heroProperDic gives false.
        if (heroProperDic.ContainsKey(_heroID))
        {
            // The first empty slot (id 0 or below) ends the check with false. An empty slot list
            // leaves only the rank test.
            for (int i = 0; i < heroProperDic[_heroID].heroSuitList.Length; i++)
            {
                if (heroProperDic[_heroID].heroSuitList[i] > 0)
                {
                    continue;
                }
                return false;
            }
            return !IsMaxRankLevel(_heroID);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 是否是最大进阶等级
    /// </summary>
    /// <param name="nHeroID"></param>
    /// <returns></returns>
    public bool IsMaxRankLevel(int nHeroID)
    { 
        // Rank 11 or higher counts as the top, which matches the eleven rank columns kept per hero
        // in heroAdvanceItemDic. The hero must be in heroProperDic.
        if (heroProperDic[nHeroID].rank >= 11)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取目标英雄召唤需要材料数量及拥有材料数量
    /// </summary>
    /// <param name="_heroID">目标英雄ID</param>
    /// <returns>HeroSoulStoneInfo</returns>
    public HeroSoulStoneInfo GetSoulStoneNum(int _heroID)
    {
        HeroSoulStoneInfo TmpResult = new HeroSoulStoneInfo();
        TmpResult.maxSoulStoneNum = 0;

        if (heroProperDic.ContainsKey(_heroID))
        {
            // Indexed by the current star, so a 2-star hero reads ItemNum[2].
            TmpResult.maxSoulStoneNum = Hero.dic[_heroID].ItemNum[heroProperDic[_heroID].star];
        }
        else
        {
            // For example, heroActiveStarLevel 2 with ItemNum starting {10, 20} gives 30.
            for (int i = 0; i < Hero.dic[_heroID].heroActiveStarLevel; i++)
            {
                TmpResult.maxSoulStoneNum += Hero.dic[_heroID].ItemNum[i];
            }
        }
        TmpResult.currentSoulStoneNum = 0;
        // Scans soulStoneDic for the hero's PieceItemID; both branches do the same match. heroID
        // is set only when an entry is found, and currentSoulStoneNum stays 0 otherwise.
        foreach (var item in TreasureInfo.Instance().soulStoneDic)
        {
            if (heroProperDic.ContainsKey(_heroID))
            {
                if (item.Key == Hero.dic[_heroID].PieceItemID)
                {
                    TmpResult.heroID = _heroID;
                    TmpResult.currentSoulStoneNum = item.Value;
                    return TmpResult;
                }
            }
            else
            {
                if (item.Key == Hero.dic[_heroID].PieceItemID)
                {
                    TmpResult.heroID = _heroID;
                    TmpResult.currentSoulStoneNum = item.Value;
                    return TmpResult;
                }
            }

        }
        return TmpResult;
    }

    /// <summary>
    /// 检查这个英雄是否够数量召唤
    /// </summary>
    /// <param name="_heroID"></param>
    /// <returns>true 够召唤 false 不够召唤</returns>
    public bool CheckHeroCanSummon(int _heroID)
    {
        HeroSoulStoneInfo TmpstoneInfo = GetSoulStoneNum(_heroID);
        if (TmpstoneInfo.currentSoulStoneNum >= TmpstoneInfo.maxSoulStoneNum)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

	/// <summary>
    /// 获取该将领解锁所需碎片数目
	/// </summary>
    public int GetUnLockNeedPieceCount(int _heroID)
    {
        int TmpResult = 0;
        for (int i = Hero.dic[_heroID].heroActiveStarLevel, n = 0; n < i; n++)
        {
            TmpResult += Hero.dic[_heroID].ItemNum[n];
        }
        return TmpResult;
    }

    /// <summary>
    /// Takes the hero out of the team and sends the team to the server. Only the first slot that
    /// matches is zeroed, and the local list changes before any reply; AfterBattleArraySet later
    /// writes the server's three ids over it. If the hero is not in the team, the unchanged team is
    /// sent again.
    /// </summary>
    public void Seq_SetHeroLevelTeam(int _heroID)
    {
        for (int i = 0; i < heroTeamIDList.Length; i++)
        {
            if (heroTeamIDList[i] == _heroID)
            {
                heroTeamIDList[i] = 0;
                break;
            }
        }
        Seq_BattleArraySet(heroTeamIDList[0], heroTeamIDList[1], heroTeamIDList[2]);
    }

    /// <summary>
    /// Id 0 marks an empty slot, so it never counts as equipped. Otherwise the method looks for the
    /// id in any suit slot of a hero that must be in heroProperDic.
    /// </summary>
    public bool IsEquiped(int nHeroID, int nEquipId)
    {
        if(nEquipId == 0)
        {
            return false;
        }
        for (int i = 0; i < heroProperDic[nHeroID].heroSuitList.Length; i++)
        {
            if (heroProperDic[nHeroID].heroSuitList[i] == nEquipId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 更换装备之后
    /// </summary>
    /// <param name="nHeroID"></param>
    /// <param name="equips"></param>
    public void ChangeEquipItems(int nHeroID, List<uint> equips)
    {
        if (heroProperDic.ContainsKey(nHeroID))
        {
            if (_event.Hero_Equipment_Before_Network_Event != null)
            {
                _event.Hero_Equipment_Before_Network_Event(nHeroID);
            }
            List<int> addEquipIDs = new List<int>();
            // The new ids must be found before ResetSuit runs, because afterwards every id in the
            // list would already be equipped. For example, slots {0, 1005} and a reply of {1003,
            // 1005} give {1003}.
            for (int i = 0; i < equips.Count; i++)
            {
                int tmpId = (int)equips[i];
                if (tmpId != 0 && !IsEquiped(nHeroID, tmpId))
                {
                    addEquipIDs.Add(tmpId);
                }
            }
            // Slots past the end of the reply are set to 0, and reply entries past the last slot
            // are ignored.
            for (int i = 0; i < heroProperDic[nHeroID].heroSuitList.Length; i++)
            {
                if (equips.Count > i)
                {
                    heroProperDic[nHeroID].ResetSuit(i, (int)equips[i]); 
                }
                else
                {
                    heroProperDic[nHeroID].ResetSuit(i, 0);
                }
            }
            if (_event.Hero_Equipment_Network_Event != null)
            {
                _event.Hero_Equipment_Network_Event(nHeroID,addEquipIDs);
            }
        }
        else
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到英雄:" + nHeroID);
        }
    }

    /// <summary>
    /// 英雄技能升级
    /// </summary>
    /// <param name="nSkillOnlyId">用于查询的技能唯一id</param>
    /// <param name="nLv">技能等级</param>
    public void SkillUpgrade(int nSkillOnlyId, int nLv)
    {
        foreach (var keyValue in heroProperDic)
        {
            foreach (var keyValue1 in keyValue.Value.skillsInfo)
            {
                if (keyValue1.Value._nSkillOnlyId == nSkillOnlyId)
                {
                    keyValue1.Value._nSkillLv = nLv;
                    keyValue.Value.ResetAllAttribute();
                    if (_event.Hero_Skill_Upgrade_Event != null)
                    {
                        _event.Hero_Skill_Upgrade_Event(keyValue.Key, keyValue1.Value._nSkillId);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 增加英雄技能
    /// </summary>
    /// <param name="nHeroId">英雄id</param>
    /// <param name="nSkillId">技能id</param>
    /// <param name="nLv">技能等级</param>
    /// <param name="nSkillOnlyId">技能唯一id</param>
    public void SkillAdd(int nHeroId,int nSkillId, int nLv, int nSkillOnlyId)
    {
        SkillInfo skillinfo = null;
        if (!heroProperDic.ContainsKey(nHeroId))
        {
            return;
        }
        if (heroProperDic[nHeroId].skillsInfo.ContainsKey(nSkillId))
        {
            skillinfo = heroProperDic[nHeroId].skillsInfo[nSkillId];
            skillinfo._nSkillLv = nLv;
            skillinfo._nSkillOnlyId = nSkillOnlyId;
        }
        else
        {
            skillinfo = new SkillInfo(nSkillId, nSkillOnlyId, nLv);
            heroProperDic[nHeroId].skillsInfo.Add(nSkillId, skillinfo);
        }

    }
    #region 序列化的网络请求
    /// <summary>
    /// 请求英雄升级
    /// </summary>
    /// <param name="_heroID"></param>
    public void Seq_HeroLevelUp(int _heroID)
    {
        sentHeroID = _heroID;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_LevelUp);
        }
        else
        {
            OnConnected_LevelUp(true);
        }
    }
    /// <summary>
    /// 网络连接之后的请求升级事件
    /// </summary>
    private void OnConnected_LevelUp(bool isSuccess)
    {
        // Clears the wait circle and drops this handler from Connect2Server_Event, so a reconnect
        // runs it once. It is shown again just before the request is sent.
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_LevelUp;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // Removing before adding keeps the reply handler attached once, even after repeated
            // requests.
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Level_Up_Event -= AfterClickLevelUp;
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Level_Up_Event += AfterClickLevelUp;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().HeroLevelUp((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID,true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 英雄升级之后
    /// </summary>
    private void AfterClickLevelUp(bool isSuccess, byte[] _buffer)
    {
        // Detaches itself first, so each reply is handled once and a later request must attach it
        // again.
        PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Level_Up_Event -= AfterClickLevelUp;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(_buffer);
            player_hero_uplevel_resp _resp = Serializer.Deserialize<player_hero_uplevel_resp>(ms);
            if (_resp.ret == 0)
            {
                if (_event.Hero_Level_Up_Before_Network_Event != null)
                {
                    _event.Hero_Level_Up_Before_Network_Event((int)_resp.heroid);
                }
                // Gold is replaced with the total the server sends, not reduced by a cost.
                heroProperDic[(int)_resp.heroid].ResetLevel((int)_resp.level);
                BankInfo.Instance().ResetGold((int)_resp.gold);
                if (_event.Hero_Level_Up_Network_Event != null)
                {
                    _event.Hero_Level_Up_Network_Event((int)_resp.heroid);
                }
            }
            else
            {
                
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }

    /// <summary>
    /// Copies the requested item ids so the consumption after the reply uses the same list.
    /// </summary>
    public void Req_Equiped(int nHeroId, List<int> equipItems)
    {
        sentHeroID = nHeroId;
        _lstSendEquips.Clear();
        _lstSendEquips.AddRange(equipItems);

        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Equiped);
        }
        else
        {
            OnConnect2Server_Equiped(true);
        }
    }
    /// <summary>
    /// 英雄穿装备之网络连接之后
    /// </summary>
    private void OnConnect2Server_Equiped(bool isSuccess)
    {
        // Unlike the other connected steps, this one does not clear the wait circle before
        // sending.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnect2Server_Equiped;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Equip_Advance_Item_Event -= OnEquiped;
            PublicHolder.Instance.NetWorkCallBack.Callback_Equip_Advance_Item_Event += OnEquiped;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().EquipAdvanceItem((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID, _lstSendEquips, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 英雄穿装备
    /// </summary>
    private void OnEquiped(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Equip_Advance_Item_Event -= OnEquiped;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(buffer);
            hero_advanced_equipitem_resp _resp = Serializer.Deserialize<hero_advanced_equipitem_resp>(ms);
            if (_resp.ret == 0)
            {
                // The server's suit list is applied first. Then each id that was sent costs one
                // item, whatever the reply's list contains.
                ChangeEquipItems((int)_resp.heroid, _resp.equipvect);
                //增加消耗
                if (_lstSendEquips.Count > 0)
                {
                    for (int i = 0; i < _lstSendEquips.Count; i++)
                    {
                        TreasureInfo.Instance().ConsumeItem(_lstSendEquips[i], 1);
                    }
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }

    /// <summary>
    /// 请求英雄进阶
    /// </summary>
    /// <param name="_heroID">英雄ID</param>
    public void HeroRankUp(int _heroID)
    {
        sentHeroID = _heroID;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_RankUp);
        }
        else
        {
            OnConnected_RankUp(true);
        }
    }
    /// <summary>
    /// 网络连接上之后的英雄进阶请求
    /// </summary>
    private void OnConnected_RankUp(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_RankUp;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Rank_Up -= AfterClickRankup;
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Rank_Up += AfterClickRankup;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().HeroRankUp((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID,true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 请求英雄进阶之后
    /// </summary>
    private void AfterClickRankup(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Rank_Up -= AfterClickRankup;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(_buffer);
            hero_advanced_uplevel_resp _resp = Serializer.Deserialize<hero_advanced_uplevel_resp>(ms);
            if (_resp.ret == 0)
            {
                if (_event.Hero_Rank_Up_Before_Network_Event != null)
                {
                    _event.Hero_Rank_Up_Before_Network_Event((int)_resp.heroid);
                }
                // Empties the first six suit slots before storing the new rank, so
                // CheckHeroCanRankUp reports false until new items are put on.
                for (int i = 0; i < 6; i++)
                {
                    Instance().heroProperDic[(int)_resp.heroid].heroSuitList[i] = 0;
                }
                Instance().heroProperDic[(int)_resp.heroid].ResetRank((int)_resp.rank);
                if (_event.Hero_Rank_Up_Network_Event != null)
                {
                    _event.Hero_Rank_Up_Network_Event((int)_resp.heroid);
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }
    /// <summary>
    /// 请求英雄星级晋升
    /// </summary>
    /// <param name="_heroID">英雄ID</param>
    public void HeroStarUp(int _heroID)
    {
        sentHeroID = _heroID;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(Connected_StarUp);
        }
        else
        {
            Connected_StarUp(true);
        }
    }
    /// <summary>
    /// 网络连接之后的英雄升星请求
    /// </summary>
    private void Connected_StarUp(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= Connected_StarUp;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Star_UP_Event -= AfterClickHeroStarUp;
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Star_UP_Event += AfterClickHeroStarUp;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().HeroStarUp((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID, true);

        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 英雄升星之后
    /// </summary>
    private void AfterClickHeroStarUp(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Star_UP_Event -= AfterClickHeroStarUp;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(_buffer);
            hero_star_up_resp _resp = Serializer.Deserialize<hero_star_up_resp>(ms);
            if (_resp.ret == 0)
            {
                if (_event.Hero_Star_Up_Before_Network_Event != null)
                {
                    _event.Hero_Star_Up_Before_Network_Event((int)_resp.heroid);
                }
                // Stores the server's star, then consumes each cost entry with its item type
                // looked up by id.
                Instance().heroProperDic[(int)_resp.heroid].ResetStar((int)_resp.star);
                //消耗
                for (int i = 0; i < _resp.costitemvect.Count; i++)
                {
                    TreasureInfo.Instance().ConsumeItem((int)_resp.costitemvect[i].itemid, (int)_resp.costitemvect[i].itemnum, TreasureInfo.Instance().FindItemTypeByID((int)_resp.costitemvect[i].itemid));
                }
                if (_event.Hero_Star_Up_Network_Event != null)
                {
                    _event.Hero_Star_Up_Network_Event((int)_resp.heroid);
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }
    /// <summary>
    /// 请求英雄技能升级
    /// </summary>
    public void Req_SkillUpgrade(int nHeroId, int nSkillId)
    {
        // Sends the skill's unique id, not the hero id. Both dictionary lookups throw if the hero
        // or the skill is not known.
        sentHeroID = heroProperDic[nHeroId].skillsInfo[nSkillId]._nSkillOnlyId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(Connected_SkillUpgrade);
        }
        else
        {
            Connected_SkillUpgrade(true);
        }
    }
    /// <summary>
    /// 请求英雄技能升级之网络连接上之后
    /// </summary>
    private void Connected_SkillUpgrade(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= Connected_SkillUpgrade;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Skill_Upgrade_Event -= OnHeroSkillUpgrade;
            PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Skill_Upgrade_Event += OnHeroSkillUpgrade;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().HeroSkillUpgrade((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 请求英雄技能升级之后
    /// </summary>
    private void OnHeroSkillUpgrade(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Hero_Skill_Upgrade_Event -= OnHeroSkillUpgrade;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(_buffer);
            player_hero_skill_uplevel_resp _resp = Serializer.Deserialize<player_hero_skill_uplevel_resp>(ms);
            if (_resp.ret == 0)
            {
                // The reply's id is the skill's unique id, which SkillUpgrade searches for across
                // all heroes.
                SkillUpgrade((int)_resp.id, (int)_resp.level);
                BankInfo.Instance().ResetGold((int)_resp.gold);
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }


    /// <summary>
    /// Stays attached to the NetWorkCallBack and is not removed after use, unlike the one-shot
    /// reply handlers. A failed call changes nothing; otherwise every entry in the reply goes
    /// through SkillAdd.
    /// </summary>
    private void NetWorkCallBack_Callback_Hero_Add_Skill_Event(bool isSuccess, byte[] _buffer)
    {
        if (!isSuccess)
        {
            return;
        }
        MemoryStream ms = new MemoryStream(_buffer);
        player_add_hero_skill_resp _resp = Serializer.Deserialize<player_add_hero_skill_resp>(ms);
        foreach(var item in _resp.addskillvect)
        {
            SkillAdd((int)item.heroid, (int)item.skillid, (int)item.level, (int)item.id);
        }
    }
    /// <summary>
    /// 请求创建此英雄
    /// </summary>
    /// <param name="_heroID">英雄ID</param>
    public void OnClickSummon(int _heroID)
    {
        sentHeroID = _heroID;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_Summon);
        }
        else
        {
            OnConnected_Summon(true);
        }
    }
    /// <summary>
    /// 网络连接上之后
    /// </summary>
    private void OnConnected_Summon(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_Summon;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Summon_Hero -= AfterClickSummon;
            PublicHolder.Instance.NetWorkCallBack.Callback_Summon_Hero += AfterClickSummon;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().HeroSummon((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID,true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 请求创建英雄之后
    /// </summary>
    private void AfterClickSummon(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Summon_Hero -= AfterClickSummon;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(_buffer);
            hero_fragment_active_resp _resp = Serializer.Deserialize<hero_fragment_active_resp>(ms);
            if (_resp.ret == 0)
            {
                // Creates the hero, or replaces one with the same id, from the server's record.
                // isfight 1 means in battle, the two zero arguments fill the next parameters, and
                // null is passed as the last argument.
                Instance().heroProperDic[(int)_resp.hero.heroid] = new HeroProperty((int)_resp.hero.id, (int)_resp.hero.heroid, (int)_resp.hero.herotype, (int)_resp.hero.star, (int)_resp.hero.rank, (int)_resp.hero.exp, (int)_resp.hero.level,
                    (int)_resp.hero.suit_1, (int)_resp.hero.suit_2, (int)_resp.hero.suit_3, (int)_resp.hero.suit_4, (int)_resp.hero.suit_5, (int)_resp.hero.suit_6, (_resp.hero.isfight == 1) ? true : false,
                    0, 0, _resp.hero.petitem, null);
                // Summon costs come from the reply and each one is consumed with its item type
                // looked up.
                for (int i = 0; i < _resp.costitemvect.Count; i++)
                {
                    TreasureInfo.Instance().ConsumeItem((int)_resp.costitemvect[i].itemid, (int)_resp.costitemvect[i].itemnum, TreasureInfo.Instance().FindItemTypeByID((int)_resp.costitemvect[i].itemid));
                }
                if (_event.Hero_Summon_Network_Event != null)
                {
                    _event.Hero_Summon_Network_Event((int)_resp.hero.heroid);
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }
    /// <summary>
    /// 向服务器设定三人组
    /// </summary>
    /// <param name="_heroId0"></param>
    /// <param name="_heroId1"></param>
    /// <param name="_heroId2"></param>
    public void Seq_BattleArraySet(int _heroId0, int _heroId1, int _heroId2)
    {
        // All three slots are kept for the connected step, which sends them in this order.
        sentHeroID = _heroId0;
        sentHeroID1 = _heroId1;
        sentHeroID2 = _heroId2;
        
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnected_BattleArraySet);
        }
        else
        {
            OnConnected_BattleArraySet(true);
        }
    }
    /// <summary>
    /// 向服务器设定三人组连接后
    /// </summary>
    private void OnConnected_BattleArraySet(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_BattleArraySet;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_BattleArraySet_Event -= AfterBattleArraySet;
            PublicHolder.Instance.NetWorkCallBack.Callback_BattleArraySet_Event += AfterBattleArraySet;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().BattleArraySet((uint)PlayerInfo.Instance().playerId, (uint)sentHeroID, (uint)sentHeroID1, (uint)sentHeroID2,true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    /// <summary>
    /// 向服务器设定三人组之后
    /// </summary>
    private void AfterBattleArraySet(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_BattleArraySet_Event -= AfterBattleArraySet;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess)
        {
            MemoryStream ms = new MemoryStream(_buffer);
            player_battle_array_set_resp _resp = Serializer.Deserialize<player_battle_array_set_resp>(ms);
            if (_resp.ret == 0)
            {
                // Writes the server's three ids over the local team, including any change made
                // earlier by Seq_SetHeroLevelTeam.
                OnSetBattleArray((int)_resp.array_hero_1, (int)_resp.array_hero_2, (int)_resp.array_hero_3);
                if (_event.Hero_Battal_Array_Set_Event != null)
                {
                    _event.Hero_Battal_Array_Set_Event();
                }
            }
            else
            {
                PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2);
            }
        }
    }
    /// <summary>
    /// 设定本地三人组
    /// </summary>
    /// <param name="hero1"></param>
    /// <param name="hero2"></param>
    /// <param name="hero3"></param>
    public void OnSetBattleArray(int hero1, int hero2, int hero3)
    {
        heroTeamIDList[0] = hero1;
        heroTeamIDList[1] = hero2;
        heroTeamIDList[2] = hero3;

    }
    #endregion
}
