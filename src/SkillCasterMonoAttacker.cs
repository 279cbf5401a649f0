/*
 * Gives a caster the attacker stats and skill hooks with neutral values, so a subclass overrides
 * only what it uses.
 */
using UnityEngine;

/// <summary>
/// The caster's defaults for IAttacker and ISkillCaster; heroes (ShotController) and pets override them.
/// </summary>
public partial class SkillCasterMono
{
    /// <summary>
    /// Stats start at 0; with _attackPower 0, a plain hit in RunHealth.CalcDamage deals nothing,
    /// and a skill hit starts from its skillDamageNum alone.
    /// </summary>
    public virtual float _attackPower { get; set; }
    public virtual int _myType { get; set; }
    public virtual int _myLevel { get; set; }
    public virtual int _myHitRate { get; set; }
    public virtual int _myRestrainAdd { get; set; }
    public virtual int _myRestrainReduce { get; set; }
    public virtual int _myHitRateHurt { get; set; }
    public virtual int _fireId { get; set; }
    public virtual int _CasterId { get; set; }

    public virtual void PlayAnim(int nAnimID) { }

    public virtual void ResetAnim() { }

    /// <summary>
    /// With this and the empty CostEnergy, the base caster runs any skill without limit.
    /// </summary>
    public virtual bool CheckCanRunSkill(int nSkillId)
    {
        return true;
    }

    public virtual void CostEnergy(int nSkillId) { }

    /// <summary>
    /// 0 is the id that RunHealth.CalcDamage treats as no skill.
    /// </summary>
    public virtual int GetSkillId(int nIndex = 0)
    {
        return 0;
    }

    public virtual Transform GetBindPoint(string strPointName, int nIndex = 0)
    {
        return transform;
    }

    public virtual Transform GetTransform()
    {
        return transform;
    }

    public virtual MonoBehaviour GetMono()
    {
        return this;
    }

    public virtual GameObject GetGameObject()
    {
        return gameObject;
    }

    public virtual HeroTeamMgrBase GetTeamMgr()
    {
        return null;
    }

    /// <summary>
    /// Looked up on each call; null when the object has no RunBuffManager.
    /// </summary>
    public virtual RunBuffManager GetBuffMgr()
    {
        return GetComponent<RunBuffManager>();
    }
}
