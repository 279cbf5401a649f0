/*
 * Builds an 11-point path by sampling a Bezier curve from the current position to a target with
 * randomised control vectors, then follows it with the base path logic. Once past the end, it
 * keeps steering along the final segment's direction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SteerTrack
{
    public class SteeringCurveTarget : SteeringFollowPath
    {
        /// <summary>
        /// Static, so every instance shares and overwrites one curve. Each SetTarget resets it
        /// before sampling.
        /// </summary>
        static Bezier _curveCalc = null;
        Vector3 _dir = Vector3.zero;

        public void SetTarget(Vector3 vecTarget)
        {
            Vector3 v1 = new Vector3(0, Random.Range(1f, 3f));
            Vector3 v2 = new Vector3(Random.Range(0.5f, 2), 0, 0);
            if(_curveCalc == null)
            {
                _curveCalc = new Bezier(transform.position, v1, v2, vecTarget);
            }
            else
            {
                _curveCalc.ResetBezier(transform.position, v1, v2, vecTarget);
            }
            List<Vector3> listPath = new List<Vector3>();
            float fSliceCount = 10;
            float fSliceSize = (float)(1 / fSliceCount);
            // The loop runs i from 0 to 10 inclusive, sampling t = 0, 0.1, …, 1.0, so the path has
            // 11 points and ends exactly at the target.
            for (int i = 0; i <= fSliceCount; ++i)
            {
                Vector3 vec3 = _curveCalc.GetPointAtTime(i * fSliceSize);
                listPath.Add(vec3);
            }
            SetNewPath(listPath.ToArray());
        }

        public override Vector3 GetVelocity()
        {
            if (currentPoint == Path.Length)
            {
                if(Path.Length >= 2)
                {
                    // Steers toward the last segment's direction at MaxVelocity by returning the
                    // desired velocity minus the current velocity. With fewer than two points
                    // there is no direction, so it returns zero.
                    return ((Path[Path.Length - 1] - Path[Path.Length - 2]).normalized * agent.MaxVelocity) - agent.CurrentVelocity;
                }
                return Vector3.zero;
            }
            _dir = transform.eulerAngles;
            return base.GetVelocity();
        }
    }
}
