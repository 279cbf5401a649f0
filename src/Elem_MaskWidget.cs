/*
 * Places a cut-out mask over a target UI widget. SetMask stores the widget; then the hollow sprite
 * copies its size, pivot and world position, the finger marker moves onto the hollow, and the mask
 * rect is given the widget.
 */
using UnityEngine;

/// <summary>
/// 需要遮罩片
/// </summary>
public class Elem_MaskWidget : MonoBehaviour
{
    public TransparentMaskRect _maskRect;
    //镂空镜图
    public UISprite _hollow;
    //手指位置
    public Transform _trsFinger;

    //遮罩的物体
    private UIWidget _widget;

    public void SetMask(UIWidget widget)
    {
        _widget = widget;
        UpdateMask();
    }

    private void UpdateMask()
    {
        _hollow.SetDimensions(_widget.width, _widget.height);
        _hollow.pivot = _widget.pivot;
        _hollow.transform.position = _widget.transform.position;
        _trsFinger.transform.position = _hollow.transform.position;
        _maskRect.SetMast(_widget);
    }

    public void OnBnClickEventCutOut()
    {
        Debug.Log("Cut Out");
    }
}
