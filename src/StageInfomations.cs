/*
 * Builds the stage map: each SubStage slot is keyed by the numeric name of its icon transform, and
 * normal, boss and lock icons are loaded as UI resources and placed under those slots according to
 * CopyInfo's stageInfo lists. InitAllStages must run first, since it fills the slot dictionary,
 * seeds stageInfo from the first slot's ID and only then queues the three loads whose callbacks
 * read those lists. Taps on the created icons come back through OnClickChooseStage, which forwards
 * the dungeon ID to the callback given to InitAllStages.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// the script placed on the gameobject Text_StageIcons
/// </summary>
public class StageInfomations : MonoBehaviour {
	
	/// <summary>
	/// the Transform of subStageIcons
	/// </summary>
	public SubStage[] subStages;

	/// <summary>
    /// the DungeonID choosen by player.
	/// </summary>
	private int choosenDungeonID;
	
    /// <summary>
    /// 副本地址关卡字典
    /// </summary>
    private Dictionary<int, SubStage> mSubStages = new Dictionary<int, SubStage>();
    /// <summary>
    /// Callback type that receives the chosen copy ID.
    /// </summary>
    public delegate void CHOOSECOPY(int _copyid);
	public CHOOSECOPY Choose_Copy_Event = null;
	
	/// <summary>
	/// store all the enemy icon gameObject
	/// </summary>
	private Dictionary<int,GameObject> enemyIconDic = new Dictionary<int,GameObject>();
	
	
	// Use this for initialization
	void Start () {
	}
	
	

	/// <summary>
    /// Inits all stages.
	/// </summary>
	public void InitAllStages (CHOOSECOPY _choose_copy_event) {
		// The previous callback is replaced, not added to.
		Choose_Copy_Event = null;
		Choose_Copy_Event = _choose_copy_event;
		for (int i = 0; i < subStages.Length; i ++) {
            // Each icon transform name must parse as an int or Convert.ToInt32 throws; the parsed
            // stage ID keys the dictionary, and a duplicate name keeps the last slot.
            mSubStages[Convert.ToInt32(subStages[i].trSubStageIcon.name)] = subStages[i];
		}
        // The first slot's ID is given to GenerateInit, which fills the lists the load callbacks
        // read.
        CopyInfo.Instance().stageInfo.GenerateInit(Convert.ToInt32(subStages[0].trSubStageIcon.name));

        object obj = null;
        // No user argument is needed, so null is passed through to each callback.
        ResourceManager.MyResMgr.AddRequest("NormalEnemyIcon", "UI", AfterLoadNormalEnemyIcon, obj);
        ResourceManager.MyResMgr.AddRequest("BossEnemyIcon", "UI", AfterLoadBossEnemyIcon, obj);
        ResourceManager.MyResMgr.AddRequest("LockIcon", "UI", AfterLoadLockIcon, obj);
	}



	/// <summary>
    /// Raises the load normal enemy icon l event.
	/// </summary>
	/// <param name="assert">Assert.</param>
	private void AfterLoadNormalEnemyIcon (UnityEngine.Object assert, object arg) {
        // Every ID in these lists needs a slot in mSubStages or the lookup throws.
        for (int i = 0; i < CopyInfo.Instance().stageInfo.NormalSubStageList.Count; ++i)
        {
            SubStage subStage = mSubStages[CopyInfo.Instance().stageInfo.NormalSubStageList[i]];
            GameObject go = NGUITools.AddChild(subStage.trSubStageIcon.gameObject, (GameObject)assert);
            go.GetComponent<NormalEnemyIcon>().InitEnemyIcon(CopyInfo.Instance().stageInfo.NormalSubStageList[i], OnClickChooseStage);
            go.SetActive(true);
            // enemyIconDic keeps only the last icon created per stage, so a stage given icons by
            // two callbacks keeps whichever ran later.
            enemyIconDic[CopyInfo.Instance().stageInfo.NormalSubStageList[i]] = go;
        }
        for (int i = 0; i < CopyInfo.Instance().stageInfo.CurrentSubStageList.Count; i++)
        {
            // Current stages get the normal icon only when copyIconType is 1, marked with
            // SetAsCurrent; type 2 is handled by the boss callback.
            if (CopyConfig.dic[CopyInfo.Instance().stageInfo.CurrentSubStageList[i]].copyIconType == 1)
            {

                GameObject go = NGUITools.AddChild(mSubStages[CopyInfo.Instance().stageInfo.CurrentSubStageList[i]].trSubStageIcon.gameObject, (GameObject)assert);
                go.GetComponent<NormalEnemyIcon>().InitEnemyIcon(CopyInfo.Instance().stageInfo.CurrentSubStageList[i], OnClickChooseStage);
                go.GetComponent<NormalEnemyIcon>().SetAsCurrent();
                go.SetActive(true);
                enemyIconDic[CopyInfo.Instance().stageInfo.CurrentSubStageList[i]] = go;

            }
        }
	}
	
	

	/// <summary>
    /// Raises the load boss enemy icon event.
	/// </summary>
	/// <param name="assert">Assert.</param>
	private void AfterLoadBossEnemyIcon (UnityEngine.Object assert, object arg) {

        for (int i = 0; i < CopyInfo.Instance().stageInfo.BossSubStageList.Count; ++i)
        {
            SubStage subStage = mSubStages[CopyInfo.Instance().stageInfo.BossSubStageList[i]];
            GameObject go = NGUITools.AddChild(subStage.trSubStageIcon.gameObject, (GameObject)assert);
            go.GetComponent<BossEnemyIcon>().InitEnemyIcon(CopyInfo.Instance().stageInfo.BossSubStageList[i], OnClickChooseStage);
            go.SetActive(true);      
            enemyIconDic[CopyInfo.Instance().stageInfo.BossSubStageList[i]] = go;

        }
        for (int i = 0; i < CopyInfo.Instance().stageInfo.CurrentSubStageList.Count; i++)
        {
            if (CopyConfig.dic[CopyInfo.Instance().stageInfo.CurrentSubStageList[i]].copyIconType == 2)
            {
                GameObject go = NGUITools.AddChild(mSubStages[CopyInfo.Instance().stageInfo.CurrentSubStageList[i]].trSubStageIcon.gameObject, (GameObject)assert);
                go.GetComponent<BossEnemyIcon>().InitEnemyIcon(CopyInfo.Instance().stageInfo.CurrentSubStageList[i], OnClickChooseStage);
                go.GetComponent<BossEnemyIcon>().SetAsCurrent();
                go.SetActive(true);
                enemyIconDic[CopyInfo.Instance().stageInfo.CurrentSubStageList[i]] = go;
            }
        }
	}

    private void AfterLoadLockIcon(UnityEngine.Object assert, object arg)
    {
        // Lock icons get no script setup or click handler, so uncleared stages cannot be chosen
        // through them.
        for (int i = 0; i < CopyInfo.Instance().stageInfo.UnClearSubStageList.Count; ++i)
        {
            GameObject go = NGUITools.AddChild(mSubStages[CopyInfo.Instance().stageInfo.UnClearSubStageList[i]].trSubStageIcon.gameObject, (GameObject)assert);
            go.SetActive(true);
            enemyIconDic[CopyInfo.Instance().stageInfo.UnClearSubStageList[i]] = go;
        }
    }

    /// <summary>
    /// Logs the given max keys.
    /// </summary>
    /// <param name="_maxKeys"></param>
	private void SetCurrentStage (int[] _maxKeys) {
		// Only logs the given keys.
		if(_maxKeys.Length > 0){
			for(int i = 0; i < _maxKeys.Length; i ++){
				Debug.Log("the max key is " + _maxKeys[i]);
			}
		}
	}
	
	
	/// <summary>
	/// Raises the choose stage event.
	/// </summary>
	/// <param name="_dungeonID">The chosen dungeon id.</param>
	public void OnClickChooseStage (int _dungeonID) {
		// Stored, then forwarded only if a callback is set.
		choosenDungeonID = _dungeonID;
		if (Choose_Copy_Event != null)
		{
			Choose_Copy_Event(choosenDungeonID);
		}
	}
}
