/*
 * Opens the player level-up frame after a 2-second delay. The wait runs as a coroutine on
 * PublicHolder, because this singleton is not a MonoBehaviour. The frame is shown, fetched back,
 * cast and then initialised with the levels and item lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sysaria;

public class PlayerLevelUpManager
{
    private static PlayerLevelUpManager _Instance;
    public static PlayerLevelUpManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new PlayerLevelUpManager();
            }
            return _Instance;
        }
    }

    public void ShowLevelUpFrame(int nCurLv, int nLastLv, List<itemdata> lstShowItem, List<itemdata> lstAddItem)
    {
        // The delay is fixed at 2.0 seconds for every caller.
        PublicHolder.Instance.StartCoroutine(DelayShowFrame(2.0f, nCurLv, nLastLv, lstShowItem, lstAddItem));
    }

    IEnumerator DelayShowFrame(float fDelay, int nCurLv, int nLastLv, List<itemdata> lstShowItem, List<itemdata> lstAddItem)
    {
        yield return new WaitForSeconds(fDelay);

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPLAYERLEVELUP, null, false);
        // Init is called only when GetFrame returns a frame after ShowUI.
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPLAYERLEVELUP);
        if (frame != null)
        {
            FramePlayerLevelUp pFrame = (FramePlayerLevelUp)frame;
            pFrame.Init(nCurLv, nLastLv, lstShowItem, lstAddItem);
        }
    }
}
