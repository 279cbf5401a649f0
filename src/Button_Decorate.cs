/*
 * Enables or disables an NGUI button and recolors every UILabel under it, with colors given
 * directly or as ColorName values resolved through ColorFactory.
 */
using UnityEngine;

public class Button_Decorate
{
    public static void ButtonEnable(UIButton btn, bool bEnable, Color textColor, Color textEffectColor)
    {
        btn.isEnabled = bEnable;
        UILabel[] labels = btn.GetComponentsInChildren<UILabel>();
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].color = textColor;
            labels[i].effectColor = textEffectColor;
        }
    }

    /// <summary>
    /// By default the text is white and its effect color gray.
    /// </summary>
    public static void ButtonEnable(UIButton btn, bool bEnable, ColorName textColor = ColorName.White, ColorName textEffectColor = ColorName.Gray)
    {
        ButtonEnable(btn, bEnable, ColorFactory.GetColor(textColor), ColorFactory.GetColor(textEffectColor));
    }
}
