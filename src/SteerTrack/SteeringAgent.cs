using System.Collections.Generic;
using UnityEngine;

namespace SteerTrack
{
    /// <summary>
    /// Moves the object by the weighted sum of its registered behaviours: the sum is a steering
    /// force (acceleration times Mass), Friction is the share of velocity lost per second, and the
    /// speed never exceeds MaxVelocity.
    /// </summary>
    public class SteeringAgent : MonoBehaviour
    {
        public float Mass = 1f;
        public float MaxVelocity = 5f;
        public float Friction = 0f;

        [HideInInspector]
        public Vector3 CurrentVelocity = Vector3.zero;

        private List<SteeringBehaviour> _lstBehaviours = new List<SteeringBehaviour>();

        public void RegisterSteeringBehaviour(SteeringBehaviour behaviour)
        {
            if (!_lstBehaviours.Contains(behaviour))
            {
                _lstBehaviours.Add(behaviour);
            }
        }

        public void DeregisterSteeringBehaviour(SteeringBehaviour behaviour)
        {
            _lstBehaviours.Remove(behaviour);
        }

        /// <summary>
        /// Stops the agent, for reuse from a pool.
        /// </summary>
        public void ResetDataInit()
        {
            CurrentVelocity = Vector3.zero;
        }

        void Update()
        {
            if (_lstBehaviours.Count == 0)
            {
                return;
            }
            float fDelta = Time.deltaTime;
            Vector3 vecForce = Vector3.zero;
            for (int i = 0; i < _lstBehaviours.Count; i++)
            {
                if (_lstBehaviours[i] != null && _lstBehaviours[i].enabled)
                {
                    vecForce += _lstBehaviours[i].GetVelocity() * _lstBehaviours[i].Weight;
                }
            }

            float fMass = Mass > 0 ? Mass : 1f;
            CurrentVelocity += vecForce / fMass * fDelta;
            CurrentVelocity *= Mathf.Max(0f, 1f - Friction * fDelta);
            if (CurrentVelocity.magnitude > MaxVelocity)
            {
                CurrentVelocity = CurrentVelocity.normalized * MaxVelocity;
            }
            transform.position += CurrentVelocity * fDelta;
        }
    }
}
