/*
 * Boss component that enables FloatCloseCombat and points its move-to-player state at the boss,
 * repeats this when the alert phase ends, and disables it when the boss dies.
 */
using UnityEngine;
[RequireComponent(typeof(FloatCloseCombat))]
public class BossCom_FloatCloseComBat:BossComponentBase
{
    private FloatCloseCombat _comFcc;
    protected override void comOnAwake()
    {
        base.comOnAwake();
        _comFcc = ToolsUseful.DefaultGetComponent<FloatCloseCombat>(gameObject);
        _comFcc.enabled = true;
        _comFcc._stateMoveCloseToPlayer._bossAi = _boss;
    }
    protected override void BossAlertEnd()
    {
        base.BossAlertEnd();
        comOnAwake();
    }
    protected override void BossDeadProcess()
    {
        base.BossDeadProcess();
        _comFcc.enabled = false;
    }
}
