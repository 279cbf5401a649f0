/*
 * Shows an item's detail panel, plus an obtain-route panel that can slide out beside it. InitFrame
 * writes the item id and state into the ItemDetailManager singleton and puts both panels back at
 * trDefault. In OBTAINROUTE state it requests dungeon data and blocks clicks until
 * AfterGetCopyInfo fills the route panel. The route button toggles both panels between their
 * default and target positions with a 0.3 s move and fade. Choosing a copy saves the loaded frames
 * in the frame queue, hides them all and opens the stage detail frame, which gets a back target.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDetailFrame : IFrame
{
    public Transform trEquipDetailTarget;
    public Transform trObtainRouteTarget;
    public Transform trDefault;

    public Elem_EquipItemFrame_EquipDetail equipDetail;
    public Elem_EquipItemFrame_ObtainRouteDetail obtainRouteDetail;

    bool isShowObtainRoute = false;
    bool isInit = false;
    /// <summary>
    /// Frame the stage detail screen should return to; ID_NONE makes AfterShowStage use this frame
    /// instead.
    /// </summary>
    ID_FRAME _ManualLastFrameId = ID_FRAME.ID_NONE;
    /// <summary>
    /// Shared gate for the route button and copy choice, false while dungeon data loads and for 0.4
    /// s after each toggle.
    /// </summary>
    bool canClick = true;

    public override void OnLoad()
    {
        // Reset so OnActive does not call InitEquipDetail before InitFrame has run at least once
        // after loading.
        isInit = false;
        base.OnLoad();
    }

    protected override void OnActive(bool active)
    {
        base.OnActive(active);

        //咋先打开关闭之后重新打开界面会显示上一次动画最后的状态
        if(active && isInit)
        {
            equipDetail.InitEquipDetail();
        }
    }

    public void InitFrame(int _itemID, ItemDetailState _state, ID_FRAME manualFrameId = ID_FRAME.ID_NONE)
    {
        ItemDetailManager.Instance().itemID = _itemID;
        ItemDetailManager.Instance().state = _state;

        // Both panels start stacked at trDefault with the route panel hidden, so each InitFrame
        // begins collapsed whatever state the last use left.
        equipDetail.transform.position = trDefault.position;
        obtainRouteDetail.transform.position = trDefault.position;
        obtainRouteDetail.gameObject.SetActive(false);

        canClick = true;
        isShowObtainRoute = false;

        _ManualLastFrameId = manualFrameId;

        if (_ManualLastFrameId == ID_FRAME.ID_NONE)
        {
            // Opening without a manual return frame drops any frame snapshots queued by earlier
            // copy choices.
            CommonFrameManager.Instance().currentFrameInfoQueue.Clear();
        }

        equipDetail.InitEquipDetail();
        isInit = true;

        if(_state == ItemDetailState.OBTAINROUTE)
        {
            // Stays false until AfterGetCopyInfo runs, so neither the toggle nor a copy choice
            // works before route data exists.
            canClick = false;

            // Only fetches full copy info the first time; once it is held, best-player info is
            // requested instead. Either event ends in AfterGetCopyInfo.
            if (!PublicHolder.Instance.GlobalData.isGetDungeonInfo)
            {
                // Removing before adding keeps one subscription when InitFrame runs again before
                // the callback fires.
                MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= AfterGetCopyInfo;
                MainFrameManager.Instance()._event.On_Get_All_CopyInfo += AfterGetCopyInfo;

                MainFrameManager.Instance().GetDungeonInfo();
            }
            else
            {
                MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterGetCopyInfo;
                MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo += AfterGetCopyInfo;

                MainFrameManager.Instance().GetBestPlayerInfo();
            }
        }
    }
    //---------------------------------------------------------------------动画过渡----------------------------------------------------------------------

    public void OnClickShowObtainRouteBtn()
    {
        if (!canClick)
        {
            return;
        }

        if (ItemDetailManager.Instance().state == ItemDetailState.OBTAINROUTE)
        {
            if (!isShowObtainRoute)
            {
                // The panel is deactivated while its TweenAlpha is set and reset, then reactivated
                // so the fade runs from the new from value.
                obtainRouteDetail.gameObject.SetActive(false);
                obtainRouteDetail.GetComponent<TweenAlpha>().from = 0;
                obtainRouteDetail.GetComponent<TweenAlpha>().to = 1;
                obtainRouteDetail.GetComponent<TweenAlpha>().ResetToBeginning();
                obtainRouteDetail.GetComponent<TweenAlpha>().enabled = true;
                obtainRouteDetail.gameObject.SetActive(true);

                iTween.MoveTo(equipDetail.gameObject, iTween.Hash("position", trEquipDetailTarget.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(obtainRouteDetail.gameObject, iTween.Hash("position", trObtainRouteTarget.position, "time", 0.3f, "easetype", iTween.EaseType.linear));

                isShowObtainRoute = true;
            }
            else
            {
                obtainRouteDetail.gameObject.SetActive(false);
                obtainRouteDetail.GetComponent<TweenAlpha>().from = 1;
                obtainRouteDetail.GetComponent<TweenAlpha>().to = 0;
                obtainRouteDetail.GetComponent<TweenAlpha>().ResetToBeginning();
                obtainRouteDetail.GetComponent<TweenAlpha>().enabled = true;
                obtainRouteDetail.gameObject.SetActive(true);

                iTween.MoveTo(equipDetail.gameObject, iTween.Hash("position", trDefault.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(obtainRouteDetail.gameObject, iTween.Hash("position", trDefault.position, "time", 0.3f, "easetype", iTween.EaseType.linear));

                isShowObtainRoute = false;
            }

            // The 0.4 s lock outlasts the 0.3 s moves, so a second click cannot reverse the panels
            // mid-animation.
            canClick = false;
            Invoke("SetCanClick", 0.4f);
        }
    }

    void SetCanClick()
    {
        canClick = true;
    }

    //---------------------------------------------------------------------按钮点击----------------------------------------------------------------------

    public void OnClickBackBtn()
    {
        // Back only collapses an open route panel; it leaves the frame shown and does not touch
        // canClick.
        if(isShowObtainRoute)
        {
            obtainRouteDetail.gameObject.SetActive(false);
            obtainRouteDetail.GetComponent<TweenAlpha>().from = 1;
            obtainRouteDetail.GetComponent<TweenAlpha>().to = 0;
            obtainRouteDetail.GetComponent<TweenAlpha>().ResetToBeginning();
            obtainRouteDetail.GetComponent<TweenAlpha>().enabled = true;
            obtainRouteDetail.gameObject.SetActive(true);

            iTween.MoveTo(equipDetail.gameObject, iTween.Hash("position", trDefault.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(obtainRouteDetail.gameObject, iTween.Hash("position", trDefault.position, "time", 0.3f, "easetype", iTween.EaseType.linear));

            isShowObtainRoute = false;
        }
    }

    public void OnClickCloseBtn()
    {
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();

        Hide();
    }

    void OnClickChooseCopy(int _copyID)
    {
        if (!canClick)
        {
            return;
        }

        ItemDetailManager.Instance().needShowCopyID = _copyID;

        // The loaded frames are saved before every one of them is hidden below.
        CommonFrameManager.Instance().currentFrameInfoQueue.Enqueue(new CurrentFrameInfos(CommonUIManager.Instance.m_LoadedFrame));

        foreach (KeyValuePair<ID_FRAME, IFrame> kv in CommonUIManager.Instance.m_LoadedFrame)
        {
            kv.Value.Hide();
        }

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGEDETAIL, AfterShowStage, false);
    }
    //---------------------------------------------------------------------回调----------------------------------------------------------------------

    void AfterGetCopyInfo()
    {
        // Both handlers are removed because InitFrame may have subscribed to either event.
        MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= AfterGetCopyInfo;
        MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterGetCopyInfo;

        obtainRouteDetail.InitObtainRouteDetail(OnClickChooseCopy);
        canClick = true;
    }

    void AfterShowStage()
    {
        IFrame stageDetailFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGEDETAIL);

        if (null != stageDetailFrame)
        {
            StageDetailFrame _stageDetailFrame = stageDetailFrame as StageDetailFrame;

            // With manualFrameId ID_NONE the stage screen's back target is ID_ITEMDETAIL; with a
            // manual id it goes straight to that frame.
            if (_ManualLastFrameId != ID_FRAME.ID_NONE)
            {
                _stageDetailFrame.lastFrame_Id = _ManualLastFrameId;
            }
            else
            {
                _stageDetailFrame.lastFrame_Id = ID_FRAME.ID_ITEMDETAIL;
            }
            
            _stageDetailFrame.SetBackBtn();
            _stageDetailFrame.SetStageInfo(ItemDetailManager.Instance().needShowCopyID);
            CommonUIManager.Instance.commonFrame.HideMenuBtn();
        }
    }
}
