/*
 * Arena victory screen. ShowPvPWinFrame opens the frame and calls Init, which fills in the level
 * and rank values, requests the SingleItem prefab with the reward list as its argument, hides the
 * best-rank marker and exit button, and plays the animation. RealSetGameEndInfo later shows the
 * exit button, and the marker if Init flagged a new best. OnBnClickExit clears battle state in
 * GlobalData, sets the arena frame as the one to show on return, and loads the Loading level with
 * MainFrame stored as the target scene.
 */
using System;
using System.Collections.Generic;
using sysaria;

public class FramePvPWin : IFrame
{
    public Elem_AttrShowLine _attrLv;
    public Elem_AttrShowLine _attrLastBestRank;
    public Elem_AttrShowLine _attrCurNewRank;
    public UnityEngine.Transform _trBestRank;
    public UnityEngine.Transform _trBtnExit;
    public UITable _tableItems;

    /// <summary>
    /// Set by Init: true only when nIsCreateNewHistory is 1. Read by RealSetGameEndInfo.
    /// </summary>
    private bool _bShowBestEffect = false;

    public static void ShowPvPWinFrame( int nCurRank, int nLastBestRank, int nIsCreateNewHistory, 
        List<sysaria.itemdata> lstReward )
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPVPWIN, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPVPWIN);
        if( frame != null )
        {
            FramePvPWin winFrame = (FramePvPWin)frame;
            winFrame.Init( nCurRank, nLastBestRank, nIsCreateNewHistory, lstReward );
        }
    }

    public void Init( int nCurRank, int nLastBestRank, int nIsCreateNewHistory, List<itemdata> lstReward )
    {
        _attrLv.SetValue( PlayerInfo.Instance().playerLevel.ToString(), false );
        _attrLastBestRank.SetValue( nLastBestRank.ToString(), false );
        _attrCurNewRank.SetValue( nCurRank.ToString(), false );

        // The reward list travels as the request argument and comes back as arg in
        // OnLoadRewardList.
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", OnLoadRewardList, lstReward);

        _trBestRank.gameObject.SetActive( false );
        if( nIsCreateNewHistory == 1 )
            _bShowBestEffect = true;
        else
            _bShowBestEffect = false;
        _trBtnExit.gameObject.SetActive( false );
        animation.Play();
    }

    /// <summary>
    /// Entries with an itemid of 0 or less are skipped. Every other entry becomes a child of the
    /// table, and Reposition lays the children out once after all are added. For example, [(0, 5),
    /// (1001, 2)] adds one item.
    /// </summary>
    private void OnLoadRewardList( UnityEngine.Object assert, System.Object arg )
    {
        List<itemdata> lstData = (List<itemdata>)arg;
        for( int i = 0; i < lstData.Count; ++i )
        {
            UnityEngine.Debug.Log( "the end item id is " + (int)lstData[i].itemid );
            if( (int)lstData[i].itemid > 0 )
            {
                UnityEngine.GameObject go = NGUITools.AddChild( _tableItems.gameObject, (UnityEngine.GameObject)assert );
                go.SetActive(true);
                go.GetComponent<SingleItem>().InitItem((int)lstData[i].itemid, (int)lstData[i].itemnum);
            }
        }
        _tableItems.Reposition();
    }

    public void OnBnClickExit()
    {
        UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---点击退出！！！！！！！！！！！！！");
        // The GlobalData lists are cleared between DisableBtn and EnableBtn.
        PublicHolder.Instance.GlobalData.DisableBtn();
        PublicHolder.Instance.GlobalData.HeroIDList.Clear();
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
        PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        PublicHolder.Instance.GlobalData.EnableBtn();
        GameManager.self.CancelPause();
        PublicHolder.Instance.GlobalData.isNeedShowStageInfo = false;
        // The return frame id and the target scene name are set before LoadLevel is called. The
        // object pool is cleared and the battle frame hidden after the call.
        PublicHolder.Instance.GlobalData._idNeedShowFrameAfterBackGame = ID_FRAME.ID_FRAMEARENA;

        IconSet.Instance().ClearAllSprite();
        CommonUIManager.Instance.CollectGameObject();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        UnityEngine.Application.LoadLevel( "Loading" );

        ObjectPool.Instance().Clear();

        IFrame battleFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (null != battleFrame)
        {
            battleFrame.Hide();
        }

        Hide();
    }

    public void RealSetGameEndInfo()
    {
        _trBtnExit.gameObject.SetActive( true );
        _trBestRank.gameObject.SetActive( _bShowBestEffect );
        UnityEngine.Debug.Log("asdfasdfas");
    }
}
