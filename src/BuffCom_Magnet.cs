using UnityEngine;

/// <summary>
/// Magnet: while equipped, objects on the layers of nLayerMask within fRadius (world units) are
/// pulled towards the role at fSpeed units a second, so pickups come to it.
/// </summary>
public class BuffCom_Magnet : MonoBehaviour
{
    float _fRadius;
    int _nLayerMask;
    float _fSpeed;
    bool _bEquiped;

    public void Equip(float fRadius, int nLayerMask, float fSpeed)
    {
        _fRadius = fRadius;
        _nLayerMask = nLayerMask;
        _fSpeed = fSpeed;
        _bEquiped = true;
    }

    public void UnEquip()
    {
        _bEquiped = false;
    }

    void Update()
    {
        if (!_bEquiped || _fRadius <= 0)
        {
            return;
        }
        Vector3 vecCenter = transform.position;
        Collider[] arrCols = Physics.OverlapSphere(vecCenter, _fRadius, _nLayerMask);
        for (int i = 0; i < arrCols.Length; i++)
        {
            Transform tr = arrCols[i].transform;
            tr.position = Vector3.MoveTowards(tr.position, vecCenter, _fSpeed * Time.deltaTime);
        }
    }
}
