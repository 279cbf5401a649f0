using UnityEngine;

public class ObjDestroy : MonoBehaviour
{

    // Use this for initialization
    void OnEnable()
    {
        // Each enable schedules a return to the pool 0.5 s later, so a reused object gets a fresh
        // timer every time it is taken out.
        Invoke("DestroySelf", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void DestroySelf()
    {
        ObjectPool.Instance().PutInObject(gameObject);
    }
}
