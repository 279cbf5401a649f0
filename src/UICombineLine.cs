/*
 * Animates a player head sliding along a line. PlayAnim stops running tweens and coroutines, then
 * requests the hero texture by id, and OnLoadHead starts PlayLine when the texture arrives.
 * PlayLine places the head at its start point and opens the line vertically after _fDelay. It then
 * moves the head to centerLocalPos, pauses, and moves it to the goal while the line closes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 盟主的游走线
/// </summary>
public class UICombineLine : MonoBehaviour
{
    Vector3 startLocalPos = Vector3.zero;
    public Vector3 centerLocalPos = Vector3.zero;
    Vector3 goalLocalPos = Vector3.zero;

    public UIBasicSprite _bgLine; //这里要用一个能动态控制widget大小的控件
    public float _fDelay = 0.5f;
    public UIBasicSprite _playerHead;
    public CombineLineHeadAppearType _appearType;

    /// <summary>
    /// 播放动画 -- 直线滑动
    /// </summary>
    public void PlayAnim(int nHeroid)
    {
        iTween.Stop(_bgLine.gameObject);
        iTween.Stop(_playerHead.gameObject);
        // Stopping first keeps earlier tweens and waits from running alongside a new sequence.
        StopAllCoroutines();

        ResourceManager.MyResMgr.AddRequest((nHeroid + ""), "Texture", OnLoadHead);
    }
    void OnLoadHead(UnityEngine.Object assert, object arg)
    {
        _playerHead.mainTexture = ((Texture)assert);
        StartCoroutine(PlayLine());
    }
    System.Collections.IEnumerator PlayLine()
    {
        Debug.Log("bgLine:" + _bgLine.width + "===>" + _bgLine.height);
        UpdatePos();
        _playerHead.transform.localPosition = startLocalPos;
        // A y scale of 0 collapses the line before it grows back to full scale.
        _bgLine.transform.localScale = new Vector3(1, 0, 1);
        yield return new WaitForSeconds(_fDelay);
        iTween.ScaleTo(_bgLine.gameObject, Vector3.one, 0.3f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(_playerHead.gameObject, iTween.Hash("position", centerLocalPos, "time", 0.5f, "islocal", true));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(_playerHead.gameObject, iTween.Hash("position", goalLocalPos, "time", 0.3f, "islocal", true));
        iTween.ScaleTo(_bgLine.gameObject, new Vector3(1, 0, 1), 0.2f);
    }
    /// <summary>
    /// Start and goal mirror each other across x 0 at one head width. Width 80 with LeftToRight
    /// gives a start of -80 and a goal of 80. Other types leave both at zero.
    /// </summary>
    private void UpdatePos()
    {
        startLocalPos = Vector3.zero;
        goalLocalPos = Vector3.zero;
        switch (_appearType)
        {
            case CombineLineHeadAppearType.LeftToRight:
                startLocalPos.x = -_playerHead.width;
                goalLocalPos.x = -startLocalPos.x;
                break;
            case CombineLineHeadAppearType.RightToLeft:
                startLocalPos.x = _playerHead.width;
                goalLocalPos.x = -startLocalPos.x;
                break;
            default:
                break;
        }
    }
}
