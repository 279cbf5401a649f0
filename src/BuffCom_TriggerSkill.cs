/*
 * Runs a buff that casts up to three configured skills when a condition fires. Equip stores the
 * caster and six parameters, builds a condition from the factory and gives it TriggerAction as its
 * callback; UnEquip detaches that condition. Each callback must pass a pause check, a minimum
 * interval and a roll out of 1000 before any skill is cast.
 */
using UnityEngine;
public class BuffCom_TriggerSkill : MonoBehaviour
{
    BuffTriggerSkillBaseCondition _condition;
    ISkillCaster _caster;

    int[] _paramValues;
    float _fTriggerInternal;
    float _fTriggerPer;
    private float _fLastTriggerTime = 0;
    public void Equip(ISkillCaster caster, BuffTriggerSkilCondition condition, params int[] paramValus)
    {
        // Layout: index 0 is the condition's own value, 1 is the interval in seconds, 2 is the
        // chance out of 1000, and 3 to 5 are skill IDs. A shorter array leaves the component
        // unequipped.
        if (paramValus.Length < 6)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---需要6个参数, 前三个为参数，后三个为技能ID");
            return;
        }
        _caster = caster;
        _paramValues = paramValus;
        _fTriggerInternal = paramValus[1];
        _fTriggerPer = paramValus[2];
        _fLastTriggerTime = 0;
        _condition = BuffTriggerSkillConditionFactory.CreateCondition(condition);
        if (_condition == null)
        {
            Debug.LogWarning("<color=red>[Warning]</color>---BuffTriggerSkillCondition 为 null！立即触发buff技能");
            TriggerAction();
           
        }
        else
        {
            _condition.Equip(_caster, TriggerAction, _paramValues);
        }
    }
    void TriggerAction()
    {
        if (_caster.GetBuffMgr().PausedUpdate)
        {
            return;
        }
        // A zero last time means nothing has fired yet, so the first trigger ignores the interval.
        if (_fLastTriggerTime > 0 && (Time.time - _fLastTriggerTime) < _fTriggerInternal)
        {
            Debug.LogWarning("<color=red>[Warning]</color>---不能再触发");
            return;
        }
        // The integer overload returns 0 to 1000 inclusive. With _fTriggerPer 300, the rolls 0 to
        // 300 pass, which is a chance of 301 in 1001.
        int Exinteger = Random.Range(0, 1001);
        if (Exinteger > _fTriggerPer)
        {
            return;
        }
        // The interval starts on a passed roll even if no skill is then cast.
        _fLastTriggerTime = Time.time;
        // Each of the three IDs is tried on its own; one missing from config, still cooling down
        // or without logic is skipped.
        for (int i = 0; i < 3; i++)
        {
            int skillId = _paramValues[3 + i];
            if (SkillsConfig.dic.ContainsKey(skillId))
            {
                if (ActionManager.Instance.IsCooldownFinished(SkillsConfig.dic[skillId].skillActionId))
                {
                    SkillLogicBase logic = SkillLogicManager.Instance().GetLogicBySkillID(skillId);
                    if (logic != null)
                    {
                        logic.Init(_caster.GetGameObject(), skillId, _caster);
                        // A false result is followed by EndSkill so the logic is closed at once.
                        if (!logic.CastSkill())
                        {
                            Debug.LogWarning("<color=orange>[Warning]</color>---Buff触发的技能不应该有动作？？？");
                            logic.EndSkill();
                        }
                    }
                }
            }
        }
    }
    public void UnEquip()
    {
        if (_condition != null)
        {
            _condition.UnEquip();
        }

    }
    

}
