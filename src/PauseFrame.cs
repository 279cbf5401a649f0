/*
 * Runs the battle pause panel: it shows the resume, restart and exit buttons, handles their
 * clicks, and plays a 3-2-1-Go countdown before play resumes. The countdown is a chain. Show321
 * starts label3's tweens, and End3, End2, End1 and EndGo each hide the current image and start the
 * next, so they must be called in that order. EndGo and BossWarnEnd both finish through
 * Show321End, which cancels the pause, hides the common frames and hides this panel. Every button
 * handler acts only while GameManager.self.state is pause, and reads the endless and PVP flags to
 * choose where the menus return.
 */
using UnityEngine;
using ClientProvider;

// 战斗暂停界面类，处理战斗暂停期间的操作
public class PauseFrame : IFrame {
	// 唯一实例
	public static PauseFrame Instance;
	// 继续游戏按钮
   	public GameObject cancelPauseBt;
	// 重新开始按钮
   	public GameObject restartBt;
	// 返回按钮
	public GameObject exitToUIBt;

	// 按钮的背景框
	public Transform trPauseBK;
	// 碰撞器
	public Transform trCollider;
	// 数字图片
	public Transform label3;
	public Transform label2;
	public Transform label1;

	// Go
	public Transform trGo;
	// 黑色背景
	public Transform trBlackBackGround;
	// Boss预警
	public Transform bossWarn;

	// Use this for initialization
	void Awake () {
		// Only the first instance to wake becomes Instance; later ones leave it unchanged.
		if(null == Instance)
		{
			Instance = this;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// 按下暂停按钮
    /// </summary>
	public void OnClickPause()
	{  
        UnityEngine.Debug.Log("Click Cancel Pause");
        // Clicks outside the pause state are ignored. When show321 is set, resuming waits until
        // the countdown ends in EndGo. Otherwise the pause is cancelled here directly, with the
        // same three steps as Show321End.
        if (GameManager.self.state == GameState.pause)
        {     
            //  从帅印界面回到游戏
            if (GameManager.self.show321)
                Show321();
            else
           {
               GameManager.self.CancelPause();
               CommonUIManager.Instance.commonFrame.HideAll();

               Hide();
           }          
        }
	}

    /// <summary>
    /// 显示按钮
    /// </summary>
	public void ShowBt()
	{
		// Restores the buttons, their frame and the black backdrop, which Show321 or ShowBossWarn
		// hide.
		cancelPauseBt.SetActive(true);
		restartBt.SetActive(true);
		exitToUIBt.SetActive(true);
		trPauseBK.gameObject.SetActive(true);
		trBlackBackGround.gameObject.SetActive(true);
	}

    /// <summary>
    /// 从暂停界面到对战界面的面板动画
    /// </summary>
	public void Show321()
	{
        // When endDash is set the method returns before touching anything, so no countdown starts
        // and the panel stays as it was.
        if (GameManager.self.endDash) return;
		// 显示3 2 1
		cancelPauseBt.SetActive(false);
		restartBt.SetActive(false);
		exitToUIBt.SetActive(false);
		trPauseBK.gameObject.SetActive(false);
		// The black backdrop stays on during the countdown while the buttons and their frame are
		// hidden.
		trBlackBackGround.gameObject.SetActive(true);
		// Each tween is rewound before being enabled, so a second countdown replays from the start
		// instead of from where the last one stopped.
		label3.GetComponent<TweenScale>().ResetToBeginning();
		label3.GetComponent<TweenScale>().enabled = true;
		label3.GetComponent<TweenAlpha>().ResetToBeginning();	
		label3.GetComponent<TweenAlpha>().enabled = true;
		label3.gameObject.SetActive(true);
	}

    /// <summary>
    /// 显示数字动画，直到数字全部显示完成
    /// </summary>
	public void End3()
	{
		// Hides the 3 and runs the same reset-and-enable sequence on 2; End2 and End1 repeat it
		// for 1 and for Go.
		label3.gameObject.SetActive(false);
		
		label2.GetComponent<TweenScale>().ResetToBeginning();
		label2.GetComponent<TweenScale>().enabled = true;
		label2.GetComponent<TweenAlpha>().ResetToBeginning();	
		label2.GetComponent<TweenAlpha>().enabled = true;
		label2.gameObject.SetActive(true);
	}
	
	public void End2()
	{
		label2.gameObject.SetActive(false);
		label1.GetComponent<TweenScale>().ResetToBeginning();
		label1.GetComponent<TweenScale>().enabled = true;
		label1.GetComponent<TweenAlpha>().ResetToBeginning();	
		label1.GetComponent<TweenAlpha>().enabled = true;
		label1.gameObject.SetActive(true);
	}
	
	public void End1()
	{
		label1.gameObject.SetActive(false);
		trGo.GetComponent<TweenAlpha>().ResetToBeginning();	
		trGo.GetComponent<TweenAlpha>().enabled = true;
		trGo.GetComponent<TweenScale>().ResetToBeginning();
		trGo.GetComponent<TweenScale>().enabled = true;
		trGo.gameObject.SetActive(true);
	}

    /// <summary>
    /// 显示Go动画完成时，执行的操作
    /// </summary>
	public void EndGo()
	{
		trGo.gameObject.SetActive(false);
        // The start-dash UI is shown before the pause is cancelled, and player control is restored
        // last.
        if (CheckStartDash())
        {
            BattleFrame battleFrame = (BattleFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
            battleFrame.ShowStartDashUI();
        }
        Show321End();
        GameManager.Instance.RealStartPlayerCanControl();
	}

    /// <summary>
    /// 无尽模式下，判断是否有自动使用的加速道具
    /// </summary>
    /// <returns></returns>
    bool CheckStartDash() {
        // Returns true at most once per run. In endless mode the first check sets
        // startDashChecked, so later calls return false even if the item is still there.
        if (GameManager.self.isEndlessMode != 1)
            return false;
        if (!GameManager.self.startDashChecked)
        {
            GameManager.self.startDashChecked = true;
            foreach (var iteminfo in PlayerInfo.Instance().playerItemsDic.Values)
            {
                // True only for an entry with itemID 2 that is marked for auto use and has a count
                // above zero; a count of zero does not qualify.
                if (iteminfo.itemID == 2 && iteminfo.isAutoUse && iteminfo.itemCount > 0)
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 暂停界面结束的操作
    /// </summary>
	public void Show321End()
	{
        GameManager.self.CancelPause();
        // 关闭所有界面
        CommonUIManager.Instance.commonFrame.HideAll();
        
        Hide();
	}

    /// <summary>
    /// 打开死亡加速界面
    /// </summary>
    public void ShowDeadDash()
    {
    }
    /// <summary>
    /// 按下重新开始游戏按钮
    /// </summary>
	public void OnClickRestart()
	{
        if (GameManager.self.state == GameState.pause)
        {
            // Reports the pause exit with the player id and the copy's pause-exit id before any
            // local state is cleared.
            ClientAssistant.Instance().Game_Pause_Exit((uint)PlayerInfo.Instance().playerId, CopyInfo.Instance().GetPauseExitID(), true);
            PublicHolder.Instance.GlobalData.HeroIDList.Clear();
            PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
            PublicHolder.Instance.GlobalData.killBossIDList.Clear();  

            PublicHolder.Instance.GlobalData.EnableBtn();

            GameManager.self.CancelPause();
            // Chooses which screen to show after returning. Endless is checked before PVP here,
            // while OnClickExitToUI checks PVP first. With both flags at 1, restart goes to the
            // endless frame and exit goes to the arena.
            if (GameManager.self.isEndlessMode == 1)
            {
                PublicHolder.Instance.GlobalData.isEndlessFrame = true;
            }
            else if (GameManager.self.isPVPMode == 1)
            {
                PublicHolder.Instance.GlobalData._idNeedShowFrameAfterBackGame = ID_FRAME.ID_FRAMEARENA;
            }
            else
            {
                PublicHolder.Instance.GlobalData.isNeedShowCopyInfo = true;
            }

            IconSet.Instance().ClearAllSprite();
            CommonUIManager.Instance.CollectGameObject();
            PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
            // 进入loading界面前，应该清空所有object
            ObjectPool.Instance().Clear();

            Application.LoadLevel("Loading");

            // The battle frame is looked up after LoadLevel is called, and is hidden only if one
            // is returned.
            IFrame battleFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);

            if (null != battleFrame)
                battleFrame.Hide();
	        Hide();
        }
	}
	
    /// <summary>
    /// 按按返回任意界面的按钮
    /// </summary>
	public void OnClickExitToUI()
	{
        if (GameManager.self.state == GameState.pause)
        {
            ClientAssistant.Instance().Game_Pause_Exit((uint)PlayerInfo.Instance().playerId, CopyInfo.Instance().GetPauseExitID(), true);

            // Unlike restart, this path does not clear the hero and kill lists, and it returns
            // through GameManager.self.ExitToUI instead of loading the Loading scene.
            if (GameManager.self.isPVPMode == 1)
            {
                PublicHolder.Instance.GlobalData._idNeedShowFrameAfterBackGame = ID_FRAME.ID_FRAMEARENA;
            }
            else if (GameManager.self.isEndlessMode == 1) 
            {
                PublicHolder.Instance.GlobalData.isEndlessFrame = true;
            }
            else
            {
                PublicHolder.Instance.GlobalData.isNeedShowStageInfo = true;
            }
            GameManager.self.ExitToUI();
            CommonUIManager.Instance.commonFrame.HideAll();
            // The copy's mode flags are reset only after the return screen has been chosen from
            // GameManager's flags.
            CopyInfo.Instance().isPVPMode = false;
            CopyInfo.Instance().isEndlessMode = false;
	        Hide();
        }
	}
	
    /// <summary>
    /// 显示BOSS预警的面板
    /// </summary>
	public void ShowBossWarn()
	{
		// Hides the buttons, their frame, the collider and both black backdrops, so the warning
		// plays on its own.
		cancelPauseBt.SetActive(false);
		restartBt.SetActive(false);
		exitToUIBt.SetActive(false);
		trPauseBK.gameObject.SetActive(false);
		trCollider.gameObject.SetActive(false);
		trBlackBackGround.gameObject.SetActive(false);
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
	                               
		bossWarn.gameObject.SetActive(true);
		
		// Rewinding to time 0 restarts the clip if it was left partway through.
		bossWarn.gameObject.animation["Warning_Animation"].time = 0;
		bossWarn.gameObject.animation.Play("Warning_Animation");
		// BossWarnEnd is scheduled after the length, in seconds, of the Animation component's
		// default clip.
		Invoke("BossWarnEnd",bossWarn.gameObject.animation.clip.length);
	}

    /// <summary>
    /// 显示BOSS预警面板的操作
    /// </summary>
	public void BossWarnEnd()
	{
		bossWarn.gameObject.SetActive(false);
		// Turns the collider back on, since ShowBossWarn switched it off, then ends the pause
		// before checking for a boss story.
		trCollider.gameObject.SetActive(true);
		Show321End();
		GameManager.self.CheckBossStory();	 
	}
}
