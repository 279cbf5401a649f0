/*
 * Returns a fixed velocity: the 2D offset scaled by the agent's MaxVelocity, with z always 0.
 */
using UnityEngine;

namespace SteerTrack
{
    public class SteeringDirLine : SteeringBehaviour
    {
        public Vector2 _vec2DirOff = Vector2.zero;
        public override Vector3 GetVelocity()
        {
            return (Vector3)(_vec2DirOff * agent.MaxVelocity);
        }
    }
}
