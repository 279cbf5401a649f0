/*
 * Runs the endless run mode. A lazily created singleton holds the score, distance and scene-cycle
 * state, picks each next scene from UnlimitedModeConfig, and swaps the level's layers when the
 * scene changes. Init must run first: it resets the counters, stores the scene and start position,
 * and subscribes to GameManager events, which are unhooked again on exit to the UI. A scene change
 * runs ChangeEnelessScene_PreLoad, which queues the old layer children and selects and loads the
 * next configuration. ChangeEnlessScene_Change then runs a coroutine that rebuilds the layers and
 * waits on the shared _bPreLoadIsEnd flag before placing the ground. Normal and reward scenes
 * alternate through the rewardScene flag, and the class also spawns floating buffs, tallies scores
 * and keeps auto-use item choices in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnlimitedModeMgr
{
    /// <summary>单例实例</summary>
    private static UnlimitedModeMgr _Instance;
    /// <summary>
    /// Scene set by Init; every scene, buff and layer call goes through it, so it must be set
    /// before any of them run.
    /// </summary>
    public MyScene _myScene;
    /// <summary>
    /// 事件
    /// </summary>
    public UnlimitedModeMgrEvent _event = new UnlimitedModeMgrEvent();

    /// <summary>
    /// Id of the UnlimitedModeConfig entry chosen for the current scene; score ratios, buff rules
    /// and music all read their settings from this entry, so it must hold a valid id before they
    /// are called.
    /// </summary>
    public int UnlimitedModeConfigId;
    public int sceneLevel;//1,2,3,4,5每个场景重复次数
    public int endlessLoopNum = 1;//场景的轮回次数
    /// <summary>
    /// Overwritten in Init with the highest sceneLevel found in the config, so this initializer
    /// matters only before Init.
    /// </summary>
    public int maxSceneLevel = 5;
    public int rewardSceneId;
    /// <summary>
    /// True after a normal scene is picked, meaning the next GetEndlessScene call loads
    /// rewardSceneId instead of picking; that call sets it false again, so normal and reward scenes
    /// alternate.
    /// </summary>
    private bool rewardScene;
    private List<UnlimitedModeConfig> myEndlessScene = new List<UnlimitedModeConfig>();
    /// <summary>
    /// Candidates of this type are left out of each pick in GetEndlessScene, so the same type is
    /// not picked twice in a row; 0 after Init.
    /// </summary>
    private int lastSceneType = 0;//上一个场景的类型

    private int leftProb;//场景跳进概率

    /// <summary>
    /// Written here and through IsInChangingScene; UnlimitedModeMgrEvent sets it true and false
    /// around a scene change.
    /// </summary>
    private bool _bIsInChangingScene = false;
    /// <summary>
    /// Set true once the next scene's CSV data has been read, either at once or in a coroutine;
    /// ChangeEnlessScene_ChangeCroutine waits on it before placing the ground and clears it when
    /// done.
    /// </summary>
    private bool _bPreLoadIsEnd = false;

    /// <summary>
    /// Player start position captured in Init; layer restarts anchor their last end point at its x.
    /// </summary>
    public Vector3 _tmpStartPos = Vector3.zero;
    /// <summary>
    /// Distance added up each time boss mode starts, taken from GameManager.curDistance;
    /// CalcDistanceToMeter adds the pending endlessCurDis to it.
    /// </summary>
    public float _fTotalDistance = 0.0f;
    public Vector3 _posNextSceneAppear = Vector3.zero;

    /// <summary>
    /// Children of the old scene's layers, filled by DestroyAllSceneObj and destroyed by
    /// DestroyDealyList once the new layers are in place.
    /// </summary>
    List<GameObject> _lstDelayDestroyLastScene = new List<GameObject>();

    public float endlessCurDis;//无限跑酷里程
    public int endlessDisScore;//无限跑酷模式里程加分
    public int endlesKilTotalScore;//无限跑酷模式击杀加分
    public int endlesKilBossScore;//无限跑酷模式击杀Boss加分
    /// <summary>
    /// Total shown on screen, rebuilt by UpdateShowScore from the other score fields.
    /// </summary>
    public int endlessShowScore;
    public int endlessTotalCombosScore;//无限跑酷Combos和其他加分

    public int endlessPickUpScoreItemScore;//获得殉葬品加分

    /// <summary>
    /// Item ids chosen by CheckEndlessAutoUseItem and reported to the server by SendUseEndlessItem,
    /// which empties it.
    /// </summary>
    public List<int> endlessUsedItem = new List<int>();    

    /// <summary>
    /// Kill bonus percent and amount, set only from item 5 in CheckAddKilScoreItem; both are reset
    /// to 0 at the start of each check.
    /// </summary>
    public int endlessKilAddPer;
    public int endlessKilAddNum;

    /// <summary>
    /// Score, coin and exp bonus percentages summed by CheckAddKilScoreItem over the qualifying
    /// items.
    /// </summary>
    public int endlessTotalScoreAddPre;
    public int endlessTotalCoinAddPer;
    public int endlessTotalExpAddPer;

    /// <summary>本地保存的是否会自动使用的商店使用道具的开关情况</summary>
    List<int> _lstLocalSaveAutoUseItemId = new List<int>();

    List<int> _myEndlessSceneProbSection = new List<int>();

    /// <summary>单例实例</summary>
    public static UnlimitedModeMgr Instance
    {
        get
        {
            // Created on first access and never replaced, so every caller shares this object and
            // its state lasts until Init resets it.
            if (_Instance == null)
            {
                _Instance = new UnlimitedModeMgr();

            }
            return _Instance;
        }
    }

    /// <summary>正在换场景中(从跑酷结束到进入新场景并开始跑阶段)</summary>
    public bool IsInChangingScene
    {
        get
        {
            return _bIsInChangingScene;
        }
        set
        {
            _bIsInChangingScene = value;
        }
    }

    /// <summary>昨天无尽跑酷距离(单位：米)</summary>
    int _nBestDistanceYesterday = 0;
    /// <summary>昨天无尽跑酷距离(单位：米)</summary>
    public int BestDistYesterday
    {
        get
        {
            return _nBestDistanceYesterday;
        }
    }

    /// <summary>今天无尽跑酷距离(单位：米)</summary>
    int _nBestDistanceToday = 0;
    /// <summary>今天无尽跑酷距离(单位：米)</summary>
    public int BestDistToday
    {
        get
        {
            return _nBestDistanceToday;
        }
    }

    /// <summary>最佳无尽距离英雄</summary>
    int _nBestDistanceTargetHero;
    /// <summary>最佳无尽距离英雄</summary>
    public int BestDistTargetHero
    {
        get
        {
            return _nBestDistanceTargetHero;
        }
    }

    /// <summary>目标无尽玩家头像框Id</summary>
    int _nBestTargetHeroFrameId;
    /// <summary>目标无尽玩家头像框Id</summary>
    public int BestTargetHeroFrameId
    {
        get
        {
            return _nBestTargetHeroFrameId;
        }
    }

    /// <summary>目标无尽玩家头像Id</summary>
    int _nBestTargetHeroHeadId;
    /// <summary>目标无尽玩家头像Id</summary>
    public int BestTargetHeroHeadId
    {
        get
        {
            return _nBestTargetHeroHeadId;
        }
    }

    /// <summary>最佳无尽英雄名字</summary>
    string _strBestTargetHeroName;
    /// <summary>最佳无尽英雄名字</summary>
    public string BestTargetHeroName
    {
        get
        {
            return _strBestTargetHeroName;
        }
    }

    int _nRandomItemId = 0;
    public int RandomItemId
    {
        get
        {
            return _nRandomItemId;
        }
    }

    /// <summary>
    /// Cached portal component; null until the first ShowPortal load completes, and null again
    /// after an exit to the UI.
    /// </summary>
    EndlessPortalAI _portalObj;

    /// <summary>初始化场景切换数据</summary>
    /// <param name="myScene"></param>
    public void Init(MyScene myScene)
    {
        endlessCurDis = 0;
        endlessDisScore = 0;
        endlesKilTotalScore = 0;
        endlesKilBossScore = 0;
        endlessShowScore = 0;
        endlessTotalCombosScore = 0;
        endlessPickUpScoreItemScore = 0;
        _tmpStartPos = GameManager.Instance.startPosition.position;
        _myScene = myScene;
        // Reset to 0 so the loop below can find the highest sceneLevel in the config; for example,
        // levels 1 to 5 give 5.
        maxSceneLevel = 0;
        endlessLoopNum = 1;
        sceneLevel = 0;
        rewardScene = false;
        _bIsInChangingScene = false;
        lastSceneType = 0;
        _fTotalDistance = 0.0f;
        _lstDelayDestroyLastScene.Clear();
        // Reads entries keyed 1 through Count, so the config ids are expected to run from 1
        // without gaps.
        for (int i = 1; i <= UnlimitedModeConfig.dic.Count; ++i)
        {
            if (maxSceneLevel < UnlimitedModeConfig.dic[i].sceneLevel)
            {
                maxSceneLevel = UnlimitedModeConfig.dic[i].sceneLevel;
            }
        }

        // These handlers are removed in _event__eventOnExitToUI; each Init adds them once more, so
        // Init and an exit to the UI are expected to come in pairs.
        GameManager.Instance._event._eventOnExitToUI += this._event__eventOnExitToUI;
        GameManager.Instance._event._eventOnEnterBossMode += this._event__eventOnEnterBossMode;
    }

    #region BaseFunction

    #region 浮空物品

    /// <summary>
    /// 生成浮空物品
    /// </summary>
    public void Action_GenerateFloatBuff()
    {
        // No floating buffs spawn in reward scenes.
        if (GameManager.self.isRewardScene == false)
        {
            //关卡生成浮空物品个数判断
            if (_myScene.curFloatBuffNum < UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffNum)
            {
                // Type 1 spaces buffs by time since lastFBTime, and type 2 by player x distance
                // since lastFBX; both use unlimitedModeBuffTypePram as the gap, so type 1 with 5
                // tries again once 5 seconds have passed.
                if (UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffType == 1)
                {
                    if (Time.time > _myScene.lastFBTime + UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffTypePram)
                    {
                        GenerateUnlimitedFloatBuff();
                    }
                }
                else if (UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffType == 2)
                {
                    if (GameManager.self.curPlayer.transform.position.x > _myScene.lastFBX + UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffTypePram)
                    {
                        GenerateUnlimitedFloatBuff();
                    }
                }
            }
        }
    }

    #endregion

    #region get set

    /// <summary>增加里程加分</summary>
    public void AddDisScore()
    {
        // Banks the distance run so far at the current loop's multiplier and clears it, so later
        // distance scores at whatever endlessLoopNum is current then; for example, 120 × ratio 2 ×
        // loop 3 adds 720.
        endlessDisScore += (int)(endlessCurDis * UnlimitedModeConfig.dic[UnlimitedModeConfigId].raceScoreRatio * endlessLoopNum);
        endlessCurDis = 0.0f;
    }

    /// <summary>更新无限跑酷分数</summary>
    public void UpdateShowScore()
    {
        try
        {
            // Includes the distance not yet banked by AddDisScore, using the same formula as
            // GenerateCurDistanceScore. Any exception, such as a missing config id, is logged and
            // the event calls are skipped.
            endlessShowScore = (int)(endlesKilTotalScore
                              + endlesKilBossScore
                              + endlessTotalCombosScore
                              + endlessPickUpScoreItemScore
                              + endlessDisScore
                              + endlessCurDis * UnlimitedModeConfig.dic[UnlimitedModeConfigId].raceScoreRatio * endlessLoopNum);

            // Each event fires only when it has handlers.
            if (GlobalDelegate.Instacne().On_Endless_Score_Change_Event != null)
                GlobalDelegate.Instacne().On_Endless_Score_Change_Event();

            if (GlobalDelegate.Instacne().On_Endless_Level_Change_Event != null)
                GlobalDelegate.Instacne().On_Endless_Level_Change_Event();

            if (GlobalDelegate.Instacne().On_Endless_Coin_Change_Event != null)
                GlobalDelegate.Instacne().On_Endless_Coin_Change_Event();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("<color=red>[Warning]</color>---" + ex.Message);
        }
    }

    /// <summary>增加击杀得分</summary>
    /// <param name="addScore"></param>
    public void AddElsKTalSco(int addScore)
    {
        endlesKilTotalScore += addScore;
    }

    /// <summary>无限模式增加击杀boss得分</summary>
    /// <param name="nAddScore">增加击杀boss得分</param>
    public void AddEndlessKillBossScore(int nAddScore)
    {
        endlesKilBossScore += nAddScore;
    }

    /// <summary>增加获得殉葬物加速得分</summary>
    /// <param name="nScore"></param>
    public void AddGainScoreItemScore(int nScore)
    {
        endlessPickUpScoreItemScore += nScore;
    }

    /// <summary>计算当前无限距离</summary>
    /// <returns>current distance</returns>
    public float CalcDistanceToMeter()
    {
        // The sum is multiplied by 10 to give meters; for example, 30 + 4.5 gives 345.
        return (_fTotalDistance + endlessCurDis) * 10;
    }

    /// <summary>获取当前层级（这里理解为关卡大层）</summary>
    /// <returns></returns>
    public int GetCurFloorLv()
    {
        // Counts levels across loops: with maxSceneLevel 5, loop 3 and sceneLevel 2, the floor is
        // 2 + 5 × 2 = 12.
        return (sceneLevel + maxSceneLevel * (endlessLoopNum - 1));
    }

    /// <summary>计算当前里程得分</summary>
    /// <returns></returns>
    public int GenerateCurDistanceScore()
    {
        // Same distance formula as UpdateShowScore, but nothing is stored.
        return (int)(endlessDisScore + endlessCurDis * UnlimitedModeConfig.dic[UnlimitedModeConfigId].raceScoreRatio * endlessLoopNum);
    }

    /// <summary>设置目标无限距离</summary>
    /// <param name="nYesterday">昨天目标无限距离</param>
    /// <param name="nToday">今日目标无限距离</param>
    /// <param name="nTargetHero">最佳玩家英雄</param>
    /// <param name="nTargetFrameId">目标英雄头像框Id</param>
    /// <param name="nTargetHeadId">目标英雄头像Id</param>
    /// <param name="strTargetHeroName">目标英雄昵称</param>
    public void SetTargetDistance(int nYesterday, int nToday, int nTargetHero, int nTargetFrameId, int nTargetHeadId, string strTargetHeroName)
    {
        // Stored as given with no checks; the getters above return these values.
        _nBestDistanceYesterday = nYesterday;
        _nBestDistanceToday = nToday;
        _nBestDistanceTargetHero = nTargetHero;
        _nBestTargetHeroFrameId = nTargetFrameId;
        _nBestTargetHeroHeadId = nTargetHeadId;
        _strBestTargetHeroName = strTargetHeroName;
    }

    /// <summary>显示传送门</summary>
    public void ShowPortal(Vector3 pos)
    {
        // Flattened to z 0 before the closure captures it, so the portal appears on the play
        // plane.
        pos.z = 0.0f;
        // The first use loads Particle/Portal asynchronously and shows the portal in the callback;
        // later calls reuse the cached component directly.
        if (_portalObj == null)
        {
            // 加载资源
            ResourceManager.MyResMgr.AddRequest("Portal",
                                                "Particle/Portal",
                                                delegate(Object assert, System.Object arg)
                                                {
                                                    GameObject go = GameObject.Instantiate(assert, pos, Quaternion.identity) as GameObject;

                                                    // If the asset does not instantiate as a GameObject,
                                                    // _portalObj stays null and ShowPortalAfterLoad does
                                                    // nothing.
                                                    if (go != null)
                                                    {
                                                        _portalObj = go.GetComponent<EndlessPortalAI>();
                                                    }

                                                    ShowPortalAfterLoad(pos);

                                                    return;
                                                },
                                                null);

            return;
        }

        ShowPortalAfterLoad(pos);
    }

    /// <summary>隐藏传送门</summary>
    public void HidePortal()
    {
        if (_portalObj != null)
        {
            _portalObj.HidePortal();
        }
    }

    /// <summary>加载完传送门后的显示</summary>
    /// <param name="pos"></param>
    void ShowPortalAfterLoad(Vector3 pos)
    {
        if (_portalObj == null)
        {
            return;
        }

        _portalObj.ShowPortal(pos);

        Debug.LogWarning("<color=red>heheheheheheheheheeheheheheheheheh</color>---");
    }

    /// <summary>获取本地自动使用道具的列表</summary>
    public void LoadLocalAutoUseItemCheckList()
    {
        // With nothing saved, items 4, 5 and 6 default to auto-use. Entries that are not numbers
        // are skipped. The saved list replaces what the list held (it is loaded again after each
        // return to the login).
        _lstLocalSaveAutoUseItemId.Clear();
        string strLocalSave = PlayerPrefs.GetString("PlayerSaveKey_EndlessAutoUseCheckList", "4,5,6");
        string[] strLocalSaves = strLocalSave.Split(',');
        try
        {
            for (int i = 0; i < strLocalSaves.Length; ++i)
            {
                int nTmpItemId = 0;
                if (int.TryParse(strLocalSaves[i], out nTmpItemId))
                {
                    _lstLocalSaveAutoUseItemId.Add(nTmpItemId);
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + ex.Message);
        }
    }
    /// <summary>检测某个道具是否点击成本地自动使用</summary>
    /// <param name="nItemId">道具Id</param>
    /// <returns></returns>
    public bool CheckLocalAutoUseItemIsCheck(int nItemId)
    {
        // True only for ids loaded or added since the last LoadLocalAutoUseItemCheckList, and not
        // removed since.
        return _lstLocalSaveAutoUseItemId.Contains(nItemId);
    }
    /// <summary>增加本地保存的点击自动使用道具</summary>
    /// <param name="nItemId">道具Id</param>
    public void AddLocalAutoUseItemCheck(int nItemId)
    {
        // Duplicates are ignored, and each real change is written to PlayerPrefs at once.
        if (_lstLocalSaveAutoUseItemId.Contains(nItemId))
        {
            return;
        }

        _lstLocalSaveAutoUseItemId.Add(nItemId);
        SaveLocalAutoUseItemCheckList();
    }
    /// <summary>移除本地保存的点击自动使用道具</summary>
    /// <param name="nItemId"></param>
    public void RemoveLoacalAutoUseItemCheck(int nItemId)
    {
        // Ids not in the list are ignored and nothing is saved.
        if (_lstLocalSaveAutoUseItemId.Contains(nItemId))
        {
            _lstLocalSaveAutoUseItemId.Remove(nItemId);
            SaveLocalAutoUseItemCheckList();
        }
    }

    /// <summary>无限模式发送使用无限模式道具</summary>
    public void SendUseEndlessItem()
    {
        // Each chosen id is sent once, with a count of 1.
        List<sysaria.player_ulimit_item_info_data> lstPlayerUseItemStore = new List<sysaria.player_ulimit_item_info_data>();
        if (endlessUsedItem.Count > 0)
        {
            foreach (int itemId in endlessUsedItem)
            {
                sysaria.player_ulimit_item_info_data tmpUseStoreItem = new sysaria.player_ulimit_item_info_data();
                tmpUseStoreItem.itemid = (uint)itemId;
                tmpUseStoreItem.num = 1;
                lstPlayerUseItemStore.Add(tmpUseStoreItem);
            }
        }

        // The list is emptied before sending, so a second call without a new
        // CheckEndlessAutoUseItem sends an empty list.
        endlessUsedItem.Clear();
        PlayerInfo.Instance().UseEndlessItem(lstPlayerUseItemStore);
    }

    /// <summary>检查自动使用的无限模式道具</summary>
    public void CheckEndlessAutoUseItem()
    {
        // Rebuilt from scratch on each call, from the player's current items.
        endlessUsedItem.Clear();
        foreach (playerItemInfo tmpItem in PlayerInfo.Instance().playerItemsDic.Values)
        {
            UseItemConfig tmpCfg = UseItemConfig.dic[tmpItem.itemID];
            // Mode 1 items qualify only when the player has set them to auto-use, while mode 2
            // items qualify regardless. In both cases the player must hold at least one, and items
            // with useTime 1 or 2 are left out.
            if ((tmpCfg.unlimitedMode == 1 && tmpItem.isAutoUse) || tmpCfg.unlimitedMode == 2)
            {
                if (tmpItem.itemCount > 0 && tmpCfg.useTime != 1 && tmpCfg.useTime != 2)
                {
                    endlessUsedItem.Add(tmpItem.itemID);
                }
            }
        }

        // Bonus percentages are recomputed right after, from the same items.
        CheckAddKilScoreItem();
    }

    #endregion

    #region 切场景

    #region effective

    void _event__eventOnExitToUI()
    {
        // Undoes the subscriptions made in Init, so the next Init starts with one handler each.
        GameManager.Instance._event._eventOnExitToUI -= this._event__eventOnExitToUI;
        GameManager.Instance._event._eventOnEnterBossMode -= this._event__eventOnEnterBossMode;
        if (_portalObj != null)
        {
            // Clears the cached portal so the next ShowPortal loads a fresh one.
            Object.Destroy(_portalObj);
            _portalObj = null;
        }
    }

    private void _event__eventOnEnterBossMode()
    {
        // Banks the run distance into _fTotalDistance at each boss mode entry.
        _fTotalDistance += GameManager.Instance.curDistance;
    }

    private void GenerateUnlimitedFloatBuff()
    {
        // The interval marker moves before the spawn roll, so a failed roll still waits a full
        // interval before the next try.
        if (UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffType == 1)
        {
            _myScene.lastFBTime = Time.time;
        }
        else if (UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffType == 2)
        {
            _myScene.lastFBX = GameManager.self.curPlayer.transform.position.x;
        }
        // Random.Range with ints excludes the upper bound, so the draw is 1 to 100 and a buff rate
        // of 30 passes 30 times in 100.
        if (Random.Range(1, 101) <= UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffRate)
        {
            int currentRateSum = 0;
            int currentRandomRate = Random.Range(1, 101);
            // Picks a buff by walking the cumulative weights: with rates 50, 30, 20 and a draw of
            // 65, the sums go 50 then 80, so index 1 is loaded. The index is passed as the request
            // argument to LoadFloatBuff.
            for (int i = 0; i < GenerationBuff.dic[UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffId].generationRate.Length; i++)
            {
                currentRateSum += GenerationBuff.dic[UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffId].generationRate[i];
                if (currentRandomRate <= currentRateSum)
                {
                    ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[GenerationBuff.dic[UnlimitedModeConfig.dic[UnlimitedModeConfigId].unlimitedModeBuffId].generationEffectId[i]].effectName,
                    "Particle/icon",
                    new ResourceManager.RequestDelegate(_myScene.LoadFloatBuff), i);
                    break;
                }
            }
            // Counted whenever the rate roll passes, even when the draw exceeds the summed weights
            // and nothing is requested.
            _myScene.curFloatBuffNum += 1;
        }
    }


    public void GetEndlessScene(bool bPreLoad)
    {
        myEndlessScene.Clear();
        _myEndlessSceneProbSection.Clear();
        _myEndlessSceneProbSection.Add(0);
        if (rewardScene)//如果上个场景是奖励场景，则选下一个场景
        {
            rewardScene = false;
			// The reward branch loads the reward scene tied to the last normal pick and keeps
			// UnlimitedModeConfigId, so score ratios and buff rules stay those of that pick.
			_myScene.sceneId = rewardSceneId;
        }
        else
        {
            // A new normal scene restarts the floating buff count, timer and distance marker.
            _myScene.curFloatBuffNum = 0;
            _myScene.lastFBTime = Time.time;
            _myScene.lastFBX = 0;
            leftProb = 0;

            //读取新场景文件
            sceneLevel++;
            // With maxSceneLevel 5, level 5 steps to 6, resets to 1 and the loop count rises,
            // which raises the distance score multiplier.
            if (sceneLevel > maxSceneLevel)
            {
                sceneLevel = 1;
                endlessLoopNum++;
            }
            for (int i = 1; i <= UnlimitedModeConfig.dic.Count; ++i)
            {
                if (maxSceneLevel < UnlimitedModeConfig.dic[i].sceneLevel)
                {
                    maxSceneLevel = UnlimitedModeConfig.dic[i].sceneLevel;
                }
                // Candidates are every entry of the new level whose type differs from the last
                // picked scene.
                if (sceneLevel == UnlimitedModeConfig.dic[i].sceneLevel
                    && lastSceneType != UnlimitedModeConfig.dic[i].sceneType)
                {
                    myEndlessScene.Add(UnlimitedModeConfig.dic[i]);
                }
            }

            // The numbers 1 to 100 are shuffled and tried in turn, so each draw is used at most
            // once.
            List<int> tmpRandomProbList = new List<int>();
            for (int n = 0; n < 100; ++n)
            {
                tmpRandomProbList.Add(n + 1);
            }
            ToolsUseful.Shuffle(tmpRandomProbList);

            bool bIsHasGetSceneId = false;
            for (int j = 0; j < tmpRandomProbList.Count; ++j)
            {
                bIsHasGetSceneId = false;

                int nNowRandom = tmpRandomProbList[j];
                for (int k = 0; k < myEndlessScene.Count; ++k)
                {
                    int nRightStartEnd = 0;
                    // enterProb values are read as cumulative bounds, with candidate k owning the
                    // range above the enterProb of k−1 up to its own; for example, 30, 70, 100
                    // give 1–30, 31–70 and 71–100. When the bounds reach 100, the first draw
                    // always hits. If they stop lower, say at 60, draws above 60 are passed over
                    // until one lands, so the pick stays proportional within the covered range.
                    int nRightEndEnd = myEndlessScene[k].enterProb;
                    if (k > 0)
                    {
                        nRightStartEnd = myEndlessScene[k - 1].enterProb;
                    }
                    if (nNowRandom > nRightStartEnd && nNowRandom <= nRightEndEnd)
                    {
                        UnlimitedModeConfigId = myEndlessScene[k].id;
                        _myScene.sceneId = myEndlessScene[k].unlimitedSceneId;
                        rewardSceneId = myEndlessScene[k].rewardSceneId;
                        lastSceneType = myEndlessScene[k].sceneType;
                        bIsHasGetSceneId = true;
                        break;
                    }
                }

                if (bIsHasGetSceneId)
                {
                    break;
                }
            }

            // Fallback when no draw hit any range: the loop does not break, so the last candidate
            // with a positive enterProb is used; if there is none, the previous choice remains.
            if (!bIsHasGetSceneId)
            {
                for (int i = 0; i < myEndlessScene.Count; ++i)
                {
                    if (myEndlessScene[i].enterProb > 0)
                    {
                        UnlimitedModeConfigId = myEndlessScene[i].id;
                        _myScene.sceneId = myEndlessScene[i].unlimitedSceneId;
                        rewardSceneId = myEndlessScene[i].rewardSceneId;
                        lastSceneType = myEndlessScene[i].sceneType;
                    }
                }
            }


            Debug.LogWarning("<color=orange>[Warning]</color>无限模式随机到配置ID：" + UnlimitedModeConfigId + "(" + bIsHasGetSceneId + ")");
            // Marks that the next call loads this pick's reward scene.
            rewardScene = true;
        }



        // rewardScene is false only right after the reward branch ran, so that case plays the
        // reward music and a fresh normal pick plays the scene music.
        if (!rewardScene)
        {
            AudioManager.instance.PlayMusic(UnlimitedModeConfig.dic[UnlimitedModeConfigId].rewardBgmId, 0f);
        }
        else
        {
            AudioManager.instance.PlayMusic(UnlimitedModeConfig.dic[UnlimitedModeConfigId].sceneBgmId, 0f);
        }

        // Preloading reads the scene data in a coroutine; either way, _bPreLoadIsEnd is set once
        // the data is ready.
        if (bPreLoad)
        {
            _myScene.StartCoroutine(GenerateEndlessScene_Crountine());
        }
        else
        {
            GenerateEndlessScene();
        }
    }

    void GenerateEndlessScene()
    {
        // Scene data is read before monsters, in the same order as the coroutine version.
        _myScene.ReadSceneCSV();
        _myScene.ReadMonsCSV();

        _bPreLoadIsEnd = true;
    }

    IEnumerator GenerateEndlessScene_Crountine()
    {
        // Waits for the scene read coroutine to finish before reading monsters.
        yield return _myScene.StartCoroutine(_myScene.ReadSceneCSV_Croutine());
        _myScene.ReadMonsCSV();

        _bPreLoadIsEnd = true;
    }

    #endregion

    //隐藏战斗界面
    public void HideBattleButton()
    {
        IFrame iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (iFrame != null)
        {
            BattleFrame mainFrame = iFrame as BattleFrame;
            mainFrame.HideBattleButton();
        }

        // 除了技能1播放中，技能2和bossA其他都清空动画
        if (GameManager.self.curPlayer.animator.GetInteger("fireInt") > 1)
        {
            // Values above 1 are left running; only values of 1 or below are reset to 0 on the
            // next line.
            return;
        }
        GameManager.self.curPlayer.animator.SetInteger("fireInt", 0);
    }

    //显示战斗界面
    public void ShowBattleButton()
    {
        IFrame iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (iFrame != null)
        {
            BattleFrame mainFrame = iFrame as BattleFrame;
            mainFrame.ShowBattleButton();
        }

    }

    void SetPlayerPosition()
    {
        // Moves the team back to its check positions and snaps the camera to match; the camera is
        // found by the object name Cameras.
        GameManager.self.playerTeam.ResetAllCheckPos();
        GameObject.Find("Cameras").GetComponent<CameraFollow>().PositionReset();
    }

    //场景切换-准备
    public void ChangeEnelessScene_PreLoad(bool bPreLoad = true)
    {
        // Floating buffs are destroyed at once, while layer children are only queued, so the old
        // scene stays visible until the switch finishes.
        foreach (GameObject b in _myScene.moveBuffs)
        {
            Object.Destroy(b);
        }
        _myScene.moveBuffs.Clear();

        // Runs before GetEndlessScene, so the queue holds only the children present before the new
        // scene is loaded.
        DestroyAllSceneObj();
        GetEndlessScene((bPreLoad));

    }

    public void ChangeEnlessScene_Change()
    {
        // Runs on the scene's MonoBehaviour, since this class cannot start coroutines itself.
        _myScene.StartCoroutine(ChangeEnlessScene_ChangeCroutine());
    }


    IEnumerator ChangeEnlessScene_ChangeCroutine()
    {
        SetPlayerPosition();//将玩家的位置还原至第一个节点

        // After a normal pick rewardScene is true, so this flag is false for a normal scene and
        // true for a reward scene.
        GameManager.self.isRewardScene = !rewardScene;//对改变后的结果判读
        // The player's viewport position supplies the depth for the point one screen width left of
        // the view's left edge (viewport x −1).
        Vector3 posSrc = Camera.main.WorldToViewportPoint(GameManager.Instance.curPlayer.transform.position);

        //由于摄像机移动时会停顿，所以这里只生成往左的，生成往右的，会出现背景消失的情况
        Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector3(-1f, 0, posSrc.z));
        // 远景
        if (_myScene.bg8.lastBgEndPos != null)
        {
            // Layers with an end marker restart from the start position captured in Init; layers
            // without one take the off-screen point instead.
            _myScene.bg8.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg8.startPoint.y, _myScene.bg8.startPoint.z);
        }
        else
        {
            _myScene.bg8.startPoint.x = pos.x;
        }
        _myScene.bg8.EndlessStart();

        if (_myScene.bg7.lastBgEndPos != null)
        {
            _myScene.bg7.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg7.startPoint.y, _myScene.bg7.startPoint.z);
        }
        else
        {
            _myScene.bg7.startPoint.x = pos.x;
        }
        _myScene.bg7.EndlessStart();

        if (_myScene.bg6.lastBgEndPos != null)
        {
            _myScene.bg6.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg6.startPoint.y, _myScene.bg6.startPoint.z);
        }
        else
        {
            _myScene.bg6.startPoint.x = pos.x;
        }
        _myScene.bg6.EndlessStart();

        if (_myScene.bg5.lastBgEndPos != null)
        {
            _myScene.bg5.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg5.startPoint.y, _myScene.bg5.startPoint.z);
        }
        else
        {
            _myScene.bg5.startPoint.x = pos.x;
        }
        _myScene.bg5.EndlessStart();

        if (_myScene.bg4.lastBgEndPos != null)
        {
            _myScene.bg4.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg4.startPoint.y, _myScene.bg4.startPoint.z);
        }
        else
        {
            _myScene.bg4.startPoint.x = pos.x;
        }
        _myScene.bg4.EndlessStart();

        if (_myScene.bg3.lastBgEndPos != null)
        {
            _myScene.bg3.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg3.startPoint.y, _myScene.bg3.startPoint.z);
        }
        else
        {
            _myScene.bg3.startPoint.x = pos.x;
        }
        _myScene.bg3.EndlessStart();

        if (_myScene.bg2.lastBgEndPos != null)
        {
            _myScene.bg2.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.bg2.startPoint.y, _myScene.bg2.startPoint.z);
        }
        else
        {
            _myScene.bg2.startPoint.x = pos.x;
        }
        _myScene.bg2.EndlessStart();

        if (_myScene.bg1.lastBgEndPos != null)
        {
            // Unlike the farther layers, the nearest background's end marker goes to the
            // off-screen point, not the start position.
            _myScene.bg1.lastBgEndPos.position = new Vector3(pos.x, _myScene.bg1.startPoint.y, _myScene.bg1.startPoint.z);
        }
        else
        {
            _myScene.bg1.startPoint.x = pos.x;
        }
        _myScene.bg1.EndlessStart();

        // Background layers restart at once, but the ground waits until the scene data is read;
        // yield return 0 waits one frame per check.
        while (!_bPreLoadIsEnd)
        {
            yield return 0;
        }

        //地面的位置必须最后处理，避免站在上面发生弹跳问题
        // 场景地面
        _myScene.road1.Clear();
        if (_myScene.road1.lastBgEndPos != null)
        {
            _myScene.road1.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.road1.startPoint.y, _myScene.road1.startPoint.z);
            // road2 is given the same start point as road1.
            _myScene.road2._v3Road1StartPoint = _tmpStartPos;
        }
        _myScene.road1.EndlessStart();

        _myScene.road2.Clear();
        if (_myScene.front1.lastBgEndPos != null)
        {
            _myScene.front1.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.front1.startPoint.y, _myScene.front1.startPoint.z);
        }
        else
        {
            _myScene.front1.startPoint.x = pos.x;
        }
        _myScene.front1.EndlessStart();

        //重置前景
        if (_myScene.front2.lastBgEndPos != null)
        {
            _myScene.front2.lastBgEndPos.position = new Vector3(_tmpStartPos.x, _myScene.front2.startPoint.y, _myScene.front2.startPoint.z);
        }
        else
        {
            _myScene.front2.startPoint.x = pos.x;
        }
        _myScene.front2.EndlessStart();

        // Old children are destroyed only now, after the new layers have started.
        DestroyDealyList();

        GameManager.self.bossGenerated = false;
        GameManager.self.ClearAllItems();//清除底板上的道具，补血药或吸铁石

        GameManager.self.curPlayer.ChangeState(RunPlayerController.States.EndlessEnter);

        // Reset so that the next change waits for its own load.
        _bPreLoadIsEnd = false;
    }

    void DestroyDealyList()
    {
        for (int i = 0; i < _lstDelayDestroyLastScene.Count; ++i)
        {
            // Entries already destroyed elsewhere compare equal to null in Unity and are skipped.
            if (_lstDelayDestroyLastScene[i] != null)
            {
                // Deactivated first because Destroy takes effect at the end of the frame; this
                // hides the object right away.
                _lstDelayDestroyLastScene[i].SetActive(false);
                Object.Destroy(_lstDelayDestroyLastScene[i]);
            }
        }

        _lstDelayDestroyLastScene.Clear();
    }

    /// <summary>
    /// 场景切换
    /// </summary>
    public void ChangeEndlessScene()
    {
        // Loads synchronously, so _bPreLoadIsEnd is already true when the change coroutine reaches
        // its wait.
        ChangeEnelessScene_PreLoad(false);
        ChangeEnlessScene_Change();     

    }

    /// <summary>将以前的子物体推入延时销毁列表</summary>
    void PushChildToDelayDestroyList(GameObject go)
    {
        GameObject tmpObj = null;
        // Only direct children are queued; each is destroyed together with its own subtree.
        if (go.transform.childCount > 0)
        {
            for (int i = 0; i < go.transform.childCount; ++i)
            {
                tmpObj = go.transform.GetChild(i).gameObject;
                _lstDelayDestroyLastScene.Add(tmpObj);
            }
        }
    }

    void DestroyAllSceneObj()
    {
        // The list restarts empty for each change.
        _lstDelayDestroyLastScene.Clear();

        PushChildToDelayDestroyList(_myScene.bg8.gameObject);//远景
        PushChildToDelayDestroyList(_myScene.bg7.gameObject);
        PushChildToDelayDestroyList(_myScene.bg6.gameObject);
        PushChildToDelayDestroyList(_myScene.bg5.gameObject);
        PushChildToDelayDestroyList(_myScene.bg4.gameObject);
        PushChildToDelayDestroyList(_myScene.bg3.gameObject);
        PushChildToDelayDestroyList(_myScene.bg2.gameObject);
        PushChildToDelayDestroyList(_myScene.bg1.gameObject);
        PushChildToDelayDestroyList(_myScene.road1.gameObject);
        PushChildToDelayDestroyList(_myScene.road2.gameObject);
        PushChildToDelayDestroyList(_myScene.front1.gameObject);
        PushChildToDelayDestroyList(_myScene.front2.gameObject);
    }
    #endregion

    #endregion

    void SaveLocalAutoUseItemCheckList()
    {
        // An empty string is written when the list is empty, so no item loads as auto-use.
        if (_lstLocalSaveAutoUseItemId.Count == 0)
        {
            PlayerPrefs.SetString("PlayerSaveKey_EndlessAutoUseCheckList", string.Empty);
            return;
        }

        // Joins ids with commas and no trailing comma; for example, 4 and 6 give "4,6", the format
        // LoadLocalAutoUseItemCheckList splits.
        string strSave = string.Empty;
        for (int i = 0; i < _lstLocalSaveAutoUseItemId.Count; ++i)
        {
            strSave += _lstLocalSaveAutoUseItemId[i];
            if (i != _lstLocalSaveAutoUseItemId.Count - 1)
            {
                strSave += ",";
            }
        }

        PlayerPrefs.SetString("PlayerSaveKey_EndlessAutoUseCheckList", strSave);
    }

    void CheckAddKilScoreItem()
    {
        // Reset first, so items no longer held or switched off stop counting.
        endlessTotalCoinAddPer = 0;
        endlessTotalScoreAddPre = 0;
        endlessTotalExpAddPer = 0;
        endlessKilAddPer = 0;
        endlessKilAddNum = 0;
        foreach (playerItemInfo tmpItem in PlayerInfo.Instance().playerItemsDic.Values)
        {
            UseItemConfig tmpCfg = UseItemConfig.dic[tmpItem.itemID];
            // Item 5 sets the kill bonus from its first addPer and addNum entries, replacing
            // rather than adding.
            if (tmpItem.itemID == 5 && tmpItem.isAutoUse && tmpItem.itemCount > 0)
            {
                endlessKilAddPer = (int)UseItemConfig.dic[tmpItem.itemID].addPer[0];
                endlessKilAddNum = UseItemConfig.dic[tmpItem.itemID].addNum[0];
            }

            // Unlike CheckEndlessAutoUseItem, mode 2 items count here only with itemType 2.
            // Matching items add their first addPer, cast to int, by profitType: 4 to score, 3 to
            // coin, 5 to exp; for example, two coin items of 10 and 15 give 25.
            if ((tmpCfg.unlimitedMode == 1 && tmpItem.isAutoUse) ||
                (tmpCfg.unlimitedMode == 2 && tmpCfg.itemType == 2))
            {
                if (tmpCfg.profitType == 4 && tmpItem.itemCount > 0)
                {
                    endlessTotalScoreAddPre += (int)UseItemConfig.dic[tmpItem.itemID].addPer[0];
                }
            }

            if ((tmpCfg.unlimitedMode == 1 && tmpItem.isAutoUse) ||
                (tmpCfg.unlimitedMode == 2 && tmpCfg.itemType == 2))
            {
                if (tmpCfg.profitType == 3 && tmpItem.itemCount > 0)
                {
                    endlessTotalCoinAddPer += (int)UseItemConfig.dic[tmpItem.itemID].addPer[0];
                }
            }

            if ((tmpCfg.unlimitedMode == 1 && tmpItem.isAutoUse) ||
                (tmpCfg.unlimitedMode == 2 && tmpCfg.itemType == 2))
            {
                if (tmpCfg.profitType == 5 && tmpItem.itemCount > 0)
                {
                    endlessTotalExpAddPer += (int)UseItemConfig.dic[tmpItem.itemID].addPer[0];
                }
            }
        }
    }

    /// <summary>
    /// 事件委托
    /// </summary>
    public class UnlimitedModeMgrEvent
    {
        /// <summary>
        /// 改变场景开始，一般在切场景前调用
        /// </summary>
        public delegate void OnPrepareChangeScene();
        public event OnPrepareChangeScene _eventOnPrepareChangeScene;
        /// <summary>
        /// Raises the handlers first and then marks the change as started, so handlers still see
        /// IsInChangingScene as false.
        /// </summary>
        public void OnPrepareChangeSceneEvent()
        {
            if (_eventOnPrepareChangeScene != null)
            {
                _eventOnPrepareChangeScene();
            }
            UnlimitedModeMgr.Instance.IsInChangingScene = true;
        }

        public delegate void OnChangeSceneEnd();
        public event OnChangeSceneEnd _eventOnChangeSceneEnd;
        /// <summary>
        /// Handlers run while IsInChangingScene is still true; it is cleared after them.
        /// </summary>
        public void OnChangeSceneEndEvent()
        {
            if (_eventOnChangeSceneEnd != null)
            {
                _eventOnChangeSceneEnd();
            }
            UnlimitedModeMgr.Instance.IsInChangingScene = false;
        }

        public delegate void OnEnterNewScene(bool bIsReward);
        public event OnEnterNewScene _eventOnEnterNewScene;
        /// <summary>
        /// Only forwards bIsReward to the handlers; no state changes here.
        /// </summary>
        public void OnEnterNewSceneEvent(bool bIsReward)
        {
            if (_eventOnEnterNewScene != null)
            {
                _eventOnEnterNewScene(bIsReward);
            }
        }
    }
}
