/*
 * A pooled pickup in the scene. It returns itself to the pool once it passes x = -0.2 in the
 * viewport, left of the screen. On trigger in the run state, it plays its collision effect if one
 * is set, applies its type's reward and returns itself to the pool. Magnet items skip that path:
 * they add their buff on every trigger-stay step and remove it on exit.
 */
using UnityEngine;

public class SceneItem : MonoBehaviour {
    public int myType;
    public int myId;
    public int myInfoId;
    public int collidEffect;
    private Vector3 viewPiont;
    /// <summary>
    /// Reset on enable and disable because pooled objects are reused; it stops the off-screen check
    /// from pooling the object twice.
    /// </summary>
    private bool isDestroyed = false;
	void OnEnable(){
        isDestroyed = false;
	}

	void OnDisable(){
        isDestroyed = false;

	}
	

    void Update()
    {
        viewPiont = Camera.main.WorldToViewportPoint(transform.position);
        if (viewPiont.x < -0.2f && isDestroyed == false)
        {
            isDestroyed = true;
            ObjectPool.Instance().DestroyObject(gameObject, 0f);
        }
    }
    
    void OnTriggerEnter(Collider collision)
    {
        if (GameManager.self.state != GameState.run)
        {
            return;
        }

        if (myType == (int)ItemType.Magnet)
        {
            return;
        }

        // A collidEffect of 0 means no effect; any other id must exist in SkillPrefabConfig.
        if (collidEffect != 0)
        {
            ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[collidEffect].effectName, "Particle/icon", LoadCollidEffect, null);
        }
        switch (myType)
        {
            case (int)ItemType.Buff:
                // The buff goes to the current player's RunBuffManager with no attacker, at level
                // 1.
                GameManager.self.curPlayer.transform.GetComponentInChildren<RunBuffManager>().AddBuff(myInfoId, null, 1);

                break;
            case (int)ItemType.PassItem:
                GameManager.self.getPassItemNum++;
                PublicHolder.Instance.GlobalData.passItemID = myInfoId;

                if (GlobalDelegate.Instacne().Collet_Special_Item_Event != null)
                {
                    GlobalDelegate.Instacne().Collet_Special_Item_Event();
                }
                break;
            case (int)ItemType.Award:
                GameManager.self.getAwardItemNum++;
                if (GlobalDelegate.Instacne().Collect_Reward_Event != null)
                {
                    GlobalDelegate.Instacne().Collect_Reward_Event(GameManager.self.getAwardItemNum);
                }
                break;
            case (int)ItemType.UseItem:
                CopyInfo.Instance().collectItemIDList.Add(myInfoId);
                CheckAdd();
                break;
        }
        // Runs for every non-magnet type, including types the switch does not list.
        ObjectPool.Instance().DestroyObject(gameObject, 0f);
    }


    void LoadCollidEffect(UnityEngine.Object asset, object arg)
    {
        GameObject obj = (GameObject)asset;
        obj.transform.position = this.transform.position;
        obj.SetActive(true);
        // The spawned effect goes back to the pool after 2 seconds.
        ObjectPool.Instance().DestroyObject(obj, 2);
    }

    void OnTriggerStay(Collider collision)
    {
        if (myType == (int)ItemType.Magnet)
        {
            // Called on every physics step while the collider stays inside, not just once.
            collision.gameObject.GetComponent<RunBuffManager>().AddBuff(myInfoId, null, 1);
        }

    }
    void OnTriggerExit(Collider collision)
    {
        if (myType == (int)ItemType.Magnet)
        {
            collision.gameObject.GetComponent<RunBuffManager>().RemoveBuff(myInfoId);
        }


    }

    void CheckAdd()
    {
        // Only the first entry of addNum is used. Example from the second endless loop on: addNum
        // 10, roundItemParam 1.5, loop 3 gives 10 * 1.5 * 2 = 30.
        int addNum = UseItemConfig.dic[myInfoId].addNum[0];
        if (UnlimitedModeMgr.Instance.endlessLoopNum > 1)
        {
            addNum = (int)(addNum * UnlimitedModeConfig.dic[UnlimitedModeMgr.Instance.UnlimitedModeConfigId].roundItemParam*(UnlimitedModeMgr.Instance.endlessLoopNum - 1));
        }
        switch ((UseItemItemType)UseItemConfig.dic[myInfoId].itemType)
        {
            case UseItemItemType.Score:

                UnlimitedModeMgr.Instance.AddGainScoreItemScore(addNum);
                break;
            case UseItemItemType.Coin:
                GameManager.self.curCoinNum += addNum;
                break;
        }
    }
}
