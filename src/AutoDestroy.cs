/*
 * Returns its GameObject to ObjectPool once m_period seconds have passed since the latest enable,
 * so a reused pooled object restarts its timer.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public float m_period = 1.0f;
    private float m_start;

    void OnEnable()
    {
        m_start = Time.time;
    }
	// Update is called once per frame
	void Update ()
    {
        if (Time.time - m_start >= m_period && null != gameObject)
        {
            // Clearing the parent before pooling takes the object out of its former hierarchy.
            gameObject.transform.parent = null;
            ObjectPool.Instance().PutInObject(gameObject);
        }
	}

    void DeleteEffect()
    {
        gameObject.transform.parent = null;
        ObjectPool.Instance().PutInObject(gameObject);
    }
} 
