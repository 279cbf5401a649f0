/*
 * Each time the object is enabled, hands it to the object pool for delayed removal. If
 * startPosition is set, it captures that transform's world position once and then moves the object
 * to the matching UI point every frame, keeping its own z.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    public float delay; //延迟销毁的时间
    public Transform startPosition; //额外定位位置

    private Vector3 screenPos;
    private Vector3 startP = new Vector3();

    public void DestroyMyself()
    {
        // The delay is scaled by timeScale, e.g. delay 2 at timeScale 0.5 is passed as 1.
        ObjectPool.Instance().DestroyObject(this.gameObject, delay * Time.timeScale);
    }

    void OnEnable()
    {
        if (startPosition != null)
        {
            startP = startPosition.position;
        }
        DestroyMyself();
    }

    void Update()
    {
        if (startPosition != null)
        {
            screenPos = PublicHolder.Instance.GlobalData.World2NGUI(startP);
            transform.position = new Vector3(screenPos.x, screenPos.y, transform.position.z);
        }
    }
}
