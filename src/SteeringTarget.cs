/*
 * A left click moves this object and the SteeringArrive agent's target to the cursor; the target
 * starts at this object's position.
 */
using UnityEngine;

public class SteeringTarget : MonoBehaviour
{
    //默认是arrive行为目标
    public SteerTrack.SteeringArrive    AgentArrive;
	
	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 1.0f;

        if (AgentArrive != null)
        {
            AgentArrive._vecTarget = transform.position;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Setting z to zero discards the camera depth that ScreenToWorldPoint returns, which
            // keeps the target on the z = 0 plane.
            pos.z = 0f;
            transform.position = pos;

            if (AgentArrive != null)
            {
                AgentArrive._vecTarget = pos;
            }
        }
	}
}
