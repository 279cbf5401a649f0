/*
 * Arena defeat screen. ShowPvpLoseFrame opens the frame and calls Init, which shows the player
 * level, the previous best rank, two random upgrade hints, and a resource amount based on level.
 * OnBnClickExit returns the same way as the win screen, but does nothing while
 * GlobalData.isBtnNotWork is set.
 */
using sysaria;

public class FramePvpLose : IFrame
{
    public Elem_UpWayContent _upWayContent;
    public Elem_AttrShowLine _attrLv;
    public Elem_AttrShowLine _attrLastBestRank;
    public UILabel _lbResCount;

    public static void ShowPvpLoseFrame( int nLastBestRank )
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPVPLOSE, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPVPLOSE);
        if( frame != null )
        {
            FramePvpLose loseFrame = (FramePvpLose)frame;
            loseFrame.Init( nLastBestRank );
        }
    }

    public void Init( int nLastBestRank )
    {
        _attrLv.SetValue( PlayerInfo.Instance().playerLevel.ToString(), false );
        _attrLastBestRank.SetValue( nLastBestRank.ToString(), false );

        _upWayContent.RandomUpWay(2);

        // GameDefine.dic must contain id 39. The amount is the player level times its first
        // defineNum. For example, level 30 with 50 per level shows "1500".
        int nPerLevelArenaReward = (int)GameDefine.dic[39].defineNum[0];
        _lbResCount.text = (PlayerInfo.Instance().playerLevel * nPerLevelArenaReward).ToString();
    }

    public void OnBnClickExit()
    {
        // Returns at once while buttons are marked as not working, so nothing is cleared and no
        // level is loaded.
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
        {
            return;
        }
        UnityEngine.Debug.LogWarning("<color=orange>~~发送退出消息~~</color>---");
        PublicHolder.Instance.GlobalData.DisableBtn();
        PublicHolder.Instance.GlobalData.HeroIDList.Clear();
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
        PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        PublicHolder.Instance.GlobalData.EnableBtn();
        GameManager.self.CancelPause();
        // The sprites are cleared and UI objects collected before the return frame id and target
        // scene are set, and LoadLevel is called after both.
        IconSet.Instance().ClearAllSprite();
        CommonUIManager.Instance.CollectGameObject();
        PublicHolder.Instance.GlobalData.isNeedShowStageInfo = false;
        PublicHolder.Instance.GlobalData._idNeedShowFrameAfterBackGame = ID_FRAME.ID_FRAMEARENA;
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        UnityEngine.Application.LoadLevel("Loading");

        ObjectPool.Instance().Clear();

        IFrame battleFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (null != battleFrame)
        {
            battleFrame.Hide();
        }

        Hide();
    }

    void RealSetGameEndInfo()
    {
    }
}
