/*
 * Each frame, moves this object around a circle of radius _fRadius to follow the fill amount of a
 * radial UISprite, and optionally rotates _trTransAngleObj to the same angle.
 */
using UnityEngine;


public class Elem_FillAmountPos : MonoBehaviour
{
    private Vector3 _v3Agle = Vector3.zero;
    public UISprite _spFillAmount;
    public Transform _trTransAngleObj;
    public float _fRadius = 80f;
    private bool _bSpInvert = false;
    private float _fAngleZ = 0f;

    void Awake()
    {
        if (_trTransAngleObj != null)
        {
            _v3Agle = _trTransAngleObj.eulerAngles;
        }

        _bSpInvert = _spFillAmount.invert;
    }

    // Update is called once per frame
    void Update()
    {
        if (_spFillAmount == null)
        {
            return;
        }

        UpdatePos(_spFillAmount.fillAmount);
    }
    
    private void UpdatePos(float fProgressValue)
    {
        // Zero fill sits at the top (90°). For example, a fill of 0.25 that is not inverted gives
        // 180°, which is position (-80, 0) at radius 80. The invert flag is read only once, in
        // Awake.
        float fAngle = 90f + fProgressValue * (_bSpInvert ? -360 : 360);

        float fRad = fAngle * Mathf.PI / 180;
        
        float fX = Mathf.Cos(fRad) * _fRadius;
        float fY = Mathf.Sin(fRad) * _fRadius;
        transform.localPosition = new Vector3(fX, fY, 0);

        if (_trTransAngleObj != null)
        {
            _trTransAngleObj.localRotation = Quaternion.Euler(0, 0, fAngle);
        }
    }
}
