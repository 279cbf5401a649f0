/*
 * Base for steering components. Each one registers itself with the SteeringAgent on its GameObject
 * in Start, deregisters in OnDestroy, and supplies its own GetVelocity.
 */
using UnityEngine;

namespace SteerTrack
{
    [RequireComponent(typeof(SteeringAgent))]
    public abstract class SteeringBehaviour : MonoBehaviour
    {
        protected SteeringAgent agent;

        /// <summary>
        /// Looks the component up through the helper on every access, unlike agent, which stays
        /// null until Start.
        /// </summary>
        public SteeringAgent Agent {
            get {
                return ToolsUseful.DefaultGetComponent<SteeringAgent>(gameObject);
            }
        }

        public float Weight = 1f;

        public virtual void Reset()
        {
            Agent.ResetDataInit();
        }

        public abstract Vector3 GetVelocity();

        void Start()
        {
            agent = GetComponent<SteeringAgent>();
            agent.RegisterSteeringBehaviour(this);
        }

        void OnDestroy()
        {
            if (agent != null)
            {
                agent.DeregisterSteeringBehaviour(this);
            }
        }
    }
}
