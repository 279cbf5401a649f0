/*
 * Applies the uniform local scale _fscale each time the object is enabled.
 */
using UnityEngine;

public class resetScale : MonoBehaviour {

    public float _fscale;

    void OnEnable()
    {
        transform.localScale = new Vector3(_fscale, _fscale, _fscale);
    }
}
