/*
 * Runs the victory results screen. SetGameEndInfo stores the server response, and
 * RealSetGameEndInfo reads it, writes player and copy progress into PlayerInfo and CopyInfo, and
 * starts three Invoke-driven sequences: a score count-up, star reveals and best-record texts. Each
 * sequence sets its own flag when done, and Update waits for all three flags before showing the
 * two exit buttons. The drop-item prefab loads asynchronously, and OnLoadItem puts each award both
 * in the table and in TreasureInfo. Both exit buttons clear shared battle lists, mark the copy
 * cleared and load the Loading scene aimed at MainFrame; they differ only in which info flag they
 * raise.
 */
using UnityEngine;
using DataFormat;

public class GameEndFrame : IFrame
{
    public Transform[] trStars;
    public Transform trNoStarMessage;
    public Transform trBestRecord;
    public Transform[] trBestRecordTexts;
    public Transform trWinText;
    public UILabel playerLevel_UIlabel;
    public UILabel resultSocre_UIlabel;
    public UILabel playerExp_UIlabel;
    public UITable dropItemTable_UItable;

    private float leftTime;
    private int killMonster;
    private int deadHero;
    private float allHeroHp;
    private float gameSocre;
    /// <summary>
    /// Starts as an empty response until SetGameEndInfo replaces it with the server's one.
    /// </summary>
    private sysaria.end_intdung_resp endGameAck = new sysaria.end_intdung_resp();
    public Transform trOnceMore;
    public Transform trComeBack;
    /// <summary>
    /// ShowStar reveals trStars[showStarNum] and advances showStarNum until it reaches starNum.
    /// </summary>
    private int starNum = 1;
    private int showStarNum = 1;
    private bool isStarEnd = false;
    private int resultScore;
    private int onetime_socre;
    /// <summary>
    /// The number of steps in the score count-up. It must not be zero, because RealSetGameEndInfo
    /// divides the score by it.
    /// </summary>
    public int targetTimes = 1;
    private int realscore;
    private int realTimes;
    /// <summary>
    /// The delay in seconds between count-up steps.
    /// </summary>
    public float scoreInvokeTime = 0.1f;
    /// <summary>
    /// Completion flags for the score, star and best-record sequences. Update acts once all three
    /// are true.
    /// </summary>
    private bool isScoreEnd = false;
    private bool isBestRecordEnd = false;

    private int bestRecordTextShowNum;

    void Start()
    {
        // Button input is re-enabled when the frame starts.
        PublicHolder.Instance.GlobalData.EnableBtn();
    }

    // Update is called once per frame
    void Update()
    {
        if (isScoreEnd && isStarEnd && isBestRecordEnd)
        {
            // The flags are cleared before CanClickBack, so the buttons are revealed once rather
            // than every frame.
            isStarEnd = false;
            isScoreEnd = false;
            isBestRecordEnd = false;
            CanClickBack();
        }
    }

    /// <summary>
    /// This only stores the response. RealSetGameEndInfo must be called afterward for anything to
    /// be shown or recorded.
    /// </summary>
    public void SetGameEndInfo(sysaria.end_intdung_resp stAck)
    {
        endGameAck = stAck;
    }

    #region Real sysaria.end_intdung_resp Info
    public void RealSetGameEndInfo()
    {
        resultScore = (int)endGameAck.score;
        // Integer division can leave a remainder, so the final ShowScore step prints the exact
        // resultScore. For example, score 1003 with targetTimes 10 gives steps 100, 200, ..., 1000
        // and then 1003.
        onetime_socre = resultScore / targetTimes;
        realscore = onetime_socre;
        realTimes = 1;
        ShowScore();
        playerLevel_UIlabel.text = endGameAck.level.ToString();
        playerExp_UIlabel.text = endGameAck.addexp.ToString();
        PlayerInfo.Instance().playerExp = (int)endGameAck.exp;
        PlayerInfo.Instance().SetPlayerLevel((int)endGameAck.level);

        // Above one star, the score must reach copyLevelPoint[copystar - 1]. If it falls short,
        // the no-star message is shown and the star and record sequences are marked finished
        // without playing. For example, copystar 3 with score 8000 against a threshold of 9000
        // shows no stars.
        if (endGameAck.copystar > 1)
        {
            if (resultScore >=
                CopyConfig.dic[(int)endGameAck.copyid].copyLevelPoint[(int)endGameAck.copystar - 1])
            {
                starNum = (int)endGameAck.copystar;
                showStarNum = 0;
                ShowStar();
                CheckHighScore();
                // The <= comparison means the stored star count is only ever raised, never
                // lowered.
                if (CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].stars <= (int)endGameAck.copystar)
                    CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].stars = (int)endGameAck.copystar;
                
            }
            else
            {
                ShowNoStarMessage();
                // Both flags are set here because neither ShowStar nor CheckHighScore runs on this
                // path.
                isStarEnd = isBestRecordEnd = true;
            }
        }
        else
        {
            starNum = (int)endGameAck.copystar;
            showStarNum = 0;
            ShowStar();
            CheckHighScore();
            if (CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].stars <= (int)endGameAck.copystar)
                CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].stars = (int)endGameAck.copystar;
        }

        // OnLoadItem runs once the SingleItem prefab has loaded and builds the drop list from
        // endGameAck.
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", OnLoadItem, null);
    }

    /// <summary>
    /// Each call reveals one star and schedules the next call after that star's animation clip
    /// length. When starNum is zero or below, the first call ends the sequence at once.
    /// </summary>
    private void ShowStar()
    {
        if (showStarNum < starNum)
        {
            trStars[showStarNum].gameObject.SetActive(true);
            AnimationClip clip = trStars[showStarNum].gameObject.animation.clip;
            float animateLoading = clip.length;
            showStarNum++;
            // Invoke looks the method up by its name string, so renaming ShowStar requires
            // changing this string too.
            Invoke("ShowStar", animateLoading);
        }
        else
        {
            isStarEnd = true;
        }
    }

    private void ShowNoStarMessage()
    {
        trNoStarMessage.gameObject.SetActive(true);
    }

    private void CheckHighScore()
    {
        // Best records are kept per copy and per star count. A score beats the record only if it
        // is strictly greater, and the first score for a star count always becomes the record.
        if (CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].copyStarDic.ContainsKey((int)endGameAck.copystar))
        {
            if (resultScore >
                CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].copyStarDic[(int)endGameAck.copystar].bestRecord)
            {
                CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].copyStarDic[(int)endGameAck.copystar].bestRecord =
                    resultScore;
                trWinText.gameObject.SetActive(false);
                trBestRecord.gameObject.SetActive(true);
                bestRecordTextShowNum = 0;
                // The text sequence waits for the record banner's own animation clip to finish.
                Invoke("ShowBestRecordText", trBestRecord.gameObject.animation.clip.length);
            }
            else
            {
                SetBestRecordEnd();
            }
        }
        else
        {
            // A new CopyStarInfo entry is created for this star count, so the score counts as a
            // new record.
            CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].copyStarDic[(int)endGameAck.copystar] =
                new CopyStarInfo((int)endGameAck.copystar);
            CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].copyStarDic[(int)endGameAck.copystar].bestRecord =
                resultScore;
            trWinText.gameObject.SetActive(false);
            trBestRecord.gameObject.SetActive(true);
            bestRecordTextShowNum = 0;
            Invoke("ShowBestRecordText", trBestRecord.gameObject.animation.clip.length);
        }
    }

    void ShowBestRecordText()
    {
        // Indices 0 to 2 are shown in turn, so trBestRecordTexts needs at least three entries.
        // Each next step waits for the clip length of the text just shown.
        if (bestRecordTextShowNum > 2)
        {
            SetBestRecordEnd();
        }
        else
        {
            trBestRecordTexts[bestRecordTextShowNum].gameObject.SetActive(true);
            Invoke("ShowBestRecordText", trBestRecordTexts[bestRecordTextShowNum].gameObject.animation.clip.length);
            bestRecordTextShowNum++;
        }


    }

    private void SetBestRecordEnd()
    {
        isBestRecordEnd = true;
    }

    private void ShowScore()
    {
        // A step happens each time this is called while realTimes is at most targetTimes. The call
        // after the last step writes the exact total and ends the sequence.
        if (realTimes <= targetTimes)
        {
            resultSocre_UIlabel.text = realscore.ToString();
            realscore += onetime_socre;
            realTimes++;
            Invoke("ShowScore", scoreInvokeTime);
        }
        else
        {
            resultSocre_UIlabel.text = resultScore.ToString();
            isScoreEnd = true;
        }
    }

    public void CanClickBack()
    {
        trOnceMore.gameObject.SetActive(true);
        trComeBack.gameObject.SetActive(true);
    }
    #endregion

    #region Resource Loaded Event
    private void OnLoadHero(Object assert, object arg)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---某消息字段没用了，所以如果你看到了这句话，说明还是有需要的地方？！");
    }

    private void OnLoadItem(Object assert, object arg)
    {
        // Entries with item id 0 or below are skipped. Every other entry becomes a cell in the
        // table and is added to the inventory with its count.
        for (int i = 0; i < endGameAck.itemaward.Count; i++)
        {
            Debug.Log("the end item id is " + endGameAck.itemaward[i].itemid.ToString());
            if (endGameAck.itemaward[i].itemid > 0)
            {
                GameObject dropItemPrefabObj = NGUITools.AddChild(dropItemTable_UItable.gameObject, assert as GameObject);
                dropItemPrefabObj.SetActive(true);
                SingleItem tmpSingleItem = dropItemPrefabObj.GetComponent<SingleItem>();
                tmpSingleItem.InitItem((int)endGameAck.itemaward[i].itemid, (int)endGameAck.itemaward[i].itemnum,
                    null, false);
                TreasureInfo.Instance().AddItem((int)endGameAck.itemaward[i].itemid, (int)endGameAck.itemaward[i].itemnum);
            }
        }
        // Reposition runs once after all children are added, so the table lays out the full list.
        dropItemTable_UItable.Reposition();
    }
    #endregion

    #region Btn Event
    public void OnClickBackBtn()
    {
        // Clicks are ignored while the global button lock is set.
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;
        ObjectPool.Instance().Clear();
        PublicHolder.Instance.GlobalData.DisableBtn();
        PublicHolder.Instance.GlobalData.HeroIDList.Clear();
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
        PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        PublicHolder.Instance.GlobalData.EnableBtn();
        GameManager.self.CancelPause();
        // The copy is marked cleared on exit rather than when results arrive.
        CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].isCleared = true;
        // When the first entry of copyAfter is 0, the whole chapter group of this copy is also
        // marked clear.
        if (CopyConfig.dic[(int)endGameAck.copyid].copyAfter[0] == 0)
        {
            CopyInfo.Instance().chapterInfoDic[CopyConfig.dic[(int)endGameAck.copyid].copyGroupId].isClear = true;
        }
        PublicHolder.Instance.GlobalData.isNeedShowStageInfo = true;
        IconSet.Instance().ClearAllSprite();
        CommonUIManager.Instance.CollectGameObject();
        // The target scene must be set before the Loading scene is loaded, since it is stored on
        // the shared global data.
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        Application.LoadLevel("Loading");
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
        ObjectPool.Instance().Clear();
        PublicHolder.Instance.GlobalData.DisableBtn();
        PublicHolder.Instance.GlobalData.HeroIDList.Clear();
        PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
        PublicHolder.Instance.GlobalData.killBossIDList.Clear();
        PublicHolder.Instance.GlobalData.EnableBtn();
        GameManager.self.CancelPause();
        CopyInfo.Instance().copyInfoDic[(int)endGameAck.copyid].isCleared = true;
        if (CopyConfig.dic[(int)endGameAck.copyid].copyAfter[0] == 0)
        {
            CopyInfo.Instance().chapterInfoDic[CopyConfig.dic[(int)endGameAck.copyid].copyGroupId].isClear = true;
        }
        PublicHolder.Instance.GlobalData.isNeedShowCopyInfo = true;
        IconSet.Instance().ClearAllSprite();
        CommonUIManager.Instance.CollectGameObject();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        Application.LoadLevel("Loading");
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
