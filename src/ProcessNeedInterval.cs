/*
 * Throttles a clicked action. OnBnClick runs the delegates in _eventCheckPass only when no
 * cooldown is running, then starts a cooldown of _fInterval seconds that Update counts down each
 * frame. A click during the cooldown shows a localized message once per cooldown and does nothing
 * else. TranslateEventToThis, run from the inspector context menu, moves the click delegates of a
 * UIButton and/or UIEventTrigger on the same object into _eventCheckPass and sends their onClick
 * through OnBnClick instead.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 按钮事件检测流程的时间间隔限制
/// </summary>
public class ProcessNeedInterval : MonoBehaviour
{
    bool _bIsShowingMsg = false;
    public float _fInterval = 0.5f;
    public List<EventDelegate> _eventCheckPass = new List<EventDelegate>();
    /// <summary>
    /// Zero or below means ready. A passing click sets it to _fInterval, so 0.5 reaches zero after
    /// about half a second of frames.
    /// </summary>
    float _fCurInterval = -1;

    public void OnBnClick()
    {
        if (_fCurInterval > 0)
        {
            if (!_bIsShowingMsg)
            {
                MessageBox.instance.ShowMessage(Localization.Get("tishi_dianjitaipinfan"), 2f);
                _bIsShowingMsg = true;
            }
            return;
        }
        EventDelegate.Execute(_eventCheckPass);
        _fCurInterval = _fInterval;
        // Resetting here lets the message show again on the first blocked click of the next
        // cooldown.
        _bIsShowingMsg = false;
    }

    void Update()
    {
        if (_fCurInterval > 0)
            _fCurInterval -= Time.deltaTime;
    }

    [ContextMenu("转换Button_or_EventTrigger事件")]
    public void TranslateEventToThis()
    {
        // A component already routed through OnBnClick is left as it is; otherwise the list is cleared first.
        UIButton btn = GetComponent<UIButton>();
        UIEventTrigger trig = GetComponent<UIEventTrigger>();
        if ((btn != null && btn.onClick.Exists(IsSelfClick)) || (trig != null && trig.onClick.Exists(IsSelfClick)))
            return;
        _eventCheckPass.Clear();
        if (btn != null)
        {
            for (int i = 0; i < btn.onClick.Count; i++) {
                _eventCheckPass.Add(btn.onClick[i]);
            }
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(this, "OnBnClick"));
        }

        if (trig != null)
        {
            _eventCheckPass.AddRange(trig.onClick);
            trig.onClick.Clear();
            trig.onClick.Add(new EventDelegate(this, "OnBnClick"));
        }
    }

    private bool IsSelfClick(EventDelegate d)
    {
        return d != null && d.target == this && d.methodName == "OnBnClick";
    }
}
