using UnityEngine;

/// <summary>
/// Automatically increse/decrease the integer number on  UILabel
/// </summary>
public class UIControl_TweenCountLabel : MonoBehaviour 
{
    public float _fDuration = 0.5f;                             //in seconds

    ////component
    private UILabel _comLabel;
    public UILabel comLabel
    {
        get
        {
            // Fetched on first use, so SetCur works without relying on Awake order.
            if (_comLabel == null)
                _comLabel = GetComponent<UILabel>();

            return _comLabel;
        }
    }

    ////data
    private float _fCurProcessNum;
    private int _nCurNum;
    private int CurNumWithLabel
    {
        get
        {
            return _nCurNum;
        }
        set
        {
            _nCurNum = value;

            // Clamps so a large frame step never shows a number past the target.
            if (_fPerSecChangeValue > 0)
                _nCurNum = Mathf.Min(_nCurNum, (int)_fTargetNum);       //Don't exceed max number
            else
                _nCurNum = Mathf.Max(_nCurNum, (int)_fTargetNum);       //Don't exceed min number

            comLabel.text = _nCurNum.ToString();
        }
    }

    public void SetCur(int nCurNum)
    {
        _fCurProcessNum = nCurNum;
        CurNumWithLabel = nCurNum;
    }

    private float _fTargetNum;

    /// <summary>
    /// Set the number we want to count to . eg. (10,20,30,40,50)
    /// </summary>
    public void SetTarget(int nTarget)
    {
        // Each new target restarts the full duration, counting on from the current fractional
        // progress.
        _fLeftTime = _fDuration;

        _fTargetNum = nTarget;
        // Example: from 0 to 50 over 0.5 s gives 100 per second, about 1.7 per frame at 60 fps.
        _fPerSecChangeValue = (_fTargetNum - _fCurProcessNum) / _fDuration;

        if (Mathf.Abs(_fPerSecChangeValue) <= 2)
        {
            _fPerSecChangeValue = _fPerSecChangeValue < 0 ? -2 : 2;            //Don't set smaller that 2 . otherwise there will be floating presion problem
        }
    }

    private float _fPerSecChangeValue;
    private float _fLeftTime;

    private float fChangedValue;
    void Update()
    {
        ///Check if ended
        if(_fTargetNum == _nCurNum)
        {
            return ;
        }

        ///Change according to time
        fChangedValue = Time.deltaTime * _fPerSecChangeValue;
        _fLeftTime -= Time.deltaTime;

        ///If time is up , make the number be target number
        if (_fLeftTime <= 0)
        {
            // When the duration runs out, the label snaps to the exact target, covering what the
            // truncating casts dropped.
            CurNumWithLabel = (int)_fTargetNum;
        }
        ///Normal process
        else
        {
            _fCurProcessNum += fChangedValue;
            // The int cast truncates, so the shown number trails the float progress until the
            // final snap.
            CurNumWithLabel = (int)_fCurProcessNum;
        }  
    }
}
