/*
 * Runs the defeat results screen. It shows the current level with zero score and experience,
 * reveals the exit buttons at once and fills _upWay with two random entries. Both exit buttons
 * send Game_Pause_Exit to the server and then clear the shared battle state and load the Loading
 * scene aimed at MainFrame. Unlike the victory screen, they leave copy progress untouched and
 * differ only in which info flag they set.
 */
using UnityEngine;

public class GameLoseFrame : IFrame
{
    public UILabel playerLevel_UIlabel;
    public UILabel resultSocre_UIlabel;
    public UILabel playerExp_UIlabel;
    public UITable heroInfoTable_UItable;
    public Transform trOnceMore;
    public Transform trComeBack;
    public Elem_UpWayContent _upWay;

    /// <summary>
    /// No server response is read here. The level comes from PlayerInfo, and the buttons appear at
    /// once because there is no animation to wait for.
    /// </summary>
    public void RealSetGameEndInfo()
    {
        playerLevel_UIlabel.text = PlayerInfo.Instance().playerLevel.ToString();
        playerExp_UIlabel.text = "0";

        resultSocre_UIlabel.text = "0";
        CanClickBack();

        _upWay.RandomUpWay(2);
    }



    public void CanClickBack()
    {
        trOnceMore.gameObject.SetActive(true);
        trComeBack.gameObject.SetActive(true);
    }
    #region Btn Event
    public void OnClickBackBtn()
    {
        // Clicks are ignored while the global button lock is set.
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;
        Debug.LogWarning("<color=orange>[Warning]</color>---~~发送退出消息~~");
        // The exit message carries the player id and CopyInfo's pause-exit id. It is sent before
        // any local state is cleared.
        ClientProvider.ClientAssistant.Instance().
            Game_Pause_Exit((uint)PlayerInfo.Instance().playerId,
            CopyInfo.Instance().GetPauseExitID(), true);
        PublicHolder.Instance.GlobalData.DisableBtn();
        PublicHolder.Instance.GlobalData.HeroIDList.Clear();
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
        PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        PublicHolder.Instance.GlobalData.EnableBtn();
        GameManager.self.CancelPause();
        PublicHolder.Instance.GlobalData.isNeedShowStageInfo = true;
        IconSet.Instance().ClearAllSprite();
        CommonUIManager.Instance.CollectGameObject();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        // The target scene is stored just above so the Loading scene knows to continue to
        // MainFrame.
        Application.LoadLevel("Loading");
        ObjectPool.Instance().Clear();
        IFrame mainFrame =
           CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (null != mainFrame)
        {
            mainFrame.Hide();
        }
        this.Hide();
    }

    /// <summary>
    /// This matches OnClickBackBtn except that it sets isNeedShowCopyInfo instead of
    /// isNeedShowStageInfo.
    /// </summary>
    public void OnClickReStartBtn()
    {
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;
        Debug.LogWarning("<color=orange>[Warning]</color>---~~发送退出消息~~");
        ClientProvider.ClientAssistant.Instance().
            Game_Pause_Exit((uint)PlayerInfo.Instance().playerId,
            CopyInfo.Instance().GetPauseExitID(), true);
        PublicHolder.Instance.GlobalData.DisableBtn();
        PublicHolder.Instance.GlobalData.HeroIDList.Clear();
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
        PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        PublicHolder.Instance.GlobalData.EnableBtn();
        GameManager.self.CancelPause();
        PublicHolder.Instance.GlobalData.isNeedShowCopyInfo = true;
        IconSet.Instance().ClearAllSprite();
        CommonUIManager.Instance.CollectGameObject();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        Application.LoadLevel("Loading");
        ObjectPool.Instance().Clear();
        IFrame mainFrame =
           CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (null != mainFrame)
        {
            mainFrame.Hide();
        }
        this.Hide();
    }
    #endregion
}
