/*
 * Shows one toggleable server-area entry. Init labels it in one of two ways. A negative index
 * gives a localized "recommended" entry in the CH font. Any other index becomes a min–max range
 * from Elem_LoginServerList.GenerateServerIndex, shown in the number font. OnToggle restyles the
 * labels by selection state and index sign, and on selection passes the area index to the callback
 * given to Init.
 */
using System;

public class Elem_ServerAreaItem : UIControl_ListItemBase
{
    public UILabel _lbName;
    public UILabel _lbQu;

    public UIFont _fontNum;
    public UIFont _fontCH;

    private int _nAreaIndex;
    public int AreaIndex
    {
        get
        {
            return _nAreaIndex;
        }
    }

    private Action<int> _actionOnToggleTrue;

    public void Init(int nAreaIndex, int nAreaCount, Action<int> actionOnToggleTrue)
    {
        _actionOnToggleTrue = actionOnToggleTrue;

        // A negative index returns early, before any range is computed, but it is still stored so
        // that OnToggle can tell this entry apart.
        if (nAreaIndex < 0)
        {
            _lbName.bitmapFont = _fontCH;
            _lbName.text = Localization.Get("denglu_tuijian");
            _nAreaIndex = nAreaIndex;
            return;
        }

        int min = 0;
        int max = 0;
        Elem_LoginServerList.GenerateServerIndex(nAreaIndex, out min, out max);

        _nAreaIndex = nAreaIndex;
        _lbName.bitmapFont = _fontNum;
        // The range bounds fill {0} and {1} of the localized range template.
        _lbName.text = string.Format(Localization.Get("denglu_areaqujian"), min, max);
    }

    public void OnToggle(bool bIsToggle)
    {
        // When selected, a numbered entry turns white with no effect. When not selected, it turns
        // blue with a shadow. A negative-index entry gets the same yellow styling and hidden _lbQu
        // in both states.
        if (bIsToggle)
        {
            if (_nAreaIndex < 0)
            {
                _lbName.color = ColorFactory.GetColor(ColorName.Yellow_Zi_LeiJiShouYi);
                _lbName.effectColor = ColorFactory.GetColor(ColorName.Yellow_Effect_LeiJiShouYi);
                _lbQu.enabled = false;
            }
            else
            {
                _lbQu.enabled = true;
                _lbName.color = ColorFactory.GetColor(ColorName.White);
                _lbName.effectStyle = UILabel.Effect.None;
                _lbQu.color = ColorFactory.GetColor(ColorName.White);
                _lbQu.effectStyle = UILabel.Effect.None;
            }

            // Only selection triggers the callback, so deselecting an entry notifies no one.
            if (_actionOnToggleTrue != null)
            {
                _actionOnToggleTrue(AreaIndex);
            }
        }
        else
        {
            if (_nAreaIndex < 0)
            {
                _lbName.color = ColorFactory.GetColor(ColorName.Yellow_Zi_LeiJiShouYi);
                _lbName.effectColor = ColorFactory.GetColor(ColorName.Yellow_Effect_LeiJiShouYi);
                _lbQu.enabled = false;
            }
            else
            {
                _lbQu.enabled = true;
                _lbName.color = ColorFactory.GetColor(ColorName.Blue_Zi_DengJiDaDao);
                _lbName.effectStyle = UILabel.Effect.Shadow;
                _lbName.effectColor = ColorFactory.GetColor(ColorName.Blue_Effect_DengJiDaDao);
                _lbQu.color = ColorFactory.GetColor(ColorName.Blue_Zi_DengJiDaDao);
                _lbQu.effectStyle = UILabel.Effect.Shadow;
                _lbQu.effectColor = ColorFactory.GetColor(ColorName.Blue_Effect_DengJiDaDao);
            }
        }
    }
}
