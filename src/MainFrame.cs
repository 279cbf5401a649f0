/*
 * The main menu frame: it starts the one-time data requests, reopens any screen that a flag in
 * shared GlobalData says is pending, and opens other frames from its buttons. Screens that need
 * dungeon data (stage choice, a single copy, endless mode, the resource/make building) follow one
 * pattern. Subscribe a callback to a MainFrameManager event, removing it first so it is never
 * attached twice, then ask the manager to fetch. When the reply has been applied, the callback
 * detaches itself, shows the target frame through CommonUIManager, sets its back target to the
 * main frame and hides this one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainFrame : IFrame
{
    public string UserName;
    public string PassWord;
    public int TestTimes;
    private int RealTestTimes;
    private int SendTimes;
    private int RecvTimes;
    private DataFormat.ServerInfo ServerInfo;
    private Dictionary<string, DataFormat.ServerInfo> ServerInfoDic = new Dictionary<string, DataFormat.ServerInfo>();
    private List<string> ServerPopListItems = new List<string>();

    private int toProgress;
    private int displayProgress;
    public UIProgressBar loadingProgress;

    public UILabel gold_Label;
    public UILabel diamond_Label;

    private bool isReadToStartGame;

    public Transform trAllBtns;
    public UISprite AllBtn_UIsprite;
    /// <summary>
    /// True while the trAllBtns panel is shown; OnClickShowAllBtns flips it together with the panel
    /// and the button sprite.
    /// </summary>
    private bool isClickAllBtns;

    public delegate void VOIDDELEGATE();
    public VOIDDELEGATE On_GetBestPlayerInfo_Event;

    /// <summary>
    /// Copy id kept between ShowCopyInfo and AfterShowCopyInfo, because the MainFrameManager event
    /// delegates carry no arguments.
    /// </summary>
    private int needShowStageID;

    public int _nShopId = 1;

    public override void OnLoad()
    {
        base.OnLoad();

        PublicHolder.Instance.GlobalData.EnableBtn();

        // Each request is guarded by its own "already fetched or sent" flag, so coming back to the
        // main frame does not send it again.
        if (!PublicHolder.Instance.GlobalData.isGetItemInfo)
        {
            CommonFrameManager.Instance().GetItemInfo();
        }
        if (!PublicHolder.Instance.GlobalData.isGetHeroInfo)
        {
            CommonFrameManager.Instance().GetAllHero();
        }

        if (!PetInfo.Instance()._bIsSendReqGainPetList)
        {
            PetInfo.Instance().Req_GainPetList();
        }

        if (!MainFrameManager.Instance().isGetDungeonInfo)
        {
            MainFrameManager.Instance().GetDungeonInfo();
        }

        // Each pending-screen flag is cleared before it is acted on, so a later OnLoad does not
        // open the same screen a second time.
        if (PublicHolder.Instance.GlobalData.isNeedShowCopyInfo)
        {
            PublicHolder.Instance.GlobalData.isNeedShowCopyInfo = false;
            ShowCopyInfo(CopyInfo.Instance().currentDungeonID);
        }

        if (PublicHolder.Instance.GlobalData.isNeedShowStageInfo)
        {
            PublicHolder.Instance.GlobalData.isNeedShowStageInfo = false;
            StartGame();
        }

        // Any frame ID other than ID_NONE leads to the arena frame. It opens after a 0.5 second
        // delay, run as a coroutine on PublicHolder rather than on this frame.
        if (PublicHolder.Instance.GlobalData._idNeedShowFrameAfterBackGame != ID_FRAME.ID_NONE)
        {
            PublicHolder.Instance.GlobalData._idNeedShowFrameAfterBackGame = ID_FRAME.ID_NONE;
            PublicHolder.Instance.StartCoroutine(DelayToInvoke.DelayToInvokeDo
                (() =>{ OnClickArenaFrame();}, 0.5f));
        }

        if (PublicHolder.Instance.GlobalData.isEndlessFrame == true)
        {
            PublicHolder.Instance.GlobalData.isEndlessFrame = false;
            OnClickEndlessMode();
        }

        if (!LotteryManager.Instance._bFirstReq)
        {
            LotteryManager.Instance.Req_InitLotteryReq();
        }

        if (!RedPointCheckManager.Instance.IsInit)
        {
            RedPointCheckManager.Instance.Init();
        }
    }

    private void OnEnable()
    {
        
    }

    private void OnDestroy()
    {
     
    }

    public void RealChangeGoldAndDia()
    {
        
    }

    /// <summary>
    /// Opens stage choice. If dungeon data is already in GlobalData, only the best-player records
    /// are refreshed and the frame opens on their event. Otherwise the full dungeon info is fetched
    /// and the frame opens on the copy-info event.
    /// </summary>
    public void StartGame()
    {
        if (PublicHolder.Instance.GlobalData.isGetDungeonInfo)
        {
            // The -= before += keeps one subscription if StartGame runs again before the reply
            // arrives.
            MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= OnClickEnterDungeon;
            MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo += OnClickEnterDungeon;
            MainFrameManager.Instance().GetBestPlayerInfo();
        }
        else
        {
            MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= OnClickEnterDungeon;
            MainFrameManager.Instance()._event.On_Get_All_CopyInfo += OnClickEnterDungeon;
            MainFrameManager.Instance().GetDungeonInfo();
        }
    }

    /// <summary>
    /// Detaches from both events because StartGame may have attached it to either one, depending on
    /// which branch ran.
    /// </summary>
    private void OnClickEnterDungeon()
    {
        MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= OnClickEnterDungeon;
        MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= OnClickEnterDungeon;
        // OnStartGame is handed to ShowUI as its callback, so the stage frame is set up from there
        // rather than here.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGECHOOSE, OnStartGame, false);
    }

    private void OnStartGame()
    {
        PublicHolder.Instance.GlobalData.Logger("Enter On Startgame", false);
        IFrame tmpFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGECHOOSE);
        if (null != tmpFrame)
        {
            StageChooseFrame tmpscript = tmpFrame as StageChooseFrame;
            // Setting lastFrame_Id before SetBackBtn makes the back button of the stage frame
            // return to the main frame.
            tmpFrame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
            tmpFrame.SetBackBtn();
            CommonUIManager.Instance.HideMainFrame();
            tmpscript.InitStages();
        }
    }

    private void Ready2StartGame()
    {
        Debug.Log("enter ready2startgame");
        IFrame tmpFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_LOADINGFRAME);
        if (null != tmpFrame)
        {
            LoadingFrame tmpscript = tmpFrame as LoadingFrame;
            tmpscript.ChangeSceneTest("game", 0f);
        }
    }

    /// <summary>
    /// Same two-way fetch as StartGame, but the callback also selects one copy. The id is saved
    /// first because the callback cannot receive it.
    /// </summary>
    public void ShowCopyInfo(int _copyid)
    {
        needShowStageID = _copyid;

        if (PublicHolder.Instance.GlobalData.isGetDungeonInfo)
        {
            MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterShowCopyInfo;
            MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo += AfterShowCopyInfo;
            MainFrameManager.Instance().GetBestPlayerInfo();
        }
        else
        {
            MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= AfterShowCopyInfo;
            MainFrameManager.Instance()._event.On_Get_All_CopyInfo += AfterShowCopyInfo;
            MainFrameManager.Instance().GetDungeonInfo();
        }
    }

    /// <summary>
    /// Unlike OnClickEnterDungeon, this sets up the stage frame directly after ShowUI. It then
    /// calls OnClickChooseCopy with the saved needShowStageID, so the chosen copy is shown at once.
    /// </summary>
    private void AfterShowCopyInfo()
    {
        MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= AfterShowCopyInfo;
        MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterShowCopyInfo;

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGECHOOSE, null, false);
        IFrame tmpFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGECHOOSE);
        if (tmpFrame != null)
        {
            StageChooseFrame tmpscript = tmpFrame as StageChooseFrame;
            tmpFrame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
            tmpFrame.SetBackBtn();
            CommonUIManager.Instance.HideMainFrame();
            tmpscript.InitStages();
            tmpscript.OnClickChooseCopy(needShowStageID);
        }
    }

    /// <summary>
    /// The make-building info is fetched only while MainFrameManager has not yet flagged it as
    /// loaded. After that, the make-building frame opens at once without a request.
    /// </summary>
    public void OnClickShowResourceBtn()
    {
        if (!MainFrameManager.Instance().isGetMakeBuildingInfo)
        {
            MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo -= 
                AfterClickShowMakeBuilding;
            MainFrameManager.Instance()._event.On_Get_Make_BuildingInfo +=
                AfterClickShowMakeBuilding;

            MainFrameManager.Instance().GetMakeBuildingInfo();
        }
        else
        {
            AfterClickShowMakeBuilding();
        }
    }

    private void AfterClickShowMakeBuilding()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_MAKEITEMBUILD, null, false);
    }

    public void OnClickShowBuildingResCreator()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEBUILDRESCREATOR, null, false);
    }

    public void OnClickShowBuildingStorage()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEBUILDSTORAGE, null, false);
    }

    public void OnClickShowBuildingUpgrade()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEBUILDUPGRADE, null, false);
    }

	public void OnClickMailBox()
	{
        FrameMailBox.ShowMailBox();
   
	}

    public void OnClickShop(int nShopId)
    {
        FrameRandomShop.OpenRandomShop(nShopId, true, ID_FRAME.ID_MAINFRAME);
    }

    /// <summary>
    /// Hides this frame, opens the arena frame and records the main frame as the previous frame on
    /// the common frame, so going back returns here.
    /// </summary>
    public void OnClickArenaFrame()
    {
        Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEARENA, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEARENA);
        frame.SetBackBtn();
        CommonUIManager.Instance.commonFrame.lastFrameID = ID_FRAME.ID_MAINFRAME;
    }

    /// <summary>
    /// Gives the resource viewer the current frame of the common frame as its back target, then
    /// hides the main frame.
    /// </summary>
    private void AfterShowResourceFrame()
    {
         IFrame tmpFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_RESOURCEVIEWER);
         if (null != tmpFrame)
         {
             ResourceViewerFrame tmpscript = tmpFrame as ResourceViewerFrame;
             tmpFrame.lastFrame_Id = CommonUIManager.Instance.commonFrame.currentFrameID;
             tmpFrame.SetBackBtn();
             CommonUIManager.Instance.HideMainFrame();
         }
    }

    /// <summary>
    /// Toggles the extra-buttons panel. The sprite names "19a" and "19" mark the open and closed
    /// states of the toggle button.
    /// </summary>
    public void OnClickShowAllBtns()
    {
        if (!isClickAllBtns)
        {
            trAllBtns.gameObject.SetActive(true);
            isClickAllBtns = true;
            AllBtn_UIsprite.spriteName = "19a";
        }
        else
        {
            trAllBtns.gameObject.SetActive(false);
            isClickAllBtns = false;
            AllBtn_UIsprite.spriteName = "19";
        }
    }

    /// <summary>
    /// Uses the manager's cached flag for endless-mode data: with no data yet it subscribes and
    /// requests, otherwise it opens the entry frame directly.
    /// </summary>
    public void OnClickEndlessMode()
    {
        if (!MainFrameManager.Instance().isGetEndlessModeInfo)
        {
            MainFrameManager.Instance()._event.On_Get_Endless_Mode_Info -=
                AfterClickEndlessMode;
            MainFrameManager.Instance()._event.On_Get_Endless_Mode_Info +=
                AfterClickEndlessMode;

            MainFrameManager.Instance().GetEndlessModeInfo();
        }
        else
        {
            AfterClickEndlessMode();
        }
    }

    /// <summary>
    /// Detaching here is harmless on the direct path, where no subscription exists, and stops the
    /// callback running again on a later endless-mode reply.
    /// </summary>
    private void AfterClickEndlessMode()
    {
        MainFrameManager.Instance()._event.On_Get_Endless_Mode_Info -=
                AfterClickEndlessMode;

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ENDLESSENTRY, null, false);
        // A direct cast, so a frame of another type under ID_ENDLESSENTRY throws
        // InvalidCastException instead of yielding null.
        EndlessEntryFrame endless_frame =
            (EndlessEntryFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ENDLESSENTRY);
        endless_frame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
        endless_frame.SetBackBtn();
        CommonUIManager.Instance.HideMainFrame();
    }

    public void OnClickLottery()
    {
        CommonUIManager.Instance.commonFrame.OnBnClickLotter();
    }
}
