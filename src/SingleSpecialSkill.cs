/*
 * Shows a hero's combined skill, the heroFitSkillId from Hero.dic, with its icon, name and a
 * description. The description is built from the hero's name, the partner hero's name
 * (heroFitHeroId) and the skill name. Its tooltip reuses SingleNormalSkill.GenerateSkillDesc at a
 * fixed skill level of 1.
 */
using UnityEngine;

public class SingleSpecialSkill : MonoBehaviour
{
    public UISprite skillIcon_UIsprite;
    public UILabel skillName_UIlabel;
    public UILabel skillInfo_UILabel;

    int heroID;
    int skillID;
    public void Init(int _heroID)
    {
        heroID = _heroID;
        skillID = Hero.dic[heroID].heroFitSkillId;

        IconSet.Instance().FindAtlasBySpriteName(SkillsConfig.dic[skillID].skillIcon, skillIcon_UIsprite, OnLoadItemAtlas);

        skillName_UIlabel.text = Localization.Get(SkillsConfig.dic[skillID].skillName);

        string str1 = Localization.Get(Hero.dic[heroID].heroName);
        string str2 = Localization.Get(Hero.dic[Hero.dic[heroID].heroFitHeroId].heroName);
        string str3 = Localization.Get(SkillsConfig.dic[skillID].skillName);
        // The three names fill placeholders 0, 1 and 2 of the localized hetijimiaoshu template, in
        // that order.
        skillInfo_UILabel.text = string.Format(Localization.Get("hetijimiaoshu"), str1, str2, str3);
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
        // Level 1 makes every level-scaled value show its base amount, because this view tracks no
        // level for the combined skill.
        SingleNormalSkill.GenerateSkillDesc(skillID, 1, ref nCoolDown, ref nCost, ref strDesc, ref strDesc2);

        ToolTipManager.instance.ShowToolTips_Skill(nCoolDown, nCost, strDesc, strDesc2, cursorPos);
    }
}
