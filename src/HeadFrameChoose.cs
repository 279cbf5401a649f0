/*
 * Represents one selectable head-frame cell. It shows the frame's localized description, a lock
 * overlay and the frame sprite loaded through IconSet. On press it reports its frame ID and the
 * pointer position to the callback given at initialization.
 */
using UnityEngine;
using DataFormat;

public class HeadFrameChoose : MonoBehaviour
{   
    private int headFrameID;
    public UISprite headFrame_UIsprite;
    public UILabel headFrameDes_UILabel;
    public Transform trLock;
    public delegate void CHOOSEHEADFRAME(int _headFrameID, Vector3 _pos);
    public CHOOSEHEADFRAME On_Click_Event;
    public void InitHeadFrameChoose(int _headframeID, string _headFrameDes, bool _isUnlock ,CHOOSEHEADFRAME _on_click_event)
    {
        // The callback is replaced, not added to, so a reused cell reports only to its latest
        // owner.
        On_Click_Event = null;
        On_Click_Event = _on_click_event;
        headFrameDes_UILabel.text = Localization.Get(_headFrameDes);
        if (_isUnlock)
        {
            trLock.gameObject.SetActive(false);
        }
        else
        {
            trLock.gameObject.SetActive(true);
        }
        // The sprite is set asynchronously in OnLoadItemAtlas once IconSet finds the atlas holding
        // frameFileName.
        IconSet.Instance().FindAtlasBySpriteName(HeadFrame.dic[_headframeID].frameFileName,
            headFrame_UIsprite, OnLoadItemAtlas);
        headFrameID = _headframeID;
    }

    private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public void OnPressHeadFrame()
    {
        // The first touch position is used when any touch exists; otherwise the mouse position is
        // used.
        Vector3 _pos = Input.mousePosition;
        if (Input.touches.Length > 0)
        {
            _pos = Input.touches[0].position;
        }
        if (On_Click_Event != null)
        {
            On_Click_Event(headFrameID, _pos);
        }
    }
}
