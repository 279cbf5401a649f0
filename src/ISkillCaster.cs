/*
 * Extends IAttacker with what a skill needs from its caster: animation control, skill checks and
 * energy cost, caster ids, bind-point and transform lookup, and its action, team and buff
 * managers.
 */
using UnityEngine;
/// <summary>
/// 技能等的释放者
/// </summary>
public interface ISkillCaster : IAttacker
{
    /// <summary>
    /// 播放动画
    /// </summary>
    void PlayAnim(int nAnimID);
    /// <summary>
    /// 重置动画播放
    /// </summary>
    void ResetAnim();
    /// <summary>
    /// 检测技能是否能释放
    /// </summary>
    /// <param name="nSkillId"></param>
    /// <returns></returns>
    bool CheckCanRunSkill(int nSkillId);
    void CostEnergy(int nSkillId);
    int GetCurSkillLev(int nSkillId);
    int _fireId { get; set; }
    int _CasterId { get; set; }
    int GetSkillId(int nIndex = 0);
    /// <summary>
    /// nIndex defaults to 0, so callers may pass only the point name.
    /// </summary>
    Transform GetBindPoint(string strPointName, int nIndex = 0);
    Transform GetTransform();
    MonoBehaviour GetMono();
    GameObject GetGameObject();
    ActionManagerBase GetActionManager();
    HeroTeamMgrBase GetTeamMgr();
    WeaponConfig GetEquipedWeaponConfig();
    RunBuffManager GetBuffMgr();
    bool IsPVPRole();
}
