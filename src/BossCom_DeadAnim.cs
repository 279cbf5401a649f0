/*
 * Boss component that acts on boss death. It can play a death animation, then eases this object's
 * height toward the boss's for 0.3 seconds and snaps to it at the end, keeping x and z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossCom_DeadAnim : BossComponentBase
{
    /// <summary>
    /// Index passed to RunAnimation.PlayAnim; any negative value skips the death animation.
    /// </summary>
    public int _nDeadAnim = -1;
    private Vector3 _v3 = Vector3.zero;
    private Vector3 _v3Pos = Vector3.zero;
    private RunAnimation _comRunAnim;
    protected override void comOnAwake()
    {
        base.comOnAwake();
        _comRunAnim = GetComponent<RunAnimation>();
    }
    protected override void BossAlertEnd()
    {
        base.BossAlertEnd();
        // Fetches RunAnimation again once the alert phase ends.
        comOnAwake();
    }
    protected override void BossDeadProcess()
    {
        base.BossDeadProcess();
        if (_comRunAnim != null && _nDeadAnim >= 0)
        {
            _comRunAnim.PlayAnim(_nDeadAnim);
        }
        StartCoroutine(MoveToBossYPos());
    }
    private IEnumerator MoveToBossYPos()
    {
        var fWaitTime = 0.3f;
        while (true)
        {
            // After 0.3 seconds of frame time, set y exactly to the boss's so no remaining gap is
            // left by the damping.
            if (fWaitTime <= 0f)
            {
                _v3Pos = transform.position;
                _v3Pos.y = _boss.transform.position.y;
                transform.position = _v3Pos;
                break;
            }
            // SmoothDamp gets the full boss position, but only y is kept; _v3 carries the damping
            // velocity from frame to frame.
            _v3Pos = Vector3.SmoothDamp(transform.position, _boss.transform.position, ref _v3, 0.3f);
            _v3Pos.x = transform.position.x;
            _v3Pos.z = transform.position.z;
            transform.position = _v3Pos;
            fWaitTime -= Time.deltaTime;
            yield return 0;
        }
    }
}
