/*
 * Keeps pets in a dictionary keyed by pet ID and derives each pet's combat stats from the
 * PetConfig, GameDefine and ItemConfig tables. PetInfoBase adds or overwrites SinglePetInfo
 * entries, finds the pet assigned to a hero and empties the pool, and PetPvpInfo reuses it
 * unchanged. A SinglePetInfo recomputes all derived stats through ResetAllAttribute when it is
 * built, re-added or re-geared through ReSuilt. The Reset steps run in a fixed order because crit
 * rate reads crit and power reads the other stats. BackUpAttrs and GenerateAttrsChanged bracket an
 * upgrade to record per-stat deltas.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宠物数据根基方法类：实现基类
/// </summary>
public class PetInfoBase{

	/// <summary>
	/// 宠物信息字典
	/// </summary>
	public Dictionary<int,SinglePetInfo> petInfoDic = new Dictionary<int,SinglePetInfo>();

	public PetInfoBase(){}


	#region 基础信息宠物信息添加方法:base
    /// <summary>
    /// 增加新宠物：_petID：宠物唯一ID；_petRank：宠物品阶（1-5）；_petStar：宠物星阶（1-6）；_petLevel：宠物等级；_equipItem：宠物装备情况
    /// </summary>
    /// <param name="_petID"></param>
    /// <param name="_petRank"></param>
    /// <param name="_petStar"></param>
    /// <param name="_petLevel"></param>
    /// <param name="_equipItem1"></param>
    /// <param name="_equipItem2"></param>
    /// <param name="_equipItem3"></param>
    /// <param name="_equipItem4"></param>
    /// <param name="_heroId"></param>
    public virtual bool AddPet(int _petID,int _petRank,int _petStar,int _petLevel,int _equipItem1,int _equipItem2,int _equipItem3,int _equipItem4,int _heroId){
		// An ID of 0 is refused and the dictionary is left untouched. 0 is also the value
		// GetEquipedPetId returns when no pet matches.
		if (_petID==0) {
            return false;
		}
		if (!petInfoDic.ContainsKey(_petID)) {
			SinglePetInfo petInfo=new SinglePetInfo(_petID,_petRank,_petStar,_petLevel,_equipItem1,_equipItem2,_equipItem3,_equipItem4,_heroId);
            petInfoDic[_petID] = petInfo;

			// Only a new entry returns true. The zero-ID case and the overwrite case both return
			// false, so the result alone does not tell them apart.
			return true;
		}else{
			Debug.LogWarning("宠物已经存在！");
			// For an existing pet this overwrites rank, star, level, gear and hero, then recomputes
			// the derived attributes.
			petInfoDic[_petID].petID=_petID;
			petInfoDic[_petID].petRank=_petRank;
			petInfoDic[_petID].petStar=_petStar;
			petInfoDic[_petID].petLevel=_petLevel;
			petInfoDic[_petID].equipItem[0]=_equipItem1;
			petInfoDic[_petID].equipItem[1]=_equipItem2;
			petInfoDic[_petID].equipItem[2]=_equipItem3;
			petInfoDic[_petID].equipItem[3]=_equipItem4;
            petInfoDic[_petID].heroId = _heroId;
            petInfoDic[_petID].ResetAllAttribute();
            return false;
        }
	}
	#endregion

    #region 获取宠物信息：base
    /// <summary>
    /// Walks the pets in dictionary enumeration order and returns the key of the first pet whose
    /// heroId matches, or 0 if none matches. If two pets share a hero, that order decides which one
    /// is returned.
    /// </summary>
    public virtual int GetEquipedPetId(int nHeroId)
	{
		foreach(KeyValuePair<int, SinglePetInfo> kv in petInfoDic)
		{
			if(kv.Value.heroId == nHeroId)
			{
				return kv.Key;
			}
		}
		return 0;
	}

	#endregion

	#region 清除数据
	/// <summary>
	/// Removes every entry, but SinglePetInfo objects still referenced elsewhere keep their values.
	/// </summary>
	public virtual void ClearInfo(){
		petInfoDic.Clear();
    }
	#endregion
}

#region 玩家宠物数据池：继承自宠物基础数据类
/// <summary>
/// Adds nothing to PetInfoBase and gives a separate pool with the same add, lookup and clear
/// behavior.
/// </summary>
public class PetPvpInfo:PetInfoBase{
    public PetPvpInfo()
    {
    }
}
#endregion

/// <summary>
/// 单个宠物信息类
/// </summary>
public class SinglePetInfo{
	//当前宠物ID
	public int petID;
	//当前宠物品阶
	public int petRank;
	//当前宠物星级
	public int petStar;
	//当前宠物等级
	public int petLevel;

    //装备情况：具体四个分别的ID值，没有装备为0
    public int[] equipItem = new int[4];
    /// <summary>
    /// The eight stats below are outputs of the Reset methods. Any value written to them directly
    /// is replaced the next time ResetAllAttribute runs.
    /// </summary>
    public int attack;                      //攻击力
    public int crit;                        //暴击
    public int attackSpeed;                 //攻速
    public int critDam;                     //暴击伤害
    public float critRate;                  //暴击率
    public int bulletNum;                   //子弹数
    public float growNum;                   //成长值
    public int power;                       //战力

	/// <summary>
	/// 出战英雄ID
	/// </summary>
	public int heroId;

    //属性变化：变化前；变化增加值
    private Dictionary<AttributeType, float> _dictAttrChanged = new Dictionary<AttributeType, float>();

    /// <summary>
    /// The constructor ends by calling ResetAllAttribute. PetConfig must therefore hold _petID, and
    /// rank and star must be at least 1 and inside the config arrays, because the lookups index
    /// them at rank-1 and star-1. Every positive gear ID must also exist in ItemConfig.
    /// </summary>
    public SinglePetInfo(int _petID, int _petRank, int _petStar, int _petLevel, int _equipItem1, int _equipItem2, int _equipItem3, int _equipItem4, int _heroId)
    {
        petID = _petID;
        petRank = _petRank;
        petStar = _petStar;
        petLevel = _petLevel;

        equipItem[0] = _equipItem1;
        equipItem[1] = _equipItem2;
        equipItem[2] = _equipItem3;
        equipItem[3] = _equipItem4;

        heroId = _heroId;

        ResetAllAttribute();
    }

    /// <summary>
    /// Returns the same dictionary instance, not a copy. It holds backed-up values after
    /// BackUpAttrs and deltas after GenerateAttrsChanged.
    /// </summary>
    public Dictionary<AttributeType, float> DictAttrChanged { get { return _dictAttrChanged; } }

    #region 强化前备份数据
    /// <summary>
    /// 强化前备份数据
    /// </summary>
    public void BackUpAttrs()
    {
        // Clearing first leaves exactly six tracked stats. critRate and power are not recorded.
        _dictAttrChanged.Clear();
        _dictAttrChanged[AttributeType.GongJi] = attack;
        _dictAttrChanged[AttributeType.BaoJi] = crit;
        _dictAttrChanged[AttributeType.BaoJiShangHai] = critDam;
        _dictAttrChanged[AttributeType.GongSu] = attackSpeed;
        _dictAttrChanged[AttributeType.ZiDanShuLiang] = bulletNum;

        _dictAttrChanged[AttributeType.ChengZhang] = growNum;
    }
    /// <summary>
    /// 强化之后生成数据
    /// </summary>
    public void GenerateAttrsChanged()
    {
        // Call this after BackUpAttrs and after the stats were recomputed. Each entry becomes the
        // current value minus the backed-up value: attack 120 before and 150 now gives 30. Without
        // a prior backup, reading the missing key throws KeyNotFoundException. A second call
        // subtracts from the delta rather than from the original value.
        _dictAttrChanged[AttributeType.GongJi] = attack - _dictAttrChanged[AttributeType.GongJi];
        _dictAttrChanged[AttributeType.BaoJi] = crit - _dictAttrChanged[AttributeType.BaoJi];
        _dictAttrChanged[AttributeType.BaoJiShangHai] = critDam - _dictAttrChanged[AttributeType.BaoJiShangHai];
        _dictAttrChanged[AttributeType.GongSu] = attackSpeed - _dictAttrChanged[AttributeType.GongSu];
        _dictAttrChanged[AttributeType.ZiDanShuLiang] = bulletNum - _dictAttrChanged[AttributeType.ZiDanShuLiang];

        _dictAttrChanged[AttributeType.ChengZhang] = growNum - _dictAttrChanged[AttributeType.ChengZhang];
    }
    #endregion

	//获取宠物当前装备所提供的飘字描述效果
	public float GetEquipAttrAddtion(int nAttrType)
	{
		// Sums every property value whose code equals nAttrType across all four slots, reading
		// itemPropertyAddition and itemPropertyValue as parallel arrays at the same index j. Slots
		// holding 0 or a negative ID are skipped. Two items each giving 10 for code 3 yield 20.
		float fAddtionValue = 0;

		for(int i = 0; i < equipItem.Length; ++i)
		{
			if(equipItem[i] > 0)
			{
				for(int j = 0; j < ItemConfig.dic[equipItem[i]].itemPropertyAddition.Length; ++j)
				{
					if(ItemConfig.dic[equipItem[i]].itemPropertyAddition[j] == nAttrType)
					{
						fAddtionValue += ItemConfig.dic[equipItem[i]].itemPropertyValue[j];
					}
				}
			}
		}

		return fAddtionValue;
	}

    #region 检测给定装备是否已经装备
    /// <summary>
    /// 检测给定装备是否已经装备
    /// </summary>
    /// <param name="nEquipID">装备ID</param>
    /// <returns></returns>
    public bool IsEquiped(int nEquipID)
    {
        // 0 marks an empty slot, so it is reported as not equipped even when a slot is empty.
        if (nEquipID == 0)
        {
            return false;
        }
        for (int i = 0; i < equipItem.Length; ++i)
        {
            if (nEquipID == equipItem[i])
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    #region 检测是否可以进行进阶操作
    /// <summary>
    /// 检测是否可以进行进阶操作
    /// </summary>
    /// <returns></returns>
    public bool IsCanRankUp()
    {
        // Rank 5 is the ceiling, and below it all four slots must be filled. Rank 3 with slots
        // 101, 0, 103, 104 counts 3 filled and returns false.
        if(petRank >= 5)
        {
            return false;
        }

        int nNumber = 0;
        for(int i = 0; i < equipItem.Length; ++i)
        {
            if(equipItem[i] != 0)
            {
                nNumber++;
            }
        }

        if(nNumber < 4)
        {
            return false;
        }

        return true;
    }
    #endregion

    public bool IsCanShowRankRedPoint()
    {
        // True if any advance item is CanEquip. Otherwise true only when every item is Equiped (an
        // empty list counts) and rank is below 5. With states Equiped and CanNotEquip there is no
        // CanEquip, the flag is cleared, and the result is false.
        List<PetAdvanceItemInfo> petAdvanceItemInfo = PetInfo.Instance().CheckPetAdvanceItem(petID);
        bool isUndefinable = true;

        for (int i = 0; i < petAdvanceItemInfo.Count; ++i)
        {
            if(petAdvanceItemInfo[i].state == SingleEquipItem.EquipItemState.CanEquip)
            {
                return true;
            }
            if (petAdvanceItemInfo[i].state != SingleEquipItem.EquipItemState.Equiped)
            {
                isUndefinable = false;
            }
        }

        if (isUndefinable)
        {
            if (petRank < 5)
            {
                return true;
            }
        }
        return false;
    }

    #region 重置所有属性
    /// <summary>
    /// 重置所有属性
    /// </summary>
    public void ResetAllAttribute()
    {
        // The order matters. ResetCriticalRate reads crit, so ResetCrit must run before it.
        // ResetPower reads attack, crit, critDam, attackSpeed and bulletNum, so it runs last.
        // growNum depends on none of the others.
        ResetAttack();
        ResetAttackSpeed();
        ResetCrit();
        ResetCritDam();
        ResetCriticalRate();
        ResetBulletNumber();
        ResetGrowNumber();
        ResetPower();
    }
    #endregion

    #region 生成指定宠物属性-攻击
    /// <summary>
    /// 生成指定宠物属性-攻击
    /// </summary>
    /// <param name="nPetID">宠物ID</param>
    /// <param name="nPetStar">宠物星级</param>
    /// <param name="nPetLevel">宠物等级</param>
    /// <param name="nPetRank">宠物品阶</param>
    /// <returns>宠物属性值</returns>
    public static int GenerateAttack(int nPetID, int nPetStar, int nPetLevel, int nPetRank)
    {
        int nAttack = 0;
        // Finds code 3 in the attribute-type array and uses the entries at the same index in
        // petAttributeNum and petAttributeLevelNum. Star and rank pick growth factors at star-1
        // and rank-1. There is no break, so if code 3 appears twice the last entry wins; with none
        // the result is 0. The whole expression is truncated to int.
        for (int i = 0; i < PetConfig.dic[nPetID].petAttributeType.Length; ++i)
        {
            if (PetConfig.dic[nPetID].petAttributeType[i] == 3)
            {
                nAttack = (int)(PetConfig.dic[nPetID].petAttributeNum[i] * PetConfig.dic[nPetID].petStarGrowNum[nPetStar - 1] * (1 + nPetLevel / GameDefine.dic[3].defineNum[0]) + PetConfig.dic[nPetID].petQualityGrowNum[nPetRank - 1] * nPetLevel * PetConfig.dic[nPetID].petAttributeLevelNum[i]);
            }
        }
        return nAttack;
    }
    #endregion

    #region 获取装备状态
    /// <summary>
    /// 获取装备状态
    /// </summary>
    /// <param name="nPetId">宠物ID</param>
    /// <param name="nEquipId">装备ID</param>
    /// <returns></returns>
    public static SingleEquipItem.EquipItemState CheckEquipState(int nPetId,int nEquipId)
    {
        // The checks run in a fixed order. An unknown pet gives NoHave. An item in one of the
        // pet's slots gives Equiped even with no copies held. Zero copies held gives NoHave.
        // Finally, the pet's level against itemLimitLevel decides: a level-10 pet and limit 10
        // give CanEquip.
        if (!PetInfo.Instance().petInfoDic.ContainsKey(nPetId))
        {
            return SingleEquipItem.EquipItemState.NoHave;
        }
        SinglePetInfo petInfo = PetInfo.Instance().petInfoDic[nPetId];
        if (petInfo.IsEquiped(nEquipId))
        {
            return SingleEquipItem.EquipItemState.Equiped;
        }

        if (TreasureInfo.Instance().GetItemCount(nEquipId) <= 0)
        {
            return SingleEquipItem.EquipItemState.NoHave;
        }

        ItemConfig cfgItem = ItemConfig.dic[nEquipId];
        if (petInfo.petLevel >= cfgItem.itemLimitLevel)
        {
            return SingleEquipItem.EquipItemState.CanEquip;
        }

        return SingleEquipItem.EquipItemState.CanNotEquip;
    }
    #endregion

    #region 重置宠物攻击力
    /// <summary>
    /// 重置宠物攻击力
    /// </summary>
    public void ResetAttack()
    {
        // Adds the gear bonus for the same code 3 on top of the base value, truncating the summed
        // bonus once.
        attack = GenerateAttack(petID, petStar, petLevel,petRank);
		attack += (int)GetEquipAttrAddtion(3);	//加上装备所带来的属性加成
    }
    #endregion

    #region 生成指定宠物属性-暴击率
    /// <summary>
    /// 生成指定宠物属性-暴击率
    /// </summary>
    /// <param name="nPetID">宠物ID</param>
    /// <param name="nPetStar">宠物星级</param>
    /// <param name="nPetLevel">宠物等级</param>
    /// <param name="nPetRank">宠物品阶</param>
    /// <returns>宠物属性值</returns>
    public static int GenerateCrit(int nPetID, int nPetStar, int nPetLevel, int nPetRank)
    {
        int nCrit = 0;
        // Uses the same formula and last-match rule as GenerateAttack, keyed on code 5.
        for (int i = 0; i < PetConfig.dic[nPetID].petAttributeType.Length; ++i)
        {
            if (PetConfig.dic[nPetID].petAttributeType[i] == 5)
            {
                nCrit = (int)(PetConfig.dic[nPetID].petAttributeNum[i] * PetConfig.dic[nPetID].petStarGrowNum[nPetStar - 1] * (1 + nPetLevel / GameDefine.dic[3].defineNum[0]) + PetConfig.dic[nPetID].petQualityGrowNum[nPetRank - 1] * nPetLevel * PetConfig.dic[nPetID].petAttributeLevelNum[i]);
            }
        }
        return nCrit;
    }
    #endregion

    #region 重置宠物暴击率
    /// <summary>
    /// 重置宠物暴击率
    /// </summary>
    public void ResetCrit()
    {
        // Adds the gear bonus for code 5, truncated once after summing.
        crit = GenerateCrit(petID, petStar, petLevel, petRank);
		crit += (int)GetEquipAttrAddtion(5);	//加上装备所带来的属性加成
    }
    #endregion

    #region 重置宠物攻击速度
    /// <summary>
    /// Unlike attack and crit, speed takes the raw petAttributeNum with no star, level or rank
    /// scaling, and the break keeps the first code 7 entry. Gear values are truncated one at a
    /// time: two items of 2.6 add 4 here, where ResetAttack's single truncation of the sum would
    /// add 5.
    /// </summary>
    public void ResetAttackSpeed()
    {
        attackSpeed = 0;
        for (int i = 0; i < PetConfig.dic[petID].petAttributeType.Length; ++i)
        {
            if (PetConfig.dic[petID].petAttributeType[i] == 7)
            {
                attackSpeed = (int)(PetConfig.dic[petID].petAttributeNum[i]);
                break;
            }
        }
		for(int i = 0; i < equipItem.Length; ++i)	//加上装备所带来的属性加成
		{
			if(equipItem[i] > 0)
			{
				for(int j = 0; j < ItemConfig.dic[equipItem[i]].itemPropertyAddition.Length; ++j)
				{
					if(ItemConfig.dic[equipItem[i]].itemPropertyAddition[j] == 7)
					{
						attackSpeed += (int)ItemConfig.dic[equipItem[i]].itemPropertyValue[j];
					}
				}
			}
		}
    }
    #endregion

    #region 重置宠物暴击伤害
    /// <summary>
    /// 重置宠物暴击伤害
    /// </summary>
    public void ResetCritDam()
    {
        // Uses the scaled formula of GenerateAttack inline, keyed on code 6. Gear values are then
        // added one by one, each truncated to int.
        critDam = 0;
        for (int i = 0; i < PetConfig.dic[petID].petAttributeType.Length; ++i)
        {
            if (PetConfig.dic[petID].petAttributeType[i] == 6)
            {
                critDam = (int)(PetConfig.dic[petID].petAttributeNum[i] * PetConfig.dic[petID].petStarGrowNum[petStar - 1] * (1 + petLevel / GameDefine.dic[3].defineNum[0]) + PetConfig.dic[petID].petQualityGrowNum[petRank - 1] * petLevel * PetConfig.dic[petID].petAttributeLevelNum[i]);
            }
        }
        for (int i = 0; i < equipItem.Length; ++i)	//加上装备所带来的属性加成
        {
            if (equipItem[i] > 0)
            {
                for (int j = 0; j < ItemConfig.dic[equipItem[i]].itemPropertyAddition.Length; ++j)
                {
                    if (ItemConfig.dic[equipItem[i]].itemPropertyAddition[j] == 6)
                    {
                        critDam += (int)ItemConfig.dic[equipItem[i]].itemPropertyValue[j];
                    }
                }
            }
        }
    }
    #endregion

    #region 重置暴击率
    /// <summary>
    /// 重置暴击率
    /// </summary>
    public void ResetCriticalRate()
    {
        // Divides crit by a level-scaled divisor built from GameDefine entries and caps the result
        // at 1. There is no lower clamp.
        critRate = crit / (GameDefine.dic[8].defineNum[0] + petLevel * GameDefine.dic[3].defineNum[0]);
        if (critRate > 1)
        {
            critRate = 1;
        }
    }
    #endregion

    #region 重置子弹发射数量
    /// <summary>
    /// 重置子弹发射数量
    /// </summary>
    public void ResetBulletNumber()
    {
        // Bullet count mirrors the star level, so star 3 gives bulletNum 3.
        bulletNum = petStar;
    }
    #endregion

    #region 生成指定宠物成长值
    /// <summary>
    /// 生成指定宠物成长值
    /// </summary>
    /// <param name="nPetID">宠物ID</param>
    /// <param name="nPetRank">宠物品阶</param>
    /// <param name="nPetStar">宠物星级</param>
    /// <returns>宠物成长值</returns>
    public static float GenerateGrowNumber(int nPetID, int nPetRank, int nPetStar)
    {
        // Parameters come in rank-then-star order, unlike the other Generate methods. Rank 2 and
        // star 3 read petQualityGrowNum[1] + petStarGrowNum[2].
        return PetConfig.dic[nPetID].petQualityGrowNum[nPetRank - 1] + PetConfig.dic[nPetID].petStarGrowNum[nPetStar - 1];
    }
    #endregion

    #region 重置成长值
    /// <summary>
    /// 重置成长值
    /// </summary>
    public void ResetGrowNumber()
    {
        // Computes the same sum as GenerateGrowNumber from this pet's own rank and star.
        growNum = PetConfig.dic[petID].petQualityGrowNum[petRank - 1] + PetConfig.dic[petID].petStarGrowNum[petStar - 1];
    }
    #endregion

    #region 重置战力
    /// <summary>
    /// 重置战力
    /// </summary>
    public void ResetPower()
    {
        // Takes a weighted sum of five stats using weights from GameDefine entry 10, truncates it
        // to int, then adds a flat skill value from petSkillFightNum[rank-1]. critRate and growNum
        // do not contribute. Run it only after the five inputs are current.
        power = (int)(attack * GameDefine.dic[10].defineNum[3] + crit * GameDefine.dic[10].defineNum[5] + critDam * GameDefine.dic[10].defineNum[6] + attackSpeed * GameDefine.dic[10].defineNum[10] + bulletNum * GameDefine.dic[10].defineNum[9]) + PetConfig.dic[petID].petSkillFightNum[petRank - 1];
    }
    #endregion
    
    #region 获取指定宠物普通攻击技能
    /// <summary>
    /// 获取指定宠物普通攻击技能
    /// </summary>
    /// <returns>宠物普通攻击技能ID</returns>
    public int GetNormalSkillId()
    {
        // The normal skill follows star, so star 3 reads petNormalSkillId[2]. Missing config or an
        // out-of-range star gives 0 instead of throwing.
        if (!PetConfig.dic.ContainsKey(petID))
        {
            return 0;
        }
        PetConfig petCfg = PetConfig.dic[petID];
        int nIndex = petStar - 1;
        if (nIndex < 0 || nIndex >= petCfg.petNormalSkillId.Length)
        {
            return 0;
        }
        return petCfg.petNormalSkillId[nIndex];
    }
    #endregion

    #region 获取指定宠物特殊攻击技能
    /// <summary>
    /// 获取指定宠物特殊攻击技能
    /// </summary>
    /// <returns>宠物特殊攻击技能ID</returns>
    public int GetSpecialSkillId()
    {
        // The special skill follows rank rather than star, so rank 1 reads petSkillId[0]. Missing
        // config or an out-of-range rank gives 0.
        if (!PetConfig.dic.ContainsKey(petID))
        {
            return 0;
        }
        PetConfig petCfg = PetConfig.dic[petID];
        int nIndex = petRank - 1;
        if (nIndex < 0 || nIndex >= petCfg.petSkillId.Length)
        {
            return 0;
        }
        return petCfg.petSkillId[nIndex];
    }
    #endregion

    #region 装备道具
    /// <summary>
    /// 装备道具
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="nId"></param>
    public void ReSuilt(int nIndex, int nId)
    {
        // nIndex must be 0 to 3, and writing 0 empties the slot. Every stat is recomputed at once,
        // so critRate and power reflect the new gear immediately.
        equipItem[nIndex] = nId;
        ResetAllAttribute();
    }
    #endregion

    #region 获取指定宠物技能对指定属性影响
    public float GetSpecialSkillAddAttr(BuffLogic_AttrChangeType eChangeType, float fSrcValue)
    {
        // Returns fSrcValue unchanged unless all of these hold: the special skill exists with
        // skillType 1, its skillFBuff1 buff exists with AttrChange logic, and buffParam1 equals
        // eChangeType. The buff level is fixed at 1. For Attack, the scaled part and the flat part
        // are each truncated to int. AttackSpeed is built only from the buff's values and ignores
        // fSrcValue. Life, Energy, SkillCost and SkillCD pass fSrcValue through.
        int nSkillID = GetSpecialSkillId();
        if (!SkillsConfig.dic.ContainsKey(nSkillID))
        {
            return fSrcValue;
        }
        if (SkillsConfig.dic[nSkillID].skillType != 1) //强化技能
        {
            return fSrcValue;
        }
        int buffID = SkillsConfig.dic[nSkillID].skillFBuff1;
        if (!BuffConfig.dic.ContainsKey(buffID))
        {
            return fSrcValue;
        }
        if (BuffConfig.dic[buffID].buffLogicId != (int)BuffLogicId.AttrChange)
        {
            return fSrcValue;
        }

        if (BuffConfig.dic[buffID].buffParam1 != ((int)eChangeType))
        {
            return fSrcValue;
        }

        int nFBuff1LV = 1;
        switch (eChangeType)
        {
            case BuffLogic_AttrChangeType.LifeMax:
                return fSrcValue * (1 + BuffChangeAttr.GetPermillageValue(buffID, nFBuff1LV)) + BuffChangeAttr.GetValueValue(buffID, nFBuff1LV);
            case BuffLogic_AttrChangeType.Life:
                return fSrcValue;
            case BuffLogic_AttrChangeType.Energy:
                return fSrcValue;
            case BuffLogic_AttrChangeType.Attack:
                return (int)(fSrcValue * (1 + BuffChangeAttr.GetPermillageValue(buffID, nFBuff1LV))) + (int)BuffChangeAttr.GetValueValue(buffID, nFBuff1LV);
            case BuffLogic_AttrChangeType.Defender:
                return fSrcValue * (1 + BuffChangeAttr.GetPermillageValue(buffID, nFBuff1LV)) + (int)BuffChangeAttr.GetValueValue(buffID, nFBuff1LV);
            case BuffLogic_AttrChangeType.SkillCost:
                return fSrcValue;
            case BuffLogic_AttrChangeType.EnergyRecover:
                return fSrcValue * (1 + BuffChangeAttr.GetPermillageValue(buffID, nFBuff1LV)) + (int)BuffChangeAttr.GetValueValue(buffID, nFBuff1LV);
            case BuffLogic_AttrChangeType.SkillCD:
                return fSrcValue;
            case BuffLogic_AttrChangeType.AttackSpeed:
                return 1 * BuffChangeAttr.GetPermillageValue(buffID, nFBuff1LV) + BuffChangeAttr.GetValueValue(buffID, nFBuff1LV);
        }

        return fSrcValue;
    }
    #endregion

    #region 宠物攻击间隔
    /// <summary>
    /// 宠物攻击间隔
    /// </summary>
    /// <returns></returns>
    public float GetAttackInternal()
    {
        // Divides the GameDefine entry 20 base by attackSpeed, so a higher speed gives a shorter
        // interval.
        return GameDefine.dic[20].defineNum[0] / attackSpeed;
    }
    #endregion

    #region 获取升级所需要的金币
    /// <summary>
    /// 获取升级所需要的金币
    /// </summary>
    /// <returns></returns>
    public int GetLevelUpNeedGold()
    {
        if (!PetConfig.dic.ContainsKey(petID))
        {
            return 0;
        }
        PetConfig petCfg = PetConfig.dic[petID];
        // Cost grows linearly with level: base 100, parameter 20 and level 5 give 200. A pet with
        // no config gives 0.
        return petCfg.petConsumptionBase + petCfg.petConsumptionPram * petLevel;
    }
    #endregion
    
    #region 通过特殊技能获取指定属性影响
    /// <summary>
    /// 通过特殊技能获取指定属性影响
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="fEnhanceValue"></param>
    /// <param name="fEnhancePer"></param>
    /// <returns></returns>
    public bool GetEnhanceHeroAttrValueBySpecialSkill(BuffLogic_AttrChangeType eType, ref float fEnhanceValue, ref float fEnhancePer)
    {
        // Follows the same lookup chain as GetSpecialSkillAddAttr, but without the skillType
        // check. On success it writes buffParam2 as the flat value and buffParam3 / 1000 as a
        // fraction, so 250 becomes 0.25. On any failed check it returns false and leaves both ref
        // arguments as passed.
        int nSkillID = GetSpecialSkillId();
        if (!SkillsConfig.dic.ContainsKey(nSkillID))
        {
            return false;
        }
        int nBuffID = SkillsConfig.dic[nSkillID].skillFBuff1;
        if (!BuffConfig.dic.ContainsKey(nBuffID))
        {
            return false;
        }
        BuffConfig buffCfg = BuffConfig.dic[nBuffID];
        if (buffCfg.buffLogicId != (int)BuffLogicId.AttrChange)
        {
            return false;
        }
        BuffLogic_AttrChangeType eChangeType = (BuffLogic_AttrChangeType)buffCfg.buffParam1;
        if (eType != eChangeType)
        {
            return false;
        }
        fEnhanceValue = buffCfg.buffParam2;
        fEnhancePer = buffCfg.buffParam3 / 1000.0f;
        return true;
    }
    #endregion
}
