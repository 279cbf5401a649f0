/*
 * Supplies overridable defaults for a skill caster: no equipped weapon config, the shared
 * ActionManager instance, not a PVP role, and skill level 1 for any skill.
 */
using UnityEngine;

/// <summary>
/// 技能释放者
/// </summary>
public partial class SkillCasterMono : MonoBehaviour, IAttacker, ISkillCaster
{

    // 获得当前装备的武器的技能配置
    public virtual WeaponConfig GetEquipedWeaponConfig()
    {
        return null;
    }

    public virtual ActionManagerBase GetActionManager()
    {
        return ActionManager.Instance;
    }

    public virtual bool IsPVPRole()
    {
        return false;
    }

    public virtual int GetCurSkillLev(int nSkillId) 
    {
        return 1;
    }
}//end of class SkillCasterMono
