/*
 * Represents one head-icon cell. On initialization it stores the icon ID and an optional callback,
 * loads the square icon sprite through IconSet and picks the frame sprite from the icon's color. A
 * click reports the stored ID to the callback.
 */
using UnityEngine;
using DataFormat;

public class HeadIconChoose : MonoBehaviour
{
    public UISprite headIcon_UIsprite;
    public UISprite headFrame_UIsprite;

    private int iconID;
    public delegate void INTDELEGATE(int iconID);
    public INTDELEGATE Choose_Event;
    public void InitHeadIcon(int _iconID, INTDELEGATE _choose_event = null)
    {
        Choose_Event = null;
        Choose_Event = _choose_event;
        iconID = _iconID;
        // If the ID is missing from HeadIcon.dic, both sprites are left unchanged. The ID and
        // callback are still stored, so a click still reports that ID.
        if (HeadIcon.dic.ContainsKey(iconID))
        {
            IconSet.Instance().FindAtlasBySpriteName
                (HeadIcon.dic[iconID].iconSquareName, headIcon_UIsprite, OnLoadItemAtlas);
            // The frame sprite name is Head_Frame followed by the color number. For example, color
            // 2 gives Head_Frame2.
            headFrame_UIsprite.spriteName = "Head_Frame"+HeadIcon.dic[iconID].iconSquareColor.ToString();
        }
    }


    private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public void OnClickHeadIcon()
    {
        if (Choose_Event != null)
            Choose_Event(iconID);
    }
}
