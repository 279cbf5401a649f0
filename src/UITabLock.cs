/*
 * Locks a tab until the player reaches unLockLevel. Awake compares against the player's level
 * once, then shows or hides the lock overlay and disables the tab's collider while it is locked.
 */
using UnityEngine;

[RequireComponent(typeof(UIToggle))]
public class UITabLock : MonoBehaviour
{
    public Transform trLock;
    public int unLockLevel;

    bool isNeedShowToolTip;

    /// <summary>
    /// The check runs only here, so a level gained later takes effect only when the component is
    /// created again.
    /// </summary>
    void Awake()
    {
        if (unLockLevel <= PlayerInfo.Instance().playerLevel)
        {
            trLock.gameObject.SetActive(false);
            collider.enabled = true;
            isNeedShowToolTip = false;
        }
        else
        {
            trLock.gameObject.SetActive(true);
            collider.enabled = false;
            isNeedShowToolTip = true;
        }
    }

    public void OnClickLock()
    {
        // An unlocked tab returns at once. A locked one formats unLockLevel into the tooltip text
        // shown at the mouse position.
        if (!isNeedShowToolTip) return;

        Vector3 mouseClickPos = Input.mousePosition;
        ToolTipManager.instance.ShowToolTips(string.Format(Localization.Get("xuyaoshengjijidi"), unLockLevel), mouseClickPos);
    }
}
