/*
 * Shows a floating attribute-change message. InitMessage stores the text and a delay, and Play
 * waits that delay before RealShow shows the label and plays the animation. OnShowEnd then
 * destroys the message once the clip has run.
 */
using UnityEngine;

public class AttributionChange : MessageBoxBase
{
    public UILabel changeValue_UIlabel;
    string changeText;
    private float _fDelay;

    public override void InitMessage(params object[] argParam)
    {
        base.InitMessage(argParam);
        if (argParam.Length < 2)
            return;

        // argParam[0] must be a string and argParam[1] a boxed float; a boxed int would fail the
        // unboxing cast.
        InitAttributionChangeNum((string)argParam[0], (float)argParam[1]);
    }

    public override void Play()
    {
        Invoke("RealShow", _fDelay);
    }

    void InitAttributionChangeNum(string strContent,float fDelay = 0)
    {
        changeText = strContent;
        _fDelay = fDelay;
    }


    void InitAttributionChangeNum(string strAttr, string strValue, float fDelay = 0)
    {
        InitAttributionChangeNum(string.Format(Localization.Get("Attribution_Change"), strAttr, strValue), fDelay);
    }

    /// <summary>
    /// 初始化属性飘字提示
    /// </summary>
    /// <param name="_index">属性key</param>
    /// <param name="_value">变动数值</param>
    /// <param name="_time">延时时间</param>
    void InitAttributionChangeNum(int _index, int _value, float _time)
    {
        // PropertyDefine.dic is looked up at _index + 1, so a key of 0 reads entry 1.
        changeText = string.Format(Localization.Get("Attribution_Change"), Localization.Get(PropertyDefine.dic[_index + 1].propertyDefine), _value.ToString());
        _fDelay = _time;
    }

    void RealShow()
    {
        changeValue_UIlabel.gameObject.SetActive(true);
        changeValue_UIlabel.text = changeText;
        gameObject.animation.Play();
        // OnShowEnd is scheduled for the clip's length, so the message is destroyed when one play
        // of the animation ends.
        Invoke("OnShowEnd", gameObject.animation.clip.length);
    }

    public void OnShowEnd()
    {
        DestroyMessage();
    }
}
