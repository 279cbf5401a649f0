/*
 * Sets a circular head icon and its frame from config ids. Each sprite is resolved asynchronously
 * through IconSet and applied in OnLoadItemAtlas. An id missing from its config dictionary only
 * logs a warning and leaves that sprite unchanged.
 */
using UnityEngine;

public class Elem_HeroIconCircle : MonoBehaviour
{
    public UISprite _spHead;
    public UISprite _spFrame;

    #region Init
    public void Init(int nHeadID, int nHeadFrameId)
    {

        if (HeadIcon.dic.ContainsKey(nHeadID))
        {
            IconSet.Instance().FindAtlasBySpriteName(HeadIcon.dic[nHeadID].iconCircleName, _spHead, OnLoadItemAtlas);
        }
        else
        {
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---" + nHeadID + "Cant find in HeadIcon Dic");
        }
        if (HeadFrame.dic.ContainsKey(nHeadFrameId))
        {
            IconSet.Instance().FindAtlasBySpriteName(HeadFrame.dic[nHeadFrameId].frameFileName, _spFrame, OnLoadItemAtlas);
        }
        else
        {
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---" + nHeadFrameId + "Cant find in HeadFrame Dic");
        }
    }

    #endregion

    #region Utility Tool
    /// <summary>
    /// Shared callback for both sprites; it writes to whichever sprite IconSet hands back.
    /// </summary>
    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }
    #endregion
}
