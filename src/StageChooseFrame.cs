/*
 * Shows one chapter's stage panel at a time, for either normal or elite difficulty. The player can
 * page between chapters with left and right arrows, switch difficulty, and send a chosen copy on
 * to the stage detail frame. InitStages must run first: it picks a starting copy, and AddStage
 * then reads the chapter bounds, sets the difficulty state and requests that chapter's prefab.
 * Loaded panels are cached by AfterAddStage; every later navigation hides all cached panels, then
 * either re-shows the target panel or requests it. The current chapter ids live on the CopyInfo
 * singleton, and this frame changes them in place, so other code reading them sees the last
 * chapter viewed here.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageChooseFrame : IFrame {

    //当前的chapterid，导航用
    [HideInInspector]
    public int chapterIndex;
    //当前关卡
    private int stageID;
    public UILocalize chapterName_UIlocalize;
    public Transform stageParent;
    //普通按钮
    public Transform trNormalBtn_Choose;
    public Transform trNormalBtn_Unchoose;
    //精英按钮
    public Transform trEliteBtn_Choose;
    public Transform trEliteBtn_Unchoose;
    //左右按钮
    public Transform trLeftBtn;
    public Transform trRightBtn;
    //普通难度章节信息
    private Dictionary<int, GameObject> chapterDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Keeps the cached chapter ids so navigation can loop over them and hide every loaded panel
    /// before showing one.
    /// </summary>
    private List<int> chapterIDList = new List<int>();
    /// <summary>
    /// Chapter bounds are copied from CopyInfo only in AddStage; later changes in CopyInfo are not
    /// seen until AddStage runs again.
    /// </summary>
    private int minChapterID_Normal;
    private int maxChapterID_Normal;
    //精英难度章节信息
    private int minChapterID_Ellite;
    private int maxChapterID_Ellite;
    /// <summary>
    /// Selects which current chapter id (normal or elite) the arrows and the cache lookup use.
    /// </summary>
    private Stage_State state;

    /// <summary>
    /// Set by OnClickChooseCopy and read later by AfterClickChooseStage after the detail frame has
    /// loaded; stays 0 until a copy is picked.
    /// </summary>
    public int m_choosenCopyID = 0;

    void Start() {
    }


    public void InitStages() {
        // A currentDungeonID of 1 starts at the copy after the highest cleared normal one, e.g. if
        // 7 is the highest cleared, stageID becomes 8; any other value is used directly as the
        // copy id.
        if (CopyInfo.Instance().currentDungeonID == 1)//第一次进入该界面
        {
            stageID = CopyInfo.Instance().GetMaxClearedNormalCopyID() + 1;
            AddStage();
        } else {
            stageID = CopyInfo.Instance().currentDungeonID;
            AddStage();
        }

    }

    private void AddStage() {
        // The label is turned off and on again, so the re-enable makes UILocalize apply the new
        // key.
        chapterName_UIlocalize.key = CopyConfig.dic[stageID].copyGroupName;
        chapterName_UIlocalize.gameObject.SetActive(false);
        chapterName_UIlocalize.gameObject.SetActive(true);
        minChapterID_Normal = CopyInfo.Instance().GetMinChapterID_Normal();
        maxChapterID_Normal = CopyInfo.Instance().GetMaxChapterID_Normal();
        minChapterID_Ellite = CopyInfo.Instance().GetMinChapterID_Ellite();
        maxChapterID_Ellite = CopyInfo.Instance().GetMaxChapterID_Ellite();
        // A copyType of 1 opens the normal view; any other type opens the elite view.
        if (CopyConfig.dic[stageID].copyType == 1) {
            state = Stage_State.Normal;
            // Arrows are only hidden here, never shown, so they keep their earlier state
            // otherwise; because of the else-if, a chapter that is both the minimum and the
            // maximum only loses its left arrow at this step.
            if (CopyInfo.Instance().currentNormalChapterID <= minChapterID_Normal) {
                trLeftBtn.gameObject.SetActive(false);
            } else if (CopyInfo.Instance().currentNormalChapterID >= maxChapterID_Normal) {
                trRightBtn.gameObject.SetActive(false);
            }
            trNormalBtn_Choose.gameObject.SetActive(true);
            trNormalBtn_Unchoose.gameObject.SetActive(false);
            trEliteBtn_Choose.gameObject.SetActive(false);
            trEliteBtn_Unchoose.gameObject.SetActive(true);
            // The right arrow stays hidden while the current chapter is not cleared, so the player
            // cannot page past an unfinished chapter.
            if (!CopyInfo.Instance().CheckCurrentChapterIsCleared(CopyInfo.Instance().currentNormalChapterID)) {
                trRightBtn.gameObject.SetActive(false);
            }
            // The prefab name is "Stage" plus the chapter id (chapter 3 gives "Stage3"), loaded
            // from "UI"; the chapter id is passed along so the callback knows where to cache the
            // result.
            ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentNormalChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentNormalChapterID);
        } else {
            state = Stage_State.Ellite;
            if (CopyInfo.Instance().currentEliteChapterID <= minChapterID_Ellite) {
                trLeftBtn.gameObject.SetActive(false);
            } else if (CopyInfo.Instance().currentEliteChapterID >= maxChapterID_Ellite) {
                trRightBtn.gameObject.SetActive(false);
            }
            trNormalBtn_Choose.gameObject.SetActive(false);
            trNormalBtn_Unchoose.gameObject.SetActive(true);
            trEliteBtn_Choose.gameObject.SetActive(true);
            trEliteBtn_Unchoose.gameObject.SetActive(false);
            if (!CopyInfo.Instance().CheckCurrentChapterIsCleared(CopyInfo.Instance().currentEliteChapterID)) {
                trRightBtn.gameObject.SetActive(false);
            }
            ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentEliteChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentEliteChapterID);
        }
    }

    /// <summary>
    /// Load callback; arg is the boxed chapter id. When the asset is null nothing is cached, so the
    /// next visit to that chapter requests it again.
    /// </summary>
    void AfterAddStage(UnityEngine.Object assert, object arg) {
        int chapterID = (int)arg;
        if (null != assert) {
            GameObject go = NGUITools.AddChild(stageParent.gameObject, (GameObject)assert);
            go.SetActive(true);
            // The panel's stage buttons report clicks through OnClickChooseCopy with the copy id.
            go.GetComponent<StageInfomations>().InitAllStages(OnClickChooseCopy);

            // The dictionary entry is overwritten, but the id is appended to the list on every
            // successful load.
            chapterDic[chapterID] = go;
            chapterIDList.Add(chapterID);
        }
    }

    public void OnClickChooseCopy(int _copyid) {
        // The warning is shown only when the copy is uncleared, is a branch copy, and its chapter
        // is not yet cleared; in all other cases the detail frame opens at once.
        if (CopyInfo.Instance().copyInfoDic[_copyid].isCleared == false &&
            CopyInfo.Instance().CheckCurrentCopyIsBranch(_copyid) &&
             CopyInfo.Instance().chapterInfoDic[CopyInfo.Instance().GetCopyChapterID(_copyid)].isClear == false) {
            //弹出提示框
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWARNING, AfterLoadChooseFrame, false);
            m_choosenCopyID = 0;
            // The id is stored before returning, because the warning's confirm button later
            // reaches AfterClickConfirmBtn, which depends on it.
            m_choosenCopyID = _copyid;
            return;
        } else {
            m_choosenCopyID = 0;
            m_choosenCopyID = _copyid;
            AfterClickConfirmBtn();
            return;
        }
    }

    /// <summary>
    /// Runs once the warning frame is shown and wires AfterClickConfirmBtn as its confirm action,
    /// with null for the second callback.
    /// </summary>
    void AfterLoadChooseFrame() {
        IFrame IFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWARNING);
        if (null != IFrame) {
            ChooseWarningFrame frame = IFrame as ChooseWarningFrame;
            frame.InitFrame("Hint", "Choose_Route_Hint", AfterClickConfirmBtn, null);
        }
    }
    void AfterClickConfirmBtn() {
        // AfterClickChooseStage runs after the detail frame has been shown.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGEDETAIL, AfterClickChooseStage, false);
    }

    void AfterClickChooseStage() {
        // Both frames are looked up through the manager; if either is missing, nothing happens and
        // this frame stays visible.
        IFrame IFrameStageDetail = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGEDETAIL);
        IFrame IFrameStageChoose = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGECHOOSE);
        if (null != IFrameStageDetail && null != IFrameStageChoose) {
            StageDetailFrame frame = IFrameStageDetail as StageDetailFrame;
            StageChooseFrame frame1 = IFrameStageChoose as StageChooseFrame;
            // Back on the detail frame returns to this frame's id; the detail frame is filled with
            // the chosen copy before this frame hides.
            IFrameStageDetail.lastFrame_Id = frame1.m_id;
            IFrameStageDetail.SetBackBtn();
            frame.SetStageInfo(m_choosenCopyID);
            frame1.Hide();
        }
    }

    /// <summary>
    /// Steps back one chapter. It returns at once at the lower bound and hides the left arrow when
    /// the target is the lower bound, e.g. with a minimum of 1, moving from 3 to 2 keeps the arrow
    /// and moving from 2 to 1 hides it.
    /// </summary>
    public void OnClickShowLeftStage() {
        if (state == Stage_State.Normal) {
            if (CopyInfo.Instance().currentNormalChapterID <= minChapterID_Normal) {
                return;
            } else if (CopyInfo.Instance().currentNormalChapterID - 1 <= minChapterID_Normal) {
                trLeftBtn.gameObject.SetActive(false);
            }
            // After moving back there is always a later chapter, so the right arrow is shown
            // without a clearance check.
            trRightBtn.gameObject.SetActive(true);
            CopyInfo.Instance().currentNormalChapterID -= 1;
            string chaptername = CopyInfo.Instance().GetCurrentChapterName(CopyInfo.Instance().currentNormalChapterID);
            chapterName_UIlocalize.key = chaptername;
            chapterName_UIlocalize.gameObject.SetActive(false);
            chapterName_UIlocalize.gameObject.SetActive(true);
            // Every cached panel is hidden first, so at most one chapter panel is visible.
            for (int i = 0; i < chapterIDList.Count; i++) {
                chapterDic[chapterIDList[i]].SetActive(false);
            }
            // A cached panel is re-shown without another load request; otherwise AfterAddStage
            // adds and caches it when the load finishes.
            if (chapterDic.ContainsKey(CopyInfo.Instance().currentNormalChapterID)) {
                chapterDic[CopyInfo.Instance().currentNormalChapterID].SetActive(true);
                return;
            }
            ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentNormalChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentNormalChapterID);
        } else {
            if (CopyInfo.Instance().currentEliteChapterID <= minChapterID_Ellite) {
                return;
            } else if (CopyInfo.Instance().currentEliteChapterID - 1 <= minChapterID_Ellite) {
                trLeftBtn.gameObject.SetActive(false);
            }
            trRightBtn.gameObject.SetActive(true);
            CopyInfo.Instance().currentEliteChapterID -= 1;
            string chaptername = CopyInfo.Instance().GetCurrentChapterName(CopyInfo.Instance().currentEliteChapterID);
            chapterName_UIlocalize.key = chaptername;
            chapterName_UIlocalize.gameObject.SetActive(false);
            chapterName_UIlocalize.gameObject.SetActive(true);
            for (int i = 0; i < chapterIDList.Count; i++) {
                chapterDic[chapterIDList[i]].SetActive(false);
            }
            if (chapterDic.ContainsKey(CopyInfo.Instance().currentEliteChapterID)) {
                chapterDic[CopyInfo.Instance().currentEliteChapterID].SetActive(true);
                return;
            }
            ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentEliteChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentEliteChapterID);
        }
    }

    /// <summary>
    /// Steps one chapter forward. The upper bound is checked first, then the next chapter's open
    /// level. The result of the clearance check decides whether the right arrow shows.
    /// </summary>
    public void OnClickShowRightStage() {
        if (state == Stage_State.Normal) {
            if (CopyInfo.Instance().currentNormalChapterID >= maxChapterID_Normal) {
                return;
            } else if (CopyInfo.Instance().chapterInfoDic[CopyInfo.Instance().currentNormalChapterID + 1].chapterOpenLevel > PlayerInfo.Instance().playerLevel) {
                MessageBox.instance.ShowMessage(string.Format(Localization.Get("ToolTip_Text_HeroSlot"), CopyInfo.Instance().chapterInfoDic[CopyInfo.Instance().currentNormalChapterID + 1].chapterOpenLevel), 2.0f);
                return;
            } else if (CopyInfo.Instance().currentNormalChapterID + 1 >= maxChapterID_Normal) {
                trRightBtn.gameObject.SetActive(false);
            }
            CopyInfo.Instance().currentNormalChapterID += 1;
            // After the move, the right arrow is set from the new chapter's clearance, and this
            // check comes after the upper-bound hide.
            if (!CopyInfo.Instance().CheckCurrentChapterIsCleared(CopyInfo.Instance().currentNormalChapterID)) {
                trRightBtn.gameObject.SetActive(false);
            } else {
                trRightBtn.gameObject.SetActive(true);
            }
            // A chapter has just been left behind on the left, so the left arrow is always shown.
            trLeftBtn.gameObject.SetActive(true);
            string chaptername = CopyInfo.Instance().GetCurrentChapterName(CopyInfo.Instance().currentNormalChapterID);
            chapterName_UIlocalize.key = chaptername;
            chapterName_UIlocalize.gameObject.SetActive(false);
            chapterName_UIlocalize.gameObject.SetActive(true);
            for (int i = 0; i < chapterIDList.Count; i++) {
                chapterDic[chapterIDList[i]].SetActive(false);
            }
            if (chapterDic.ContainsKey(CopyInfo.Instance().currentNormalChapterID)) {
                chapterDic[CopyInfo.Instance().currentNormalChapterID].SetActive(true);
                return;
            }
            ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentNormalChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentNormalChapterID);
        } else {
            if (CopyInfo.Instance().currentEliteChapterID >= maxChapterID_Ellite) {
                return;
            } else if (CopyInfo.Instance().chapterInfoDic[CopyInfo.Instance().currentEliteChapterID + 1].chapterOpenLevel > PlayerInfo.Instance().playerLevel) {
                // The elite branch uses a different message key with no level number formatted in.
                MessageBox.instance.ShowMessage(Localization.Get("tishi_dengjibuzu"), 2.0f);
                return;
            } else if (CopyInfo.Instance().currentEliteChapterID + 1 >= maxChapterID_Ellite) {
                trRightBtn.gameObject.SetActive(false);
            }
            // The shared CopyInfo elite chapter id is changed before the panel is loaded, so it
            // already points to the new chapter.
            CopyInfo.Instance().currentEliteChapterID += 1;
            if (!CopyInfo.Instance().CheckCurrentChapterIsCleared(CopyInfo.Instance().currentEliteChapterID)) {
                trRightBtn.gameObject.SetActive(false);
            } else {
                trRightBtn.gameObject.SetActive(true);
            }
            trLeftBtn.gameObject.SetActive(true);
            string chaptername = CopyInfo.Instance().GetCurrentChapterName(CopyInfo.Instance().currentEliteChapterID);
            chapterName_UIlocalize.key = chaptername;
            chapterName_UIlocalize.gameObject.SetActive(false);
            chapterName_UIlocalize.gameObject.SetActive(true);
            for (int i = 0; i < chapterIDList.Count; i++) {
                chapterDic[chapterIDList[i]].SetActive(false);
            }
            if (chapterDic.ContainsKey(CopyInfo.Instance().currentEliteChapterID)) {
                chapterDic[CopyInfo.Instance().currentEliteChapterID].SetActive(true);
                return;
            }
            ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentEliteChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentEliteChapterID);
        }
    }

    //点击普通难度按钮
    public void OnClickNormalBtn() {
        // Clicking the difficulty that is already selected does nothing, so the cached panels are
        // not hidden again.
        if (state == Stage_State.Normal) {
            return;
        }

        trNormalBtn_Choose.gameObject.SetActive(true);
        trNormalBtn_Unchoose.gameObject.SetActive(false);
        trEliteBtn_Choose.gameObject.SetActive(false);
        trEliteBtn_Unchoose.gameObject.SetActive(true);
        state = Stage_State.Normal;
        // The arrows are rebuilt from the bounds because the other difficulty may have left them
        // in any state.
        if (CopyInfo.Instance().currentNormalChapterID <= minChapterID_Normal) {
            trLeftBtn.gameObject.SetActive(false);
        } else {
            trLeftBtn.gameObject.SetActive(true);
        }
        if (CopyInfo.Instance().currentNormalChapterID >= maxChapterID_Normal) {
            trRightBtn.gameObject.SetActive(false);
        } else {
            trRightBtn.gameObject.SetActive(true);
        }
        // The clearance check runs last, so its result is what finally decides the right arrow,
        // whatever the upper-bound test set.
        if (!CopyInfo.Instance().CheckCurrentChapterIsCleared(CopyInfo.Instance().currentNormalChapterID)) {
            trRightBtn.gameObject.SetActive(false);
        } else {
            trRightBtn.gameObject.SetActive(true);
        }
        string chaptername = CopyInfo.Instance().GetCurrentChapterName(CopyInfo.Instance().currentNormalChapterID);
        chapterName_UIlocalize.key = chaptername;
        chapterName_UIlocalize.gameObject.SetActive(false);
        chapterName_UIlocalize.gameObject.SetActive(true);
        // The panels from the other difficulty are hidden here too, since both difficulties share
        // the cache.
        for (int i = 0; i < chapterIDList.Count; i++) {
            chapterDic[chapterIDList[i]].SetActive(false);
        }
        if (chapterDic.ContainsKey(CopyInfo.Instance().currentNormalChapterID)) {
            chapterDic[CopyInfo.Instance().currentNormalChapterID].SetActive(true);
            return;
        }
        ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentNormalChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentNormalChapterID);
    }

    //点击精英难度按钮
    public void OnClickElliteBtn() {
        if (state == Stage_State.Ellite) {
            return;
        } else if (!CopyInfo.Instance().copyInfoDic[14].isCleared) {
            MessageBox.instance.ShowMessage(Localization.Get("qingxiantongguandiyizhang"), 2.0f);
            return;
        }

        trNormalBtn_Choose.gameObject.SetActive(false);
        trNormalBtn_Unchoose.gameObject.SetActive(true);
        trEliteBtn_Choose.gameObject.SetActive(true);
        trEliteBtn_Unchoose.gameObject.SetActive(false);
        state = Stage_State.Ellite;
        // The elite arrows are rebuilt from the elite bounds saved in AddStage.
        if (CopyInfo.Instance().currentEliteChapterID <= minChapterID_Ellite) {
            trLeftBtn.gameObject.SetActive(false);
        } else {
            trLeftBtn.gameObject.SetActive(true);
        }
        if (CopyInfo.Instance().currentEliteChapterID >= maxChapterID_Ellite) {
            trRightBtn.gameObject.SetActive(false);
        } else {
            trRightBtn.gameObject.SetActive(true);
        }
        // As in the normal case, the right arrow depends on whether the current elite chapter is
        // cleared.
        if (!CopyInfo.Instance().CheckCurrentChapterIsCleared(CopyInfo.Instance().currentEliteChapterID)) {
            trRightBtn.gameObject.SetActive(false);
        } else {
            trRightBtn.gameObject.SetActive(true);
        }
        string chaptername = CopyInfo.Instance().GetCurrentChapterName(CopyInfo.Instance().currentEliteChapterID);
        chapterName_UIlocalize.key = chaptername;
        chapterName_UIlocalize.gameObject.SetActive(false);
        chapterName_UIlocalize.gameObject.SetActive(true);
        for (int i = 0; i < chapterIDList.Count; i++) {
            chapterDic[chapterIDList[i]].SetActive(false);
        }
        // A cached elite panel is re-shown; otherwise it is requested and cached when loaded.
        if (chapterDic.ContainsKey(CopyInfo.Instance().currentEliteChapterID)) {
            chapterDic[CopyInfo.Instance().currentEliteChapterID].SetActive(true);
            return;
        }
        ResourceManager.MyResMgr.AddRequest("Stage" + CopyInfo.Instance().currentEliteChapterID.ToString(), "UI", AfterAddStage, CopyInfo.Instance().currentEliteChapterID);
    }
}
