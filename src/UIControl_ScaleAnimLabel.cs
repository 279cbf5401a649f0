using UnityEngine;

/// <summary>
/// This is for creating the scale effect for UILabel . We can change the text and it will be shown in scale effect (from bigger to normal)
/// </summary>
[RequireComponent(typeof(UILabel))]
[RequireComponent(typeof(TweenScale))]
public class UIControl_ScaleAnimLabel : MonoBehaviour
{
    private UILabel _comLabel;
    public UILabel label { get { return _comLabel; } }

    private TweenScale _comTweenScale;
    public TweenScale tweenScale { get { return _comTweenScale; } }

    void Awake()
    {
        _comLabel = GetComponent<UILabel>();
        _comTweenScale = GetComponent<TweenScale>();
    }

    /// <summary>
    /// Change text and make the animation (from bigger to normal)
    /// </summary>
    /// <param name="strText" > The new string text </param>
    /// <param name="bAnim" > if play the animation or not </param>
    public void ChangeText(string strText, bool bAnim)
    {
        _comLabel.text = strText;

        // The text is always replaced; only the scale effect depends on bAnim.
        if (bAnim == true)
            PlayAnim();
    }

    /// <summary>
    /// To play the animation from bigger to normal .
    /// </summary>
    public void PlayAnim()
    {
        // ResetToBeginning rewinds the tween to its start scale, so a text change during a running
        // animation restarts the effect instead of continuing from where it was.
        _comTweenScale.ResetToBeginning();
        _comTweenScale.enabled = true;
    }
}
