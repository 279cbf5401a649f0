/*
 * Adds _Accelerated times the frame time to a stored velocity on every call and returns it, so
 * speed grows linearly.
 */
using UnityEngine;

namespace SteerTrack
{
    public class SteeringAccelerated : SteeringBehaviour
    {
        public Vector3 _vecCur = Vector3.zero;
        public Vector3 _Accelerated = Vector3.zero;
        public override Vector3 GetVelocity()
        {
            _vecCur += _Accelerated * Time.deltaTime;
            return _vecCur;
        }
    }
}
