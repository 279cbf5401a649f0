/*
 * A name/value line with an optional extra label beside the value, used for stats. The overloads
 * differ in whether they set the name and whether they show or hide the extra label. The value
 * text is set through UIControl_ScaleAnimLabel.ChangeText with the caller's animate flag.
 */
using UnityEngine;

/// <summary>
/// 属性显示方条，带增加值扩展
/// </summary>
public class Elem_AttrShowLine : UIControl_ListItemBase
{
    public UILabel _lbName; // 属性名
    public UIControl_ScaleAnimLabel _lbValueScale; // 属性值
    public UILabel _lbExtraValue; // 额外显示的文本

    /// <summary>
    /// The extra label starts hidden, and only the methods that set extra text show it again.
    /// </summary>
    void Awake()
    {
        if(_lbExtraValue != null)
        {
            _lbExtraValue.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public virtual void SetLineData(string strName, string strValue, bool bAnim = false)
    {
        // Hides any extra text left from an earlier call so a reused line shows only the new data.
        if (_lbExtraValue != null)
        {
            _lbExtraValue.gameObject.SetActive(false);
        }

        _lbName.text = strName;
        _lbValueScale.ChangeText(strValue, bAnim);
    }

    /// <summary>
    /// 设置数据，带额外显示的增加值
    /// </summary>
    public virtual void SetLineData(string strName, string strValue, string strExtraValue, bool bAnim = false)
    {
        _lbExtraValue.gameObject.SetActive(true);

        _lbName.text = strName;
        _lbExtraValue.text = strExtraValue;
        _lbValueScale.ChangeText(strValue, bAnim);
    }

    public virtual void SetValue(string strValue, bool bAnim = false)
    {
        _lbValueScale.ChangeText(strValue, bAnim);
    }

    public virtual void SetValue(string strValue, string strExtraValue, bool bAnim = false)
    {
        _lbValueScale.ChangeText(strValue, bAnim);
        // Activates the extra label only when it is not active in the hierarchy, then always
        // writes the text.
        if (!_lbExtraValue.gameObject.activeInHierarchy)
        {
            _lbExtraValue.gameObject.SetActive(true);
        }
        _lbExtraValue.text = strExtraValue;
    }

    /// <summary>
    /// Hides the extra label after the value is set; this is the counterpart to the three-argument
    /// SetValue.
    /// </summary>
    public virtual void SetValueWithoutExtraValue(string strValue, bool bAnim = false)
    {
        SetValue(strValue, bAnim);
        if (_lbExtraValue != null)
        {
            _lbExtraValue.gameObject.SetActive(false);
        }
    }

    public virtual void SetExtraValue(string strValue)
    {
        if (_lbExtraValue != null)
        {
            _lbExtraValue.gameObject.SetActive(true);
            _lbExtraValue.text = strValue;
        }
    }

    public virtual void SetExtraValueWithoutValue(string strExtraValue)
    {
        if (_lbExtraValue != null)
        {
            _lbValueScale.gameObject.SetActive(false);
            _lbExtraValue.gameObject.SetActive(true);
            _lbExtraValue.text = strExtraValue;
        }
    }

    public virtual void PlayAnim()
    {
        _lbValueScale.PlayAnim();
    }
}
