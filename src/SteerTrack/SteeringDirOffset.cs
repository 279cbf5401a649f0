/*
 * Returns the agent's current velocity plus _vecA times the time since the last reset. Setting
 * ReSet restarts that clock on the next call.
 */
using UnityEngine;

namespace SteerTrack
{
    public class SteeringDirOffset : SteeringBehaviour
    {
        public Vector2 _vecA = Vector2.zero;
        float _fTimeTotal = 0.0f;
        public bool ReSet = false;
        Vector3 _initTargetPos = Vector3.zero;

        public override Vector3 GetVelocity()
        {
            if (ReSet)
            {
                _fTimeTotal = 0;
                ReSet = false;
            }
            _fTimeTotal += Time.deltaTime;
            // With _vecA (1,0), two seconds after a reset this adds (2,0,0) to the current
            // velocity.
            return agent.CurrentVelocity + (Vector3)(_vecA) * _fTimeTotal;
        }
    }
}
