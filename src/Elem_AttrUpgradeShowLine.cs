/*
 * Extends the attribute line with an arrow and an increase value for upgrade previews. Its
 * SetLineData and SetValue hide the base overloads that have the same signature, so they run only
 * when called through this type. A call through an Elem_AttrShowLine reference reaches the base
 * versions, which write the extra label instead.
 */
using UnityEngine;

// 属性提升展示增加条目（升级、升星模块等地方）
public class Elem_AttrUpgradeShowLine : Elem_AttrShowLine
{
    public UILabel _lbUpgradeValue;                                 // 增加值
    public UISprite _lbArrow;                                       // 增加箭头

    public void SetLineData(string strName, string strValue, string strUpgradeValue, bool bAnim = false)
    {
        SetLineData(strName, strValue, false);
        _lbUpgradeValue.text = strUpgradeValue;
    }

    public void SetValue(string strValue, string strUpgradeValue, bool bAnim = false)
    {
        SetValue(strValue, bAnim);
        _lbUpgradeValue.text = strUpgradeValue;
    }

    // 打开、关闭显示增加值
    public void EnableUpgrade(bool bEnable)
    {
        if (_lbArrow != null)
        {
            _lbArrow.enabled = bEnable;
        }
        if(_lbUpgradeValue != null)
        {
            _lbUpgradeValue.enabled = bEnable;
        }
    }
}
