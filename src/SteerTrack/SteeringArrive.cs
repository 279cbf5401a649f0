using UnityEngine;

namespace SteerTrack
{
    /// <summary>
    /// Steers to _vecTarget at MaxVelocity, slowing down inside SlowingRadius so it stops on the
    /// target.
    /// </summary>
    public class SteeringArrive : SteeringBehaviour
    {
        public Vector3 _vecTarget = Vector3.zero;
        public float SlowingRadius = 2f;

        public override Vector3 GetVelocity()
        {
            Vector3 vecToTarget = _vecTarget - transform.position;
            float fDist = vecToTarget.magnitude;
            if (fDist < 0.001f)
            {
                return -agent.CurrentVelocity;
            }
            float fSpeed = agent.MaxVelocity * Mathf.Min(1f, fDist / Mathf.Max(SlowingRadius, 0.001f));
            return vecToTarget / fDist * fSpeed - agent.CurrentVelocity;
        }
    }
}
