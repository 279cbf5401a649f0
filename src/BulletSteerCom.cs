/*
 * Sets how a bullet flies by obtaining, through ToolsUseful.DefaultGetComponent, the steering
 * behaviour matching a BulletFlyType on this object and resetting it. The parabola case reads
 * SkillsConfig entries keyed by the Bullet's skillId. The other cases read their values from the
 * params array.
 */
using SteerTrack;
using UnityEngine;

public class BulletSteerCom : MonoBehaviour
{
    private SteeringAgent _comAgent;
    private Bullet _comBullet;

    private Bullet comBullet
    {
        get
        {
            if (_comBullet == null)
            {
                _comBullet = GetComponent<Bullet>();
            }
            return _comBullet;
        }
    }
    public SteeringAgent Agent
    {
        get
        {
            if (_comAgent == null)
            {
                _comAgent = ToolsUseful.DefaultGetComponent<SteeringAgent>(gameObject);
            }
            return _comAgent;
        }
    }

    public void Awake()
    {

    }

    public void SetFlyType(BulletFlyType eType, params object[] objs)
    {
        switch (eType)
        {
            case BulletFlyType.CurveToTarget:
                // objs[0] must be a GameObject, and its current position becomes the curve target;
                // any other type casts to null and throws at obj.transform.
                if (objs.Length > 0)
                {
                    var obj = objs[0] as GameObject;
                    var comCur = ToolsUseful.DefaultGetComponent<SteeringCurveTarget>(gameObject);
                    comCur.Reset();
                    comCur.SetTarget(obj.transform.position);
                    comCur.DrawGizmos = true;
                }
                break;
            case BulletFlyType.Parabola:
                var parabo = ToolsUseful.DefaultGetComponent<SteeringAccelerated>(gameObject);
                parabo.Reset();
                // skillParam6 is an angle in degrees whose tangent gives the rise per unit of x.
                // For example, 45° gives (1,1,0), which is normalized to (0.707,0.707,0) and
                // scaled to length skillParam2.
                float ftan = Mathf.Tan(SkillsConfig.dic[comBullet.skillId].skillParam6 * Mathf.Deg2Rad);
                float fy = ftan * 1;
                Vector3 v3T = new Vector3(1, fy, 0);
                var v3Res = v3T.normalized * SkillsConfig.dic[comBullet.skillId].skillParam2;
                parabo._vecCur = v3Res;
                // Constant acceleration is skillParam12 on x and skillParam13 on y, with z left at
                // zero.
                parabo._Accelerated =
                    new Vector3(SkillsConfig.dic[comBullet.skillId].skillParam12,
                        SkillsConfig.dic[comBullet.skillId].skillParam13);
                break;
            case BulletFlyType.DirLineSteer:
                // Needs at least four entries: objs[1] and objs[2] are the direction offset and
                // objs[3] is the max velocity. Each must be a boxed float, or unboxing throws.
                if (objs.Length > 3)
                {
                    var comDirLine = ToolsUseful.DefaultGetComponent<SteeringDirLine>(gameObject);
                    comDirLine.Reset();
                    comDirLine.Agent.Friction = 0;
                    comDirLine.Agent.Mass = 1;
                    comDirLine.Agent.MaxVelocity = (float)objs[3];
                    comDirLine._vec2DirOff = new Vector2((float)objs[1], (float)objs[2]);
                }
                break;
        }

    }
}
