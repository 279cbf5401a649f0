/*
 * Boss component that enables FloatGun on awake and again after the alert phase, and disables it
 * on death. At boss start it copies the boss skill's combat stats onto the gun's rs.
 */
using UnityEngine;
[RequireComponent(typeof(FloatGun))]
public class BossCom_FloatGun:BossComponentBase
{
    private FloatGun _comGun;
    protected override void comOnAwake()
    {
        base.comOnAwake();
        _comGun = GetComponent<FloatGun>();
        _comGun.enabled = true;
    }
    protected override void BossAlertEnd()
    {
        base.BossAlertEnd();
        comOnAwake();
    }
    protected override void BossStart()
    {
        base.BossStart();
        // If any link in the chain is null, the copy is skipped and rs keeps its current values.
        if (_comGun == null || _comGun.rs == null || _boss == null || _boss.myRunSkill == null)
            return;
        _comGun.rs.attackPower = _boss.myRunSkill.attackPower;
        _comGun.rs.myType = _boss.myRunSkill.myType;
        _comGun.rs.myLevel = _boss.myRunSkill.myLevel;
        _comGun.rs.myHitRate = _boss.myRunSkill.myHitRate;
        _comGun.rs.myRestrainAdd = _boss.myRunSkill.myRestrainAdd;
        _comGun.rs.myRestrainReduce = _boss.myRunSkill.myRestrainReduce;
    }

    protected override void BossDeadProcess()
    {
        base.BossDeadProcess();
        _comGun.enabled = false;
    }
}
