/*
 * Drives a two-state slider switch. Init stores the callback and sets the slider to 1 for on or 0
 * for off. OnSwitchValueChanged turns the slider value into on or off at the 0.5 mark, swaps the
 * sprites and reports the result. Clicking the thumb flips the slider between its ends. In both
 * sprite-name arrays, index 0 is the on sprite and index 1 is the off sprite.
 */
using UnityEngine;

/// <summary>
/// 滑动开关
/// 要么给Title+State,要么都为空
/// </summary>
public class Elem_Switch : MonoBehaviour
{
    public UILabel _lbTitle;
    public UISlider _sldSwitch;
    public UISprite _spriteSlider;
    public UISprite _spriteThumb;

    public string[] _strSliderSpriteName;
    public string[] _strThumbSpriteName;
    private System.Action<bool> _actionValueChanged;

    void Awake()
    {
        // Awake only logs an error. Each assigned sprite needs at least two names, or ChangeSprite
        // will index past the end of its array.
        if (_spriteSlider != null && _strSliderSpriteName.Length < 2
            || _spriteThumb != null && _strThumbSpriteName.Length < 2)
        {
            UnityEngine.Debug.LogError("<color=red>[Error]</color>---Elem_Switch 参数有问题，尤其是spriteName", this);
        }
    }

    public void Init(string strTitle, bool bInitValue, System.Action<bool> actionValueChanged)
    {
        _lbTitle.text = strTitle;
        Init(bInitValue, actionValueChanged);
    }
    public void Init(bool bInitValue,System.Action<bool> actionValueChanged)
    {
        _actionValueChanged = actionValueChanged;
        _sldSwitch.value = bInitValue ? 1 : 0;
    }

    public void OnSwitchValueChanged(float fValue)
    {
        bool bSwitch = false;
        // A value of exactly 0.5 counts as on.
        if (fValue < 0.5f)
        {
            bSwitch = false;
        }
        else
        {
            bSwitch = true;
        }

        ChangeSprite(bSwitch);

        if (_actionValueChanged != null)
        {
            _actionValueChanged(bSwitch);
        }
    }

    public void OnBnClickThumb()
    {
        // A value of exactly 0.5 is not above 0.5, so the thumb click moves the slider to 1 (on),
        // which matches the threshold used in OnSwitchValueChanged.
        if (_sldSwitch.value > 0.5f)
        {
            _sldSwitch.value = 0;
            ChangeSprite(false);
        }
        else
        {
            _sldSwitch.value = 1;
            ChangeSprite(true);
        }
    }

    private void ChangeSprite(bool bSwitch)
    {
        if (_spriteSlider != null)
        {
            _spriteSlider.spriteName = _strSliderSpriteName[bSwitch ? 0 : 1];
        }
        if (_spriteThumb != null)
        {
            _spriteThumb.spriteName = _strThumbSpriteName[bSwitch ? 0 : 1];
        }
    }
}
