/*
 * Builds and runs the conditions that decide when a skill-triggering buff fires. The factory maps
 * each known enum value to a condition and returns null for any other value. Every condition
 * stores the callback through the base Equip, then hooks a timer coroutine, the owner's RunHealth
 * events or global GlobalDelegate events, and invokes the callback when its test passes; UnEquip
 * unhooks the same source. They share the owner's parameter array, reading index 0 as a threshold
 * or mask and index 1 as a time in seconds.
 */
using UnityEngine;
using System.Collections;
public class BuffTriggerSkillConditionFactory
{
    public static BuffTriggerSkillBaseCondition CreateCondition(BuffTriggerSkilCondition condition)
    {
        switch (condition)
        {
            case BuffTriggerSkilCondition.None:
                return new BuffTriggerSkill_None();
           
            case BuffTriggerSkilCondition.LifeUnderPer:
                return new BuffTriggerSkill_LifeUnderPer();

            case BuffTriggerSkilCondition.Prob:
                return new BuffTriggerSkill_Prob();

            case BuffTriggerSkilCondition.WillDie:
                return new BuffTriggerSkill_WillDie();
            case BuffTriggerSkilCondition.LifePerUnderPer:
                return new BuffTriggerSkill_LifePerUnderPer();

            case BuffTriggerSkilCondition.KillMonster:
                return new BuffTriggerSkill_KillMonster();
           
               
            default:
                return null;
        }
      
    }
}

public class BuffTriggerSkillBaseCondition
{
    /// <summary>
    /// Callback supplied by the owning buff; each subclass invokes it when its own test passes.
    /// </summary>
    protected System.Action _triggerAction;
    public virtual void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        _triggerAction = triggerAction;
    }
    public virtual void UnEquip()
    {
    }
}
/// <summary>
/// Fires on a fixed timer of paramValues[1] seconds, so 5 fires about every 5 seconds until
/// UnEquip.
/// </summary>
public class BuffTriggerSkill_None : BuffTriggerSkillBaseCondition
{
    float _fInternal;
    float _fCurLeftTime;
    bool _bBreak;
    public override void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        base.Equip(caster,triggerAction,paramValues);
        _fInternal = paramValues[1];
        _fCurLeftTime = _fInternal;
        // The coroutine runs on the caster's MonoBehaviour, so it also stops if that object is
        // deactivated or destroyed.
        caster.GetMono().StartCoroutine(OnUpdateTime());
    }
    IEnumerator OnUpdateTime()
    {
        while (true)
        {
            if (_bBreak)
            {
                break;
            }
            // Time is subtracted before the yield and checked after it, so the callback fires on
            // the frame after the countdown reaches zero. The countdown then restarts from the
            // full interval and drops any overshoot.
            _fCurLeftTime -= Time.deltaTime;
            yield return null;
            if (_fCurLeftTime <= 0)
            {
                _triggerAction.Invoke();
                _fCurLeftTime = _fInternal;
            }
        }
    }
    public override void UnEquip()
    {
        base.UnEquip();
        // The loop sees the flag on its next pass and exits.
        _bBreak = true;
    }


  

}
/// <summary>
/// Fires on every hurt event while the remaining health ratio is at or below paramValues[0]/1000,
/// so 300 means 30% or less. It keeps firing on later hits while health stays low.
/// </summary>
public class BuffTriggerSkill_LifeUnderPer : BuffTriggerSkillBaseCondition
{
    RunHealth _comHealth;
    float _fUnderPer;

    public override void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        base.Equip(caster, triggerAction, paramValues);
        // Removes the handler from a previously bound health component, so a repeated Equip does
        // not subscribe twice.
        if (_comHealth != null)
        {
            _comHealth._event._eventOnHurt -= OnHurt;
        }
        RunHealth healthCom = caster.GetGameObject().GetComponentInChildren<RunHealth>();
        // Without a RunHealth child nothing is subscribed, and the condition never fires.
        if (healthCom == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + caster.GetGameObject().name + " need a RunHealth Com!!!");
            return;
        }
        _comHealth = healthCom;
        _fUnderPer = paramValues[0] / 1000f;
        _comHealth._event._eventOnHurt += OnHurt;
        
        



    }
    public override void UnEquip()
    {
        base.UnEquip();
        if (_comHealth != null)
        {
            _comHealth._event._eventOnHurt -= OnHurt;
        }
    }
    void OnHurt(float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        if (_triggerAction == null)
        {
            return;
        }
        // Example: 250 left of 1000 gives 0.25, which passes a 0.3 threshold.
        float per = fLeft / fTotal;
        if (per <= _fUnderPer)
        {
            _triggerAction.Invoke();
        }
    }
}


/// <summary>
/// Fires whenever any RunHealth anywhere is hurt by the caster's slot-0 skill, whose ID is read
/// once at Equip.
/// </summary>
public class BuffTriggerSkill_Prob : BuffTriggerSkillBaseCondition
{

    int _nNormalSkillId;
    public override void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        base.Equip(caster, triggerAction, paramValues);
        _nNormalSkillId = caster.GetSkillId(0);
        GlobalDelegate.Instacne().AnythingOnHurtEvent += OnAnythingOnHurtEvent;
      
        
    }

    void OnAnythingOnHurtEvent(RunHealth comHealth,float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        if (_triggerAction == null)
        {
            return;
        }
        // A zero skill ID never matches, even if slot 0 holds zero.
        if (nSkillID != 0)
        {
            if (nSkillID == _nNormalSkillId)
            {
                _triggerAction.Invoke();
            }
        }
    }
    public override void UnEquip()
    {
        base.UnEquip();
        GlobalDelegate.Instacne().AnythingOnHurtEvent -= OnAnythingOnHurtEvent;
    }
}
/// <summary>
/// Saves the owner from a lethal hit. Before damage is applied, if it would take health to zero or
/// below, the damage is set to zero and the callback fires, at most once per paramValues[1]
/// seconds.
/// </summary>
public class BuffTriggerSkill_WillDie : BuffTriggerSkillBaseCondition
{
    RunHealth _comHealth;
    int _nInternalTime;
    float _lastTriggerTime;
    public override void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        if (_comHealth != null)
        {
            _comHealth._event._eventOnWillHurt -= OnWillHurt;
        }
        base.Equip(caster, triggerAction, paramValues);
        RunHealth healthCom = caster.GetGameObject().GetComponentInChildren<RunHealth>();
        if (healthCom == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + caster.GetGameObject().name + " need RunHealth !!!!");
            return;
        }
        _comHealth = healthCom;
        _nInternalTime = paramValues[1];
        // A negative start lets the first lethal hit pass the interval check.
        _lastTriggerTime = -1;
        _comHealth._event._eventOnWillHurt += OnWillHurt;
       
    }
    public override void UnEquip()
    {
        base.UnEquip();
        if (_comHealth != null)
        {
            _comHealth._event._eventOnWillHurt -= OnWillHurt;
        }
    }
    void OnWillHurt(ref float fWillHurt, int nSkillID)
    {
        if (_comHealth == null || _triggerAction == null)
        {
            return;
        }
        // Example: 50 health and 80 incoming gives -30, so the hit is cancelled. Within the
        // interval after an earlier save, lethal damage goes through unchanged.
        if (_comHealth.curHealth - fWillHurt <= 0)
        {
            if (_lastTriggerTime > 0 && (Time.time - _lastTriggerTime) < _nInternalTime)
            {
                return;
            }
            // Zeroing the ref argument changes the damage value seen by the code that raised the
            // event.
            fWillHurt = 0;
            _lastTriggerTime = Time.time;
            _triggerAction.Invoke();
        }
    }

}
/// <summary>
/// Fires each time accumulated damage reaches a share of total health fixed at Equip. With
/// totalHealth 1000 and paramValues[0] 200, that budget is 200.
/// </summary>
public class BuffTriggerSkill_LifePerUnderPer : BuffTriggerSkillBaseCondition
{
    RunHealth _comHealth;
    float _fCheckLifeLeft;
    float _fCurCheckLifeLeft;

    public override void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        base.Equip(caster, triggerAction, paramValues);
        if (_comHealth != null)
        {
            _comHealth._event._eventOnHurt -= OnHurt;
        }
        RunHealth healthCom = caster.GetGameObject().GetComponentInChildren<RunHealth>();
        if (healthCom == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + caster.GetGameObject().name + " need a RunHealth Com!!!");
            return;
        }
        _comHealth = healthCom;
        _fCheckLifeLeft = _comHealth.totalHealth * (paramValues[0] / 1000f);
        _fCurCheckLifeLeft = _fCheckLifeLeft;
        _comHealth._event._eventOnHurt += OnHurt;
    }
    public override void UnEquip()
    {
        base.UnEquip();
        if (_comHealth != null)
        {
            _comHealth._event._eventOnHurt -= OnHurt;
        }
    }
    void OnHurt(float fHurtOff,float fLeft, float fTotal, int skillId)
    {
        // Negative amounts are ignored, so they never refill the budget.
        if (_triggerAction == null || fHurtOff < 0)
        {
            return;
        }

        // Example: hits of 150 and then 80 leave 50 and then -30. That fires and resets the budget
        // to 200, and the extra 30 is not carried over.
        _fCurCheckLifeLeft -= fHurtOff;
        if (_fCurCheckLifeLeft <= 0)
        {
            _triggerAction.Invoke();
            _fCurCheckLifeLeft = _fCheckLifeLeft;
        
        }
       
    }

}

/// <summary>
/// Fires when a killed monster's configured monsterType passes ToolsUseful.BitContain against the
/// mask in paramValues[0].
/// </summary>
public class BuffTriggerSkill_KillMonster : BuffTriggerSkillBaseCondition
{
    int _nCheckMonsterStyle;

    public override void Equip(ISkillCaster caster, System.Action triggerAction, params int[] paramValues)
    {
        base.Equip(caster, triggerAction, paramValues);
        _nCheckMonsterStyle = paramValues[0];
        GlobalDelegate.Instacne().Kill_Monster_Event += OnKillMonster;
    }
    public override void UnEquip()
    {
        base.UnEquip();
        GlobalDelegate.Instacne().Kill_Monster_Event -= OnKillMonster;
    }
    void OnKillMonster(int nMonsterId)
    {
        bool bCheck = ToolsUseful.BitContain(_nCheckMonsterStyle, MonsterConfig.dic[nMonsterId].monsterType);
        if (_triggerAction != null && bCheck)
        {
            _triggerAction.Invoke();
        }
    }

}
