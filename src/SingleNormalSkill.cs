/*
 * Shows one of a hero's normal skills. Init resolves the skill id from the hero's skillIDs at the
 * given index, then SetDetail picks either a locked view showing the required hero level or an
 * unlocked view showing the skill level and upgrade cost. While enabled, the entry listens for
 * Hero_Skill_Upgrade_Event and re-runs Init for its own hero and skill, so it refreshes after an
 * upgrade. OnClickLevelup checks the resource and level limits before sending the request. The
 * static GenerateSkillDesc builds tooltip text from a localized template, replacing its bracketed
 * numbers with values from SkillDescConfig.
 */
using UnityEngine;

public class SingleNormalSkill : MonoBehaviour
{
    public UISprite skillIcon_UIsprite;
    public UILabel skillName_UIlabel;

    public Transform trLocked;
    public Transform trUnLocked;

    public UILabel skillUnLockMessage_UIlabel;

    public UILabel skillLevel;
    public UILabel skillLevelupCost_UIlabel;
    public UISprite skillLevelupResource_UIsprite;

    int heroID;
    int skillIndex;
    int skillID;


    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable keeps inactive entries from reacting
    /// and avoids piling up handlers when the object is toggled.
    /// </summary>
    void OnEnable()
    {
        HeroInfo.Instance()._event.Hero_Skill_Upgrade_Event += OnHeroSkillUpgrade;
    }

    void OnDisable()
    {
        HeroInfo.Instance()._event.Hero_Skill_Upgrade_Event -= OnHeroSkillUpgrade;
    }


    public void Init(int _heroID, int _skillIndex)
    {
        heroID = _heroID;
        skillIndex = _skillIndex;
        // skillIndex also indexes Hero.dic skillActivated in SetDetail, so the two arrays must
        // line up per skill.
        skillID = HeroInfo.Instance().heroProperDic[heroID].skillIDs[_skillIndex];
        skillLevelupResource_UIsprite.spriteName = BankInfo.GetResIconName((BankItemID)SkillsConfig.dic[skillID].upgradeExpendItemId1);
        IconSet.Instance().FindAtlasBySpriteName(SkillsConfig.dic[skillID].skillIcon, skillIcon_UIsprite, OnLoadItemAtlas);
        skillName_UIlabel.text = Localization.Get(SkillsConfig.dic[skillID].skillName);

        SetDetail();
    }

    public void SetDetail()
    {
        int curHeroLevel = HeroInfo.Instance().heroProperDic[heroID].level;
        int needLevel = Hero.dic[heroID].skillActivated[skillIndex];
        // The skill unlocks once the hero reaches the level in skillActivated; for example, a hero
        // at level 9 against a requirement of 10 gets the locked view showing 10.
        if (curHeroLevel < needLevel)
        {
            Update_Locked(needLevel);
        }
        else
        {
            Update_Unlocked();
        }
    }


    void Update_Locked(int nNeedLv)
    {
        trLocked.gameObject.SetActive(true);
        trUnLocked.gameObject.SetActive(false);

        skillUnLockMessage_UIlabel.text = string.Empty + nNeedLv;
    }

    void Update_Unlocked()
    {
        trLocked.gameObject.SetActive(false);
        trUnLocked.gameObject.SetActive(true);
        skillLevel.text = "Lv. " + HeroInfo.Instance().heroProperDic[heroID].skillsInfo[skillID]._nSkillLv;
        skillLevelupCost_UIlabel.text = string.Empty + GetUpgradeCostCount();
    }


    /// <summary>
    /// Cost grows linearly with skill level. With a base of 100 and a step of 20, level 1 costs 100
    /// and level 4 costs 100 + 20 * 3 = 160. The whole sum is converted to int at the end.
    /// </summary>
    int GetUpgradeCostCount()
    {
        return (int)(SkillsConfig.dic[skillID].upgradeExpendItemNum
            + SkillsConfig.dic[skillID].upgradeExpendItemParam
            * (HeroInfo.Instance().heroProperDic[heroID].skillsInfo[skillID]._nSkillLv - 1));
    }

    public void OnClickLevelup()
    {
        Debug.Log("<color=yellow>[ToDo]</color>---点击升级", this);

        //检查金币是否足够
        int needCount = GetUpgradeCostCount();
        // Compares against the player's stock of the skill's upgrade item, the same item whose
        // icon Init shows.
        int bankCount = BankInfo.Instance().GetReourceValueByID(SkillsConfig.dic[skillID].upgradeExpendItemId1);
        if (bankCount < needCount)
        {
            ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
            return;
        }

        //检查英雄等级
        int curSkillLv = HeroInfo.Instance().heroProperDic[heroID].GetSkillLv(skillID);
        int curHeroLv = HeroInfo.Instance().heroProperDic[heroID].level;
        // A skill may not pass the hero's level; for example, skill level 20 on a level 20 hero is
        // refused.
        if (curSkillLv >= curHeroLv)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_jinengdengjigaoyuyingxiongdengji"), 2f);
            return;
        }

        // The view does not change here. It refreshes through OnHeroSkillUpgrade when HeroInfo
        // raises the upgrade event for this hero and skill.
        HeroInfo.Instance().Req_SkillUpgrade(heroID, skillID);
    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }


    public void OnClickShowTips()
    {
        Vector3 cursorPos = Input.mousePosition;

        int nCoolDown = 0;
        int nCost = 0;
        string strDesc = string.Empty;
        string strDesc2 = string.Empty;
        GenerateSkillDesc(skillID, HeroInfo.Instance().heroProperDic[heroID].skillsInfo[skillID]._nSkillLv, ref nCoolDown, ref nCost, ref strDesc, ref strDesc2);

        ToolTipManager.instance.ShowToolTips_Skill(nCoolDown, nCost, strDesc, strDesc2, cursorPos);
    }

    void OnHeroSkillUpgrade(int nHeroId, int nSkillId)
    {
        if (heroID == nHeroId && skillID == nSkillId)
        {
            Init(heroID, skillIndex);
        }
    }

    public static string GenerateSkillDesc(int nSkillId, int nSkillLev, ref int nCoolDown, ref int nCost, ref string strDesc, ref string strDesc2)
    {
        // An unknown skill id returns an empty string and leaves every ref argument as the caller
        // passed it.
        if (!SkillsConfig.dic.ContainsKey(nSkillId)) return string.Empty;
        SkillsConfig skill = SkillsConfig.dic[nSkillId];

        //技能标题行, 用于拼接
        string strTitle = string.Empty;

        //技能CD行，用于拼接
        int nActionID = skill.skillActionId;
        // nCoolDown keeps the caller's value unless the skill's action has a config entry. A
        // fractional cooldown is truncated to whole units.
        if (ActionConfig.dic.ContainsKey(nActionID))
        {
            nCoolDown = (int)ActionConfig.dic[nActionID].actionCDTime;
        }
        string strCD = string.Empty;

        //消耗类型为技能点时，记录消耗点数
        if (skill.skillConsumeType == 1)
        {
            nCost = skill.skillConsume;
        }

        //技能描述文本, 用于拼接，包括[(类型+参数)]
        string skillOriDesc = Localization.Get("skillDesc_" + nSkillId);
        if (skillOriDesc.Length == 0)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---木有找到" + nSkillId + "的描述文本");
        }

        // Splitting on both brackets puts template text at even indices and bracket contents at
        // odd ones. For example, "Deal [2] damage" splits into "Deal ", "2" and " damage", and the
        // 2 is replaced by value type 2 at this skill level.
        string[] sTempArray = skillOriDesc.Split(new char[] { '[', ']' });
        string sResult = string.Empty;
        int nValueType = -1;
        for (int i = 0; i < sTempArray.Length; i++)
        {
            nValueType = -1;
            if (i % 2 != 0)
            {
                try
                {
                    // Odd pieces that are not integers stay as written. Integers with no matching
                    // value type become empty.
                    if (int.TryParse(sTempArray[i], out nValueType))
                    {
                        sTempArray[i] = GetValueDesc(nSkillId, nValueType, nSkillLev);
                    }
                }
                catch (System.Exception)
                {
                    continue;
                }
            }
            sResult += sTempArray[i];
        }

        // When the result has several lines, the last line becomes strDesc2 and the earlier lines
        // are joined back together with no separator into strDesc. A single line goes entirely
        // into strDesc.
        string[] sResult2Array = sResult.Split(new char[] { '\n' });
        if (sResult2Array.Length > 1)
        {
            strDesc2 = sResult2Array[sResult2Array.Length - 1];
            sResult = string.Empty;
            for (int i = 0; i < sResult2Array.Length - 1; i++)
            {
                sResult += sResult2Array[i];
            }
        }

        strDesc = sResult;

        // The returned string starts with a title line and a CD line, both empty here, so it
        // begins with two line breaks. The tooltip callers shown use only the ref outputs.
        string strCombine = string.Empty;
        strCombine += strTitle + "\n";
        strCombine += strCD + "\n";
        strCombine += sResult;
        return strCombine;
    }



    //int nValueType,
    //0: AttackNum（巡打次数）
    //1: SkillDamagePer（技能攻击力加成系数）
    //2: SkillDamageNum（技能固定伤害+技能固定伤害点（secondary）* (skillLv-1))
    //3: AttackNum * SkillDamagePer
    //4: AttackNum * (技能固定伤害+技能固定伤害点（secondary）* (skillLv-1))
    //5: BuffInitialValue（buff初始值）+BuffAddValue（buff成长值）* (skillLv-1)
    static string GetValueDesc(int nSkillId, int nValueType, int nSkillLev)
    {
        // Returns empty when the skill has no SkillDescConfig entry or nValueType is outside 0 to
        // 5. Level-scaled types add one growth step per level above 1; for example, a base of 50
        // with growth 5 at level 3 gives 60.
        if (!SkillDescConfig.dic.ContainsKey(nSkillId)) return string.Empty;
        SkillDescConfig skillDesc = SkillDescConfig.dic[nSkillId];

        switch (nValueType)
        {
            case 0:
                return "" + skillDesc.attackNum;
            case 1:
                return "" + skillDesc.skillDamagePer;
            case 2:
                return "" + (skillDesc.skillDamageNum + skillDesc.skillAddDamage * (nSkillLev - 1));
            case 3:
                return "" + skillDesc.skillDamagePer * skillDesc.attackNum;
            case 4:
                return "" + (skillDesc.skillDamageNum + skillDesc.skillAddDamage * (nSkillLev - 1)) * skillDesc.attackNum;
            case 5:
                return "" + (skillDesc.buffInitialNum + skillDesc.buffAddNum * (nSkillLev - 1));
        }

        return string.Empty;
    }
}
