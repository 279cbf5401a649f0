/*
 * Starts and queries cooldowns through ActionManager for skills and for switching heroes. Skill
 * action ids come from SkillsConfig.dic, and the hero-switch id comes from Hero.dic for the stored
 * heroID, which SetHeroInfo sets.
 */
using UnityEngine;

public class PlayerSkillController : SkillLogic
{
    // 英雄id
    public int heroID;

    // 是否出场
    public bool isOnStage;

    // 技能3冷却时间
    float CDtime_Skill3, realCDTime_Skill3;

    // 技能4冷却时间
    float CDtime_Skill4, realCDTime_Skill4;

    // 在cd中
    public bool isInCDtime_Skill3, isInCdtime_Skill4;

    // 玩家释放技能事件
    public PlayerSkillEvent _event = new PlayerSkillEvent();

	void Start()
    {
		
    }

	private void Update()
    {

        if (isInCDtime_Skill3)
        {

        }
        if (isInCdtime_Skill4)
        {

        }
    }

    public bool isInCdtime_ChangePlayer
    {
        get
        {
            // Returns true once the hero's cooldown has finished, which is the reverse of what
            // IsSkillInCD reports for skills.
            return ActionManager.Instance.IsCooldownFinished(Hero.dic[heroID].CDTimeId);
        }
    }
    // 设置英雄信息
    public void SetHeroInfo(int _heroID)
    {
        // 设置英雄id
        this.heroID = _heroID;

    }

    // 开始cd
    public void StartSkillCD(int nSkillID)
    {
        int actionId = SkillsConfig.dic[nSkillID].skillActionId;

        // 如果处于cd中
        if (!ActionManager.Instance.IsCooldownFinished(actionId))
        {
            // Reached while the cooldown is still running, so a call made during the cooldown does
            // nothing.
            return;
        }

        ActionManager.Instance.PlayAction(SkillsConfig.dic[nSkillID].skillActionId);
    }

    // 2技能
    void ClickSkill2(int _skillId)
    {

    }

    // 3技能
    public void ClickSkill3()
    {
        if (null != gameObject)
        {
        }
    }

    // 4技能 
    public void ClickSkill4()
    {
        if (null != gameObject)
        {
        }
    }

    // 5 切换英雄
		public void ClickChangePlayer()
    {
        // The action is keyed by the hero's CDTimeId, which isInCdtime_ChangePlayer also queries.
        ActionManager.Instance.PlayAction(Hero.dic[heroID].CDTimeId);
    }

    public class PlayerSkillEvent
    {

    }

    public bool IsSkillInCD(int nSkillID)
    {
        // True while the skill's action cooldown is still running.
        return !ActionManager.Instance.IsCooldownFinished(SkillsConfig.dic[nSkillID].skillActionId);
    }
}
