using UnityEngine;

namespace SteerTrack
{
    /// <summary>
    /// Steers through the points of Path in order at MaxVelocity; a point counts as reached within
    /// ReachRadius (or one frame's travel). Past the last point it asks for nothing more.
    /// </summary>
    public class SteeringFollowPath : SteeringBehaviour
    {
        public Vector3[] Path = new Vector3[0];
        public int currentPoint = 0;
        public float ReachRadius = 0.2f;
        public bool DrawGizmos = false;

        public void SetNewPath(Vector3[] path)
        {
            Path = path ?? new Vector3[0];
            currentPoint = 0;
        }

        public override void Reset()
        {
            base.Reset();
            currentPoint = 0;
        }

        /// <summary>
        /// The correction from the current velocity to full speed towards the current point.
        /// </summary>
        public override Vector3 GetVelocity()
        {
            float fReach = Mathf.Max(ReachRadius, agent.CurrentVelocity.magnitude * Time.deltaTime);
            while (currentPoint < Path.Length && (Path[currentPoint] - transform.position).magnitude <= fReach)
            {
                currentPoint++;
            }
            if (currentPoint >= Path.Length)
            {
                return Vector3.zero;
            }
            Vector3 vecDesired = (Path[currentPoint] - transform.position).normalized * agent.MaxVelocity;
            return vecDesired - agent.CurrentVelocity;
        }

        void OnDrawGizmos()
        {
            if (!DrawGizmos || Path == null)
            {
                return;
            }
            Gizmos.color = Color.yellow;
            for (int i = 1; i < Path.Length; i++)
            {
                Gizmos.DrawLine(Path[i - 1], Path[i]);
            }
        }
    }
}
