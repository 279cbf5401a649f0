/*
 * Casts configured skills for the object it sits on and serves as that object's IAttacker.
 * StartSet caches the RunAnimation and picks the first entry of mySkills. Either DischargeSkill
 * overload then reads the skill's logic type from SkillsConfig.dic[curSkillId], and CheckSkillType
 * sends it to a handler. Handlers play an animation, spawn one-shot particles through
 * OneShotEffectMgr, request bullets, items or monsters from ResourceManager with load callbacks,
 * or find targets and apply damage and buffs. Most helpers and every load callback read curSkillId
 * when they run, not when the request was made. skillTargets is written by GenerateRangeHitters
 * and then read by SkillType2Dam and AddBuff, in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
/// <summary>
/// Implements IAttacker through the underscore-prefixed properties at the end, which read and write
/// the public stat fields below.
/// </summary>
public class RunSkill : MonoBehaviour,IAttacker{
    
    /// <summary>
    /// Assigned only in StartSet; NormalSkill and BulletSkill call StartAnim on it, so StartSet
    /// must run before any skill that plays an animation.
    /// </summary>
    [HideInInspector]		private RunAnimation myRunAnimation;
  
    /// <summary>
    /// These six stats are copied onto every Bullet this component configures, and targets of
    /// SkillType2Dam read them back through the IAttacker properties.
    /// </summary>
    public int attackPower;//攻击力
    public int myType;//属性
    public int myLevel;//相性等级
    public int myHitRate; //命中
    public int myRestrainAdd; //属性克制加值
    public int myRestrainReduce; //属性克制减值

    /// <summary>
    /// Ordered skill ids used by the parameterless DischargeSkill; StartSet reads element 0, so the
    /// array must hold at least one id before StartSet is called.
    /// </summary>
    public int[] mySkills; //技能集
    public int startSkill; //开始
    public int alertSkill; //警戒
    public int hurtSkill;//受伤
    public int attackSkill;//攻击
    public int hpSkill; //hp警示
    public int playerHpSkill;//玩家hp警示
    public int attackTimeSkill;//攻击次数
    
    /// <summary>
    /// Index into mySkills; DischargeSkill resets it to 0 when it is at or past the array length.
    /// </summary>
    public int curSkillNum = 0; //当前编号
    /// <summary>
    /// Key into SkillsConfig.dic for the skill being cast; it is changed by StartSet and both
    /// DischargeSkill overloads and read by nearly every other method here.
    /// </summary>
    public int curSkillId = 0; //当前技能id
    /// <summary>
    /// Indexed from 1 by RunSeq, so entry 0 is reached with nIndex 1.
    /// </summary>
    public int[] childSkills;//子技能集合
    int skillRangeType;
    /// <summary>
    /// Null until GenerateRangeHitters runs, and reset to null at the start of each run, so a
    /// failed target search makes SkillType2Dam and AddBuff do nothing.
    /// </summary>
    GameObject[] skillTargets;
    /// <summary>
    /// Set to 0 at every discharge and raised by one for each GenerateParticle request.
    /// </summary>
    int particleNum;//存储技能特效数量 

   
    private SkillLogicBase _curSkillLogic;

    /// <summary>
    /// Throws an index error if mySkills is empty, because element 0 is read without a length
    /// check.
    /// </summary>
    public void StartSet(){ 
   		myRunAnimation = this.gameObject.GetComponent<RunAnimation>();
        curSkillNum = 0;
        curSkillId = mySkills[curSkillNum];
    }
    
    /// <summary>
    /// Casts the skill at curSkillNum. Empty mySkills makes this a no-op. Example: with three ids
    /// and curSkillNum 3, the index wraps to 0 and mySkills[0] is cast.
    /// </summary>
    public void DischargeSkill(){
        if(mySkills.Length>0)
        {
            curSkillNum = curSkillNum >= mySkills.Length?0:curSkillNum;
            curSkillId = mySkills[curSkillNum];
            particleNum = 0;
    	    // No attacker is passed, so OneShotEffect places effects at this object's own bind
    	    // points.
    	    CheckSkillType((SkillLogicType)SkillsConfig.dic[curSkillId].skillLogicId);
        }
    }

    /// <summary>
    /// Maps the configured logic type to a handler. A non-null goAttacker makes OneShotEffect spawn
    /// at that object's position instead of a bind point. Types not listed, and Seqence, do nothing
    /// here.
    /// </summary>
    private void CheckSkillType(SkillLogicType typeID,GameObject goAttacker = null)
    {
        switch (typeID)
        {
            case SkillLogicType.Normal://单技能单次释放(不带子弹)
                NormalSkill(curSkillId, goAttacker); 
                break;
            case SkillLogicType.Bullet://单技能多次释放(带子弹)
                BulletSkill(curSkillId, goAttacker);
                break;
            case SkillLogicType.Call  : //召唤
                CallSkill(goAttacker);
                break;
            case SkillLogicType.Combine : //组合
                CombineSkill(goAttacker);
                break;
            case SkillLogicType.Seqence: //排序
                break;
            case SkillLogicType.JustEffectHurt: //只有效果的伤害
                JustEffectHurt(curSkillId, goAttacker); 
                break;
            case SkillLogicType.AttackerFade://自身淡入淡出
                AttackerFade(curSkillId,goAttacker);
                break;
            case SkillLogicType.SelfDestruct://自爆
                // Animation id 0 means no animation clip, so the skill deals damage straight away
                // through JustEffectHurt; otherwise it only starts the animation and effect
                // through NormalSkill.
                if (SkillsConfig.dic[curSkillId].skillAnimationId == 0)  
                    JustEffectHurt(curSkillId, goAttacker);
                else                                                   
                    NormalSkill(curSkillId, goAttacker);
                break;
            // Dash and RandomGenerate take the same path as Normal here: an animation plus a
            // one-shot effect, with no damage or spawning from this call.
            case SkillLogicType.Dash:                                   //冲刺攻击
                NormalSkill(curSkillId, goAttacker);
                break;
            case SkillLogicType.RandomGenerate:                           //随机生成
                NormalSkill(curSkillId, goAttacker);
                break;
        }
    }

    /// <summary>
    /// 随机生成某物体
    /// </summary>
    private void RandomGenerateObjs()
    {
        // skillParam1 is the spawn count; skillParam2 and skillParam3 bound the random offset in x
        // and y; skillParam4 picks what is spawned. skillParam5, 6 and 8 are passed on as ids.
        for (int i = 0; i < SkillsConfig.dic[curSkillId].skillParam1; ++i)
        {
            // x uses the integer Random.Range, whose upper bound is exclusive, on eighths.
            // Example: skillParam2 = 1 gives -8..7, so x/8 is -1..0.875 in steps of 0.125. y uses
            // the float overload on quarters and so covers -skillParam3..skillParam3.
            float x = Random.Range((int)(-SkillsConfig.dic[curSkillId].skillParam2 * 8), (int)(SkillsConfig.dic[curSkillId].skillParam2 * 8));
            float y = Random.Range((-SkillsConfig.dic[curSkillId].skillParam3 * 4), SkillsConfig.dic[curSkillId].skillParam3 * 4);
            Vector3 pos = new Vector3(x / 8, y / 4, 0);

            // 1 monster, 2 buff item, 3 pass item, 4 award item, 5 obstacle, 6 trap, 7
            // endless-mode award, 8 small bullet. Only case 8 uses pos. Other values spawn
            // nothing.
            switch ((int)SkillsConfig.dic[curSkillId].skillParam4)
            {
                case 1: GetMonster((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6); break;
                case 2: GetBuffItem((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6, (int)SkillsConfig.dic[curSkillId].skillParam8); break;
                case 3: GetPassGameItem((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6, (int)SkillsConfig.dic[curSkillId].skillParam8); break;
                case 4: GetAwardItem((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6, (int)SkillsConfig.dic[curSkillId].skillParam8); break;
                case 5: GetObstacle((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6); break;
                case 6: GetTrapItem((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6); break;
                case 7: GetEndlessAwardItem((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6, (int)SkillsConfig.dic[curSkillId].skillParam8); break;
                case 8: GetLittleBullet((int)SkillsConfig.dic[curSkillId].skillParam5, (int)SkillsConfig.dic[curSkillId].skillParam6, pos); break;
            }
        }
    }

    /// <summary>
    /// 产生怪物
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetMonster(int monsterId, int monInfoId)
    {
		// The prefab name comes from MonsterPrefabConfig by monsterId. monInfoId travels to
		// OnLoadMonster as the callback argument.
		ResourceManager.MyResMgr.AddRequestObjPool(MonsterPrefabConfig.dic[monsterId].m_Name, "Prefabs/Monster", OnLoadMonster, monInfoId);
    }
    /// <summary>
    /// Keeps the pooled object inactive while it is placed and its Enemy is given MonsterInfoId and
    /// MyStart. Only then is it activated, so it first appears already configured. Objects with an
    /// Enemy are also registered in GameManager.self.monsterList.
    /// </summary>
    void OnLoadMonster(Object asset, object arg) 
    {
         int monInfoId = (int)arg;
    	 GameObject objInfo = (GameObject)asset;
    	 objInfo.SetActive(false);
    	 if (objInfo.GetComponent<Enemy>())
    		 GameManager.self.monsterList.Add(objInfo);
         
         // Reads curSkillId when the load finishes, so the bind point belongs to whichever skill
         // is current at that moment.
         Transform bind = GetSkillBindPoint();
         Vector3 vec = bind.position;
         objInfo.transform.position = vec;
    	
         if (objInfo.GetComponent<Enemy>())
         {
             Enemy enemy = objInfo.GetComponent<Enemy>();
             enemy.MonsterInfoId = monInfoId;
             enemy.MyStart();
         }
         objInfo.SetActive(true);
    }

    /// <summary>
    /// 生成子弹绑定的点
    /// </summary>
    /// <returns></returns>
    private Transform GetSkillBindPoint()
    {
        // Returns the child named by skillBindNode. When skillParam15 > 0 it instead returns a
        // random child of that node.
        Transform bind = transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode);

        //true为多个绑定点随机生成，false为默认生成
        if (SkillsConfig.dic[curSkillId].skillParam15 > 0)
        {
            // The integer Random.Range excludes its upper bound, so the pick stays within
            // 0..childCount-1; the node needs at least one child for GetChild to succeed.
            int index = transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode).childCount;
            bind = transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode).GetChild(Random.Range(0, index));
        }
        return bind;
    }

    /// <summary>
    /// 产生buff道具
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetBuffItem(int monsterId, int monInfoId, int effectId)
    {
        // The callback takes a single object, so the three ids are boxed into an array. monsterId
        // also serves as the SkillPrefabConfig key for the prefab.
        object[] argss = new object[3] {monsterId,monInfoId, effectId };
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName, "Particle/icon", OnLoadBuffItem, argss);
    }
    void OnLoadBuffItem(Object asset, object arg)
    {
        object[] argss = (object[])arg;
    	GameObject itemSc = (GameObject)asset;
    	itemSc.SetActive(true);
        // Item type code 2 goes first, followed by the three boxed ids, in the layout AddItemInfo
        // expects.
        int[] itemParams =new int[4]{2,(int)argss[0],(int)argss[1],(int)argss[2]};
        AddItemInfo(itemSc,itemParams);
    }
    
    /// <summary>
    /// 给生成的动态道具添加脚本
    /// </summary>
    /// <param name="item"></param>
    /// <param name="args"></param>
    private void AddItemInfo(GameObject item,int [] args)
    {
        // args layout is [item type, id, info id, collide effect]. The item is moved to the Item
        // layer, placed at this object's position and parented under GameManager.self.
        SceneItem itemSc=ToolsUseful.DefaultGetComponent<SceneItem>(item) ;
        itemSc.myType = args[0];
        itemSc.myId = args[1];
        itemSc.myInfoId = args[2];
        itemSc.collidEffect = args[3];
    	
	    item.layer =LayerMask.NameToLayer("Item");
        item.transform.position = transform.position;
        item.transform.parent = GameManager.self.transform;
    } 

    /// <summary>
    /// 产生通关道具
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetPassGameItem(int monsterId, int monInfoId, int effectId)
    {
        object[] argss = new object[3] { monsterId, monInfoId, effectId };
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName, "Particle/icon", OnLoadPassGameItem, argss);
    }
    void OnLoadPassGameItem(Object asset, object arg)
    {
        object[] argss = (object[])arg;
    	GameObject itemSc = (GameObject)asset;
    	itemSc.SetActive(true);
        // Same layout as the buff item, with type code 3.
        int[] itemParams = new int[4] { 3, (int)argss[0], (int)argss[1],(int)argss[2]};
        AddItemInfo(itemSc,itemParams);
    }

    /// <summary>
    /// 产生奖励道具
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetAwardItem(int monsterId, int monInfoId, int effectId)
    {
        object[] argss = new object[3] { monsterId, monInfoId, effectId };
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName, "Particle/icon", OnLoadAwardItem, argss);
    }
    void OnLoadAwardItem(Object asset, object arg)
    {
        object[] argss = (object[])arg;
    	GameObject itemSc = (GameObject)asset;
    	itemSc.SetActive(true);
        // Same layout, with type code 4.
        int[] itemParams = new int[4] { 4, (int)argss[0], (int)argss[1], (int)argss[2] };
        AddItemInfo(itemSc, itemParams);
    }

    /// <summary>
    /// 产生无限流模式道具
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetEndlessAwardItem(int monsterId, int monInfoId, int effectId)
    {
        object[] argss = new object[3] { monsterId, monInfoId, effectId };
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName, "Particle/icon", OnLoadEndlessAwardItem, argss);
    }
    void OnLoadEndlessAwardItem(Object asset, object arg)
    {
        object[] argss = (object[])arg;
    	GameObject itemSc = (GameObject)asset;
    	itemSc.SetActive(true);
        // Same layout, with type code 7.
        int[] itemParams = new int[4] { 7, (int)argss[0], (int)argss[1], (int)argss[2] };
        AddItemInfo(itemSc, itemParams);
    }

    /// <summary>
    /// 动态创建障碍物
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetObstacle(int monsterId, int monInfoId)
    {
        object[] argss = new object[2] { monsterId, monInfoId };
        // Uses AddRequest rather than the pooled request, so OnLoadObstacleItem instantiates its
        // own copy of the asset.
        ResourceManager.MyResMgr.AddRequest(MonsterPrefabConfig.dic[monsterId].m_Name, "Prefabs/Monster", OnLoadObstacleItem, argss);
    }
    void OnLoadObstacleItem(Object asset, object arg)
    {
        object[] argss = (object[])arg;
        int monInfoId=(int)argss[1];
        // The copy is parented to and placed at this object.
        GameObject itemSc = (GameObject)Instantiate(asset);
    	itemSc.SetActive(true);
        itemSc.transform.parent = transform;
        itemSc.transform.position = transform.position;
        if (itemSc.GetComponent<Block>())
        {
            Block block = itemSc.GetComponent<Block>();
            // In endless mode from loop 2 on, the Block's info id is offset by loop - 1, capped at
            // +9. Example: loop 4 gives monInfoId + 3 and loop 15 gives monInfoId + 9; loop 1 or
            // normal mode keeps monInfoId.
            if (GameManager.self.isEndlessMode == 1 && UnlimitedModeMgr.Instance.endlessLoopNum > 1)
            {
                if (UnlimitedModeMgr.Instance.endlessLoopNum > 10)
                     block.MonsterInfoId = monInfoId + 9;
                else
                    block.MonsterInfoId = monInfoId + (UnlimitedModeMgr.Instance.endlessLoopNum - 1);
                
            }
            else
                block.MonsterInfoId = monInfoId;
            
            // MonsterInfoId is assigned before MyStart on every branch.
            block.MyStart();
        }
    }

    /// <summary>
    /// 产生陷阱道具
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetTrapItem(int monsterId, int monInfoId)
    {
        // The third element 0 becomes the item's collidEffect.
        object[] argss = new object[3] { monsterId, monInfoId,0 };
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName, "Prefabs/Monster", OnLoadTrapItem, argss);
    }
    void OnLoadTrapItem(Object asset, object arg)
    {
        object[] argss = (object[])arg;
        GameObject itemSc = (GameObject)asset;
        itemSc.SetActive(true);
        // AddItemInfo below reparents the item under GameManager.self, so this parent holds only
        // until that call.
        itemSc.transform.parent = transform;
        // Type code 6 marks a trap item.
        int[] itemParams = new int[4] { 6, (int)argss[0], (int)argss[1], (int)argss[2] };
        AddItemInfo(itemSc, itemParams);
    }

    /// <summary>
    /// 产生子弹
    /// </summary>
    /// <param name="monInfoId"></param>
    private void GetLittleBullet(int monsterId, int monInfoId, Vector3 pos)
    {
        // The prefab key is read again from the current skill's skillParam5, the same value
        // RandomGenerateObjs passes as monsterId. The array carries the player object, the speed
        // value and the random offset.
        object[] argss = new object[3] { (GameManager.self.curPlayer).gameObject, monInfoId, pos };
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[SkillsConfig.dic[curSkillId].skillParam5].effectName, "Particle/Bullet", OnLoadLittleBullet, argss);
    }
    void OnLoadLittleBullet(Object asset, object arg)
    {
        object[] argss = (object[])arg;
        int monInfoId = (int)argss[1];
    	GameObject bulSc = (GameObject)asset;
        bulSc.layer = 12;
        // Starts at the bind node's position plus the random offset from RandomGenerateObjs; the
        // node named by skillBindNode must exist.
        bulSc.transform.position = (transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode)).position;
        bulSc.transform.position += (Vector3)argss[2];
    

    	bulSc.transform.eulerAngles = new Vector3(0,0,0);
    	
    	Bullet bullet = ToolsUseful.DefaultGetComponent<Bullet>(bulSc);
    	bullet.myPower = attackPower;
    	bullet.myType=myType;
    	bullet.myLevel=myLevel;
    	bullet.myHitRate=myHitRate;
    	bullet.myRestrainAdd=myRestrainAdd;
    	bullet.myRestrainReduce=myRestrainReduce;
        // The value passed in as monInfoId (skillParam6 from RandomGenerateObjs) is used as the
        // bullet speed.
        bullet.speed = monInfoId;
        bullet.speed = monInfoId;
        bullet.flyType = 1;


        bullet.lifeTime = 99;
        bullet.bulletType = BulletType.None;
    
        bullet.rotateSpeed = 0;
        bullet.flyAccelerate = 0;
        bullet.mexplodeRadiu = 0;
        bullet.skillInfluenceNum = 0;
        bullet.flyDis = 10;
        bullet.excuteSkillID = 0;

        bullet.skillId = curSkillId;
        // The bullet is set up to hit PlayerCollider objects and to come from EnemyCollider.
        bullet.targetLayer=LayerMask.NameToLayer("PlayerCollider");
        bullet.sourceLayer = LayerMask.NameToLayer("EnemyCollider");
    	
    	
        // Adds a Rigidbody if one is missing and makes it kinematic without gravity, with a
        // trigger collider, so the bullet is moved by code and still reports trigger contacts. The
        // prefab must already have a collider.
        if (bulSc.rigidbody == null)
            bulSc.AddComponent<Rigidbody>();
	    bulSc.rigidbody.useGravity = false;
	    bulSc.rigidbody.isKinematic = true;
        bulSc.collider.isTrigger = true; ;
    	// Activated last, after every field is set.
    	bulSc.SetActive(true);
    }
    
 
    /// <summary>
    /// 普通技能执行
    /// </summary>
    /// <param name="skillId"></param>
    private void NormalSkill(int skillId,GameObject goAttacker =null)
    {
		// A zero animation id falls back to clip 7. Either way the skill's effect is spawned right
		// after, and no damage is applied on this path.
		if(SkillsConfig.dic[skillId].skillAnimationId!=0)
			myRunAnimation.StartAnim(SkillsConfig.dic[skillId].skillAnimationId);
        else
            myRunAnimation.StartAnim(7);

		OneShotEffect(skillId, goAttacker);

    }
     
    /// <summary>
    /// 伴随子弹的执行
    /// </summary>
    /// <param name="skillId"></param>
    private void BulletSkill(int skillId,GameObject goAttacker =null)
    {	
		// A nonzero animation id only starts that animation; no bullet or effect is spawned by
		// this branch.
		if(SkillsConfig.dic[skillId].skillAnimationId!=0)
			myRunAnimation.StartAnim(SkillsConfig.dic[skillId].skillAnimationId);
		else
		{	
        	// Bullets and effect are spawned at once. Animation 7 plays only when goAttacker is
        	// this object; through the parameterless DischargeSkill goAttacker is null, so no
        	// animation starts.
        	FireBulletImmediate(goAttacker);
			if(goAttacker == gameObject)
				myRunAnimation.StartAnim (7);
            Debug.Log("goAttacker == " + goAttacker);
		}
    }
    
    private void CallSkill(GameObject goAttacker)
    {
        // Broadcasts StartSkill to this object and its children.
        SOOL();
    }
    
    private void CombineSkill(GameObject goAttacker)
    {
 
    }
    private void SeqenceSkill(GameObject goAttacker)
    {
 
    }
 

    /// <summary>
    /// 动态生成一个对象，代表特效，不伤害
    /// </summary>
    /// <param name="skillId"></param>
    private void JustEffectHurt(int skillId,GameObject goAttacker=null)
    {
        // Effect, sound, target search, damage, buffs, in that order; GenerateRangeHitters must
        // run before SkillType2Dam and AddBuff because both read skillTargets. The effect and
        // sound use skillId, while targeting, damage and buffs use curSkillId; the two differ when
        // called from CheckSubSkillType.
        OneShotEffect(skillId,goAttacker);
        PublicHolder.Instance.AudioManager.Playsound((int)SkillsConfig.dic[skillId].skillSoundId1);
        GenerateRangeHitters();
        SkillType2Dam();
        AddBuff();
    }

    /// <summary>
    /// 生成粒子特效
    /// </summary>
    /// <param name="skillId"></param>
    private void AttackerFade(int skillId, GameObject goAttacker=null)
    {
        OneShotEffect(skillId, goAttacker);
        PublicHolder.Instance.AudioManager.Playsound((int)SkillsConfig.dic[skillId].skillSoundId1);

        // skillParam1 and skillParam2 are alphas on a 0..255 scale, turned into 0..1. Example: 255
        // and 0 fade from opaque to clear. skillParam4 is the duration.
        float startAlpha = (float)SkillsConfig.dic[skillId].skillParam1 / 255;
        float endAlpha = (float)SkillsConfig.dic[skillId].skillParam2 / 255;
        PlayerFade(SkillsConfig.dic[skillId].skillParam4, startAlpha, endAlpha);
    }

    /// <summary>
    /// 角色淡入淡出
    /// </summary>
    /// <param name="fDuration">淡化时间</param>
    /// <param name="fStartAlpha">起始透明度</param>
    /// <param name="fEndAlpha">结束透明度</param>
    public void PlayerFade(float fDuration, float fStartAlpha, float fEndAlpha)
    {
        this.StopCoroutine("OnFadeInOrOutEx");
        // Starts one fade coroutine per child renderer. Reading Renderer.material gives each
        // renderer its own material instance, so shared materials are left unchanged.
        Renderer[] renderers = this.GetComponentsInChildren<Renderer>();

        for (int nIndex = 0; nIndex < renderers.Length; nIndex++)
        {
            this.StartCoroutine(OnFadeInOrOutEx(fDuration, renderers[nIndex].material, fStartAlpha, fEndAlpha));
        }
    }

    /// <summary>
    /// Skips materials without a _Color property.
    /// </summary>
    IEnumerator OnFadeInOrOutEx(float fDuration, Material mat, float fStartAlpha, float fEndAlpha)
    {
        if (!mat.HasProperty("_Color"))
        {
            yield break;
        }

        Color color = mat.GetColor("_Color");
        float fDist = fEndAlpha - fStartAlpha;
        float fPercent = 0;
        for (float fTime = 0.0f; fTime < fDuration; fTime += Time.deltaTime)
        {
            // Together with the next line this gives fPercent = t / duration, clamped to 0..1.
            // Example: duration 2, start 1, end 0, at t = 0.5 the percent is 0.25 and alpha is
            // 0.75.
            float fClampAlpha = Mathf.Clamp01(1.0f * (1.0f - fTime / fDuration));
            fPercent = 1.0f - fClampAlpha;

            color.a = fStartAlpha + fPercent * fDist;
            mat.SetColor("_Color", color);
            // Waits one frame between steps; Time.deltaTime advances fTime.
            yield return 0;
        }
        // The exact end alpha is set after the loop, and right away when the duration is zero or
        // less, since the loop then never runs.
        color.a = fEndAlpha;
        mat.SetColor("_Color", color);
    }

	public void GenerateRangeHitters()
	{
        skillTargets = null;
        // The range type selects a target-finding logic; when no logic exists for it, skillTargets
        // stays null.
        int rangeType = SkillsConfig.dic[curSkillId].skillRangeType;
        TargetFindLogicBase targetFindObj = TargetFindLogicManager.Instance().GetLogicByID(rangeType);
        if (targetFindObj == null)
        {
            return;
        }
        int layerLimit = 0;
        // skillTargetType -1 searches only PlayerCollider, 0 searches both layers, and 1 only
        // EnemyCollider. Any other value leaves the mask at 0.
        if (SkillsConfig.dic[curSkillId].skillTargetType == -1)//ALL
        {
            layerLimit = ToolsUseful.GetLayerValue("PlayerCollider");
        }
        else if (SkillsConfig.dic[curSkillId].skillTargetType == 0)//P
        {
            layerLimit = ToolsUseful.GetLayerValue("EnemyCollider");
            layerLimit |= ToolsUseful.GetLayerValue("PlayerCollider");

        }
        else if (SkillsConfig.dic[curSkillId].skillTargetType == 1)//N
        {
            layerLimit = ToolsUseful.GetLayerValue("EnemyCollider");
        }
        // The mask and the maximum target count skillInfluenceNum are set before Find, which
        // searches from this object with the skill's distance and range parameter.
        targetFindObj.Init(layerLimit, SkillsConfig.dic[curSkillId].skillInfluenceNum);
        skillTargets = targetFindObj.Find(gameObject, SkillsConfig.dic[curSkillId].skillDistance, SkillsConfig.dic[curSkillId].skillRangeParam);
    }

	public void OneShotEffect(int skillid, GameObject goAttacker = null)
	{
		// Returns without effect when the skill's effect id has no SkillPrefabConfig entry.
		if (!SkillPrefabConfig.dic.ContainsKey(SkillsConfig.dic[skillid].skillEffectId))
        {
            return;
        }
		
		string path = SkillPrefabConfig.dic[SkillsConfig.dic[skillid].skillEffectId].effectName;
		
		// Without an attacker, the follow type decides the position, which transform the effect is
		// bound to, and its rotation. eulerAnglesy is this object's y minus 90; for example, y 180
		// gives 90.
		if(goAttacker == null)
		{
			Hashtable listeners = null;
			Transform BindPointT = GetBindPoint(SkillsConfig.dic[skillid].skillBindNode, 0);
			SkillEffectFollowType nFollowType = (SkillEffectFollowType) SkillsConfig.dic[skillid].skillEffectFollow;
			switch (nFollowType)
			{
			    case SkillEffectFollowType.None:
				    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "eulerAnglesy", this.transform.eulerAngles.y - 90f });
				    break;
			    case SkillEffectFollowType.FollowBindPoint:
				    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "bindPoint", BindPointT, "eulerAnglesy", this.transform.eulerAngles.y - 90f });
				    break;
			    case SkillEffectFollowType.FollowPlayer:
				    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "bindPoint", this.transform });
				    break;
			    case SkillEffectFollowType.FollowPlayerRotateByBindPoint:
                    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "bindPoint", this.transform,"rotation",BindPointT.eulerAngles });
				    break;
			    // Spawns two effects: the first immediately at bind point index 0, the second
			    // through the shared call below at the point returned for index 1.
			    case SkillEffectFollowType.FollowDoubleFirePoint:
                    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "bindPoint", BindPointT, "rotation", BindPointT.eulerAngles });
				    OneShotEffectMgr.Instance().OneShotParticleEffect(listeners,null);
				    BindPointT = GetBindPoint(SkillsConfig.dic[curSkillId].skillBindNode, 1);
                    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "bindPoint", BindPointT, "rotation", BindPointT.eulerAngles });
				    break;
			    case SkillEffectFollowType.FollowBindPointFollowPosition:
				    listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", BindPointT.position, "bindPoint", this.transform, "eulerAnglesy", this.transform.eulerAngles.y - 90f });
				    break;
			    default:
				    listeners = null;
				    break;
			}
			if (listeners != null)
			{
				// For this follow type a FollowPosition component is attached to the spawned
				// object in the completion callback and given the bind point captured here.
				if (nFollowType == SkillEffectFollowType.FollowBindPointFollowPosition)
				{
					OneShotEffectMgr.Instance().OneShotParticleEffect(listeners, null, (go)=>{
	                    FollowPosition script = ToolsUseful.DefaultGetComponent<FollowPosition>(go);
	                    script.bindpoint = BindPointT;
	                });
				}else{
					OneShotEffectMgr.Instance().OneShotParticleEffect(listeners,null);
				}
			}
		}
		else
		{
			// With an attacker, the effect is spawned at the attacker's position with no binding
			// or rotation.
			Vector3 vecTarget = goAttacker.transform.position;
	        OneShotEffectMgr.Instance().OneShotParticleEffect(ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", vecTarget}), null);
		}
	}

    /// <summary>
    /// 获取技能绑点
    /// </summary>
    /// <param name="strBindName"></param>
    /// <param name="nIndex:技能绑点的编号"></param>
    /// <returns></returns>
    public Transform GetBindPoint(string strBindName, int nIndex = 0)
    {
        // For any name and index, the result is the child with that name if it exists, otherwise
        // this transform.
        switch (strBindName)
        {
            case "firepoint":
                {
                    switch (nIndex)
                    {
                        case 0:
                            if (transform.FindChild("firepoint"))
                                return transform.FindChild("firepoint");
                            else
                                return transform;
                        default:
                            break;
                    }
                }
                break;
        }
        Transform trBindPoint = transform.FindChild(strBindName) as Transform;
        if (trBindPoint != null)
        {
            return trBindPoint;
        }
        return transform;
    }

	public void SkillType2Dam()
	{
		// Targets without RunHealth are skipped. Each damaged target gets this component as its
		// IAttacker plus the current skill id, and a hit effect is spawned on it.
		if(skillTargets!=null)
		{
			foreach(GameObject target in skillTargets)
			{
                _attackPower = attackPower;
				RunHealth rhealth=target.GetComponent<RunHealth>();
                if (rhealth != null)
                {
                    rhealth.ApplyDamageWithSkill(this, curSkillId, 1);
                    OnHittedEffect(target);
                }
			}
		}
	}

    /// <summary>
    /// 释放id为id的技能
    /// </summary>
    /// <param name="id"></param>
    public void DischargeSkill(int id, GameObject goAttacker = null)
    {
        // Casts the given id directly without changing curSkillNum or mySkills; a non-null
        // goAttacker makes effects spawn at that object.
        curSkillId = id;
        particleNum = 0;
        CheckSkillType((SkillLogicType)SkillsConfig.dic[curSkillId].skillLogicId, goAttacker);
    }

    /// <summary>
    /// 从特效配置表生成一个粒子特效
    /// </summary>
    private void GenerateParticle()
    {
        // Loads without the pool, so OnLoadParticle instantiates a copy; particleNum counts these
        // requests.
        ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[SkillsConfig.dic[curSkillId].skillEffectId].effectName, "Particle/Bullet", OnLoadParticle);
        particleNum++;
    }
    void OnLoadParticle(Object asset, object arg)
    {
        GameObject particleObj = (GameObject)Instantiate(asset);
        particleObj.SetActive(true);
        // Placed at the current skill's bind node, which must exist, and turned to this object's y
        // minus 90 degrees.
        particleObj.transform.position = (transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode)).position;
        particleObj.transform.eulerAngles = new Vector3(particleObj.transform.eulerAngles.x, (transform.eulerAngles.y - 90.0f), particleObj.transform.eulerAngles.z);
        ParticleSystem[] particles = particleObj.GetComponentsInChildren<ParticleSystem>();
        if (particles !=null )
        {
            foreach(ParticleSystem particle in particles)
            {
                // Clear then Play restarts every particle system in the copy from its first frame.
                particle.Clear();
                particle.Play();
            }
        }
    }

    /// <summary>
    /// 产生粒子特效
    /// </summary>
    private void SkillType1()
    {
        // Requests skillParam5 bullets from skillParam1's prefab. Each is passed to
        // DelayToInvokeDo with delay skillParam14 * i, so skillParam14 = 0.2 with three bullets
        // gives 0, 0.2 and 0.4. The argument array has two elements, so OnLoadBullet uses this
        // object as the shooter.
        for (int i = 0; i < SkillsConfig.dic[curSkillId].skillParam5; ++i)
        {
            object[] myarg = new object[2] { (GameManager.self.curPlayer).gameObject, i };
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[SkillsConfig.dic[curSkillId].skillParam1].effectName, "Particle/Bullet", OnLoadBullet, myarg);
            }, SkillsConfig.dic[curSkillId].skillParam14 * i));
        }
        OneShotEffect(curSkillId, null);
    }

    /// <summary>
    /// 直接打出子弹
    /// </summary>
    private void FireBulletImmediate(GameObject goAttacker)
    {
        // Bullets are requested before the cast effect; both are placed relative to goAttacker
        // when it is set.
        DoFireBullet(goAttacker);
        OneShotEffect(curSkillId, goAttacker);
    }

    /// <summary>
    /// 发射子弹
    /// </summary>
    /// <param name="nParam"></param>
    private void FireBullet(int nParam)
    {
        // 0 fires bullets and plays the effect, 1 only the effect, 2 only bullets; any other value
        // does nothing.
        switch (nParam)
        {
            case 0:
                DoFireBullet();
                OneShotEffect(curSkillId, null);
                break;
            case 1:
                OneShotEffect(curSkillId, null);
                break;
            case 2:
                DoFireBullet();
                break;
            default:
                break;
        }
    }

    private void DoFireBullet(GameObject goAttacker = null)
    {
        // For more than one bullet, bullet i is delayed by skillParam14 * i; a single bullet is
        // delayed by skillParam14 itself. Example: skillParam14 = 0.3 gives 0.3 for one bullet and
        // 0 and 0.3 for two.
        if (SkillsConfig.dic[curSkillId].skillParam5 > 1)
        {
            for (int i = 0; i < SkillsConfig.dic[curSkillId].skillParam5; ++i)
            {
                // A new array per pass copies i, so each delayed request carries its own bullet
                // index even though the lambda runs later. The lambda reads curSkillId when it
                // runs.
                object[] myarg = new object[3] { (GameManager.self.curPlayer).gameObject, i, goAttacker };
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[SkillsConfig.dic[curSkillId].skillParam1].effectName, "Particle/Bullet", OnLoadBullet, myarg);
                }, SkillsConfig.dic[curSkillId].skillParam14 * i));
            }
        }
        else
        {
            object[] myarg = new object[3] { (GameManager.self.curPlayer).gameObject, 0, goAttacker };
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[SkillsConfig.dic[curSkillId].skillParam1].effectName, "Particle/Bullet", OnLoadBullet, myarg);
            }, SkillsConfig.dic[curSkillId].skillParam14));
        }
    }

    /// <summary>
    /// 加载子弹,生成bullet脚本
    /// </summary>
    /// <param name="bulletBody"></param>
    void OnLoadBullet(Object asset, object arg)
    {
        // The shooter is goAttacker when one was supplied, otherwise this object.
        object[] curargs = (object[])arg;
        int bulletNum = (int)curargs[1];
        GameObject parent;
        if (curargs.Length > 2)
        {
            parent = (GameObject)curargs[2];
            if (parent == null)
                parent = gameObject;
        }
        else
        {
            parent = gameObject;
        }

    	GameObject bulSc = (GameObject)asset;
        bulSc.layer = 12;

        Transform bind = null;
        //产生随机的位置(true)
        if (SkillsConfig.dic[curSkillId].skillParam15 > 1)
        {
            int index = parent.transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode).childCount;
            bind = parent.transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode).GetChild(Random.Range(0, index));
            bulSc.transform.position = bind.position;
        }
        //产生对应的位置(-1)
        else if (SkillsConfig.dic[curSkillId].skillParam15 < 0)
        {
            int num = parent.transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode).childCount;
            // Example: three children and bulletNum 4 give index 1, so the child named "2" is
            // used.
            int index = bulletNum%num;
            bind = parent.transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode).FindChild((index+1).ToString());
            bulSc.transform.position = bind.position;
        }
        //发出一样的位置(false)
        else
        {
            var trans = parent.transform.FindChild(SkillsConfig.dic[curSkillId].skillBindNode);
            if (trans == null)
            {
                trans = parent.transform;
            }
            bulSc.transform.position = trans.position;
        }


        Bullet bullet = ToolsUseful.DefaultGetComponent<Bullet>(bulSc);
        bullet.myPower = attackPower;
    	bullet.myType=myType;
    	bullet.myLevel=myLevel;
    	bullet.myHitRate=myHitRate;
    	bullet.myRestrainAdd=myRestrainAdd;
    	bullet.myRestrainReduce=myRestrainReduce;  
        // The shooter and skill are handed to the bullet, and it is aimed at PlayerCollider from
        // EnemyCollider.
        bullet.SetShooter(parent);
        bullet.InitBullet(curSkillId,1, (GameObject)curargs[0]);

        bullet.targetLayer = LayerMask.NameToLayer("PlayerCollider");
        bullet.sourceLayer = LayerMask.NameToLayer("EnemyCollider");
    	

    	//角度控制
        //方向发射
        if (SkillsConfig.dic[curSkillId].skillParam3 == 2)
        {
            Vector3 vecDir = (GameManager.self.curPlayer).transform.position - bulSc.transform.position;
            vecDir = new Vector3(vecDir.x, vecDir.y, 0);
            float Angle = 180 * Mathf.Asin((vecDir.y) / vecDir.magnitude) / Mathf.PI;
            if (vecDir.x >= 0)
            {
                bulSc.transform.eulerAngles = new Vector3(0, 0, Angle);
            }
            else
            {
                bulSc.transform.eulerAngles = new Vector3(0, 0, 180 - Angle);
            }
        }
        //原地朝向打出点的朝向发射
        else if (SkillsConfig.dic[curSkillId].skillParam3 == 4)
        {
            // skillParam3 = 4 copies the chosen bind child's z rotation.
            bulSc.transform.eulerAngles = new Vector3(0, 0, bind.eulerAngles.z);
        }
        //产生子弹有一个偏向的角度
        else
        {
            // Otherwise the bullet points at z 180 when this object's y rotation exceeds 179, and
            // at 0 otherwise.
            if (transform.eulerAngles.y < 0 || transform.eulerAngles.y > 179)
               bulSc.transform.eulerAngles = new Vector3(0, 0, 180);
            else
               bulSc.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        // A single bullet gets a skillParam6 tilt that mirrors with facing. Example: skillParam6 =
        // 10 gives z 10 facing right and 170 facing left.
        if (SkillsConfig.dic[curSkillId].skillParam5 == 1)
        {
            if (SkillsConfig.dic[curSkillId].skillParam6 != 0)
            {
                if (bulSc.transform.eulerAngles.z == 0)
                {
                    bulSc.transform.eulerAngles = new Vector3(bulSc.transform.eulerAngles.x, bulSc.transform.eulerAngles.y, bulSc.transform.eulerAngles.z + SkillsConfig.dic[curSkillId].skillParam6);
                }
                else
                {
                    bulSc.transform.eulerAngles = new Vector3(bulSc.transform.eulerAngles.x, bulSc.transform.eulerAngles.y, bulSc.transform.eulerAngles.z - SkillsConfig.dic[curSkillId].skillParam6);
                }
            }
        }
        else if (SkillsConfig.dic[curSkillId].skillParam3 != 4)
        {
            // Spreads several bullets around the base angle with skillParam6 spacing. Example for
            // 3 bullets and 10: n=0 gives 0, n=1 gives -10, n=2 gives +10. For 2 bullets the
            // (count+1)%2 term adds 5, giving +5 and -5.
            bulSc.transform.eulerAngles = new Vector3(bulSc.transform.eulerAngles.x, bulSc.transform.eulerAngles.y, bulSc.transform.eulerAngles.z + Mathf.Pow(-1, bulletNum) * SkillsConfig.dic[curSkillId].skillParam6 * ((int)((bulletNum / 2) + bulletNum % 2)) + ((((int)SkillsConfig.dic[curSkillId].skillParam5 + 1) % 2) * SkillsConfig.dic[curSkillId].skillParam6 / 2));
        }
    	
        // Same kinematic trigger setup as OnLoadLittleBullet, with activation last.
        if (bulSc.rigidbody == null)
            bulSc.AddComponent<Rigidbody>();
	    bulSc.rigidbody.useGravity = false;
	    bulSc.rigidbody.isKinematic = true;
        bulSc.collider.isTrigger = true; ;
    	bulSc.SetActive(true);
    }

    /// <summary>
    /// 造成伤害
    /// </summary>
    /// <param name="Num"></param>
    private void AddCurSkillDamage(int Num)
    {
        // Same target-damage-buff order as JustEffectHurt, for the current skill; Num 1 also
        // spawns the cast effect.
        GenerateRangeHitters();
        SkillType2Dam();
        AddBuff();
        if (Num == 1)
            OneShotEffect(curSkillId, null);
    }

    /// <summary>
    /// 施放子技能
    /// </summary>
    /// <param name="nIndex"></param>
    private void RunSeq(int nIndex)
    {
        // Example: with two child skills, nIndex 2 runs childSkills[1] and nIndex 3 returns.
        nIndex--;
        // nIndex comes in 1-based, so 0 and out-of-range values do nothing. CheckSubSkillType
        // receives the child skill's id, which JustEffectHurt and AttackerFade use as a skill id.
        if (nIndex < 0 || nIndex >= childSkills.Length)
        {
            return;
        }
        CheckSubSkillType(null, (SkillLogicType)SkillsConfig.dic[childSkills[nIndex]].skillLogicId, childSkills[nIndex]);
    }

    /// <summary>
    /// 子技能检查
    /// </summary>
    /// <param name="goAttacker"></param>
    /// <param name="subSkillType"></param>
    /// <param name="subSkillId"></param>
    private void CheckSubSkillType(GameObject goAttacker, SkillLogicType subSkillType, int subSkillId)
    {
        // Only the listed types are handled; SelfDestruct, Dash, RandomGenerate and Seqence do
        // nothing here.
        switch (subSkillType)
        {
            case SkillLogicType.Normal://单技能单次释放(不带子弹)
                SubNormalSkill(goAttacker, subSkillId); 
                break;
            case SkillLogicType.Bullet://单技能多次释放(带子弹)
                SubBulletSkill(goAttacker, subSkillId);
                break;
            case SkillLogicType.Call: //召唤
                CallSkill(goAttacker);
                break;
            case SkillLogicType.Combine: //组合
                CombineSkill(goAttacker);
                break;
            case SkillLogicType.Seqence: //排序
                break;
            case SkillLogicType.JustEffectHurt: //只有效果的伤害
                JustEffectHurt(subSkillId, goAttacker);
                 break;
            case SkillLogicType.AttackerFade://自身淡入淡出
                AttackerFade(subSkillId,goAttacker); 
                break;
        }
    }

    /// <summary>
    /// 执行子技能
    /// </summary>
    /// <param name="goAttacker"></param>
    /// <param name="subSkillId"></param>
    private void SubNormalSkill(GameObject goAttacker, int subSkillId)
    {}
     
    /// <summary>
    /// 执行子技能
    /// </summary>
    /// <param name="goAttacker"></param>
    /// <param name="subSkillId"></param>
    private void SubBulletSkill(GameObject goAttacker, int subSkillId)
    {}

    /// <summary>
    /// 发送一接受者消息
    /// </summary>
    private void SOOL()
    {
        // With Unity's default options BroadcastMessage reports an error when no component in the
        // hierarchy defines StartSkill.
        transform.BroadcastMessage("StartSkill");//向本物体及子物体上的所有脚本发送名为methodName的方法
    }

    /// <summary>
    /// 技能结束
    /// </summary>
    private void EndCurSkill()
    {}

    /// <summary>
    /// 摄像机震动
    /// </summary>
    private void CameraShake(int nConfigID)
    {
        // Unknown config ids and arrays shorter than 10 fall back to the default shake.
        if (!GameDefine.dic.ContainsKey(nConfigID))
        {
            MainCameraMgr.Instance.cameraShake.DoShake();
            return;
        }

        float[] defNumArr = GameDefine.dic[nConfigID].defineNum;
        if (defNumArr.Length < 10)
        {
            MainCameraMgr.Instance.cameraShake.DoShake();
            return;
        }

        // defineNum layout: [0] frame count, [1..3] minimum offset, [4..6] maximum offset, [7]
        // motion, [8] motion speed, [9] shake time, and an optional [10] that enables free shake
        // when above 0.
        int nLastFrames = (int) defNumArr[0];
        Vector3 posMin = new Vector3(defNumArr[1], defNumArr[2], defNumArr[3]);
        Vector3 posMax = new Vector3(defNumArr[4], defNumArr[5], defNumArr[6]);
        float fShakeUpdateMotion = defNumArr[7];
        float fShakeUpdateMotionSpeed = defNumArr[8];
        float fCameraShakeTime = defNumArr[9];
        bool bIsFreeShake = (defNumArr.Length > 10 && defNumArr[10] > 0) ? true:false;
        MainCameraMgr.Instance.cameraShake.DoShake(nLastFrames, posMin, posMax, fShakeUpdateMotion, fShakeUpdateMotionSpeed, fCameraShakeTime, bIsFreeShake);
    }

    /// <summary>
    /// 添加技能效果buff
    /// </summary>
    public void AddBuff()
    {
        // For each target with a RunBuffManager, adds up to four configured buffs, with 0 meaning
        // none. Example: only skillUFBuff1 = 5 adds buff 5 once per target.
        if (skillTargets != null)
        {
            for (int i = 0, len = skillTargets.Length; i < len; ++i)
            {
                RunBuffManager buffMgr = skillTargets[i].GetComponent<RunBuffManager>();
                if (buffMgr == null)
                {
                    continue;
                }
                if (SkillsConfig.dic[curSkillId].skillUFBuff1 != 0)
                {
                    buffMgr.AddBuff(SkillsConfig.dic[curSkillId].skillUFBuff1);
                }
                if(SkillsConfig.dic[curSkillId].skillUFBuff2 != 0)
                {
                    buffMgr.AddBuff(SkillsConfig.dic[curSkillId].skillUFBuff2);
                }
                if(SkillsConfig.dic[curSkillId].skillFBuff1 != 0)
                {
                    buffMgr.AddBuff(SkillsConfig.dic[curSkillId].skillFBuff1);
                }
                if(SkillsConfig.dic[curSkillId].skillFBuff2 != 0)
                {
                    buffMgr.AddBuff(SkillsConfig.dic[curSkillId].skillFBuff2);
                }
            }
        }
    }

    /// <summary>
    /// 当被命中时产生特效
    /// </summary>
    protected void OnHittedEffect(GameObject target)
    {
        // Uses the target's "hitposition" child when present, otherwise its root.
        Transform trOnHittedPoint = target.transform.FindChild("hitposition");
        if (trOnHittedPoint == null)
            trOnHittedPoint = target.transform;

       // When the skill or its hit effect is missing from config, a warning is logged and neither
       // the effect nor the hit sound plays.
       if (!SkillsConfig.dic.ContainsKey(curSkillId) || !SkillPrefabConfig.dic.ContainsKey(SkillsConfig.dic[curSkillId].skillHitEffectId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到技能" + curSkillId + "的特效"); 
            return;
        }
        string path = SkillPrefabConfig.dic[SkillsConfig.dic[curSkillId].skillHitEffectId].effectName;
        OneShotEffectMgr.Instance().OneShotParticleEffect(ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", trOnHittedPoint.position }), null);
        PublicHolder.Instance.AudioManager.Playsound((int)SkillsConfig.dic[curSkillId].skillHitSoundId);
    }

    /// <summary>
    /// 动作音效
    /// </summary>
    /// <param name="nSoundId"></param>
    public void ActionSound(int nSoundId)
    {
        // Plays the given sound id directly, independent of the current skill.
        PublicHolder.Instance.AudioManager.Playsound(nSoundId);
    }

    /// <summary>
    /// 动作特效
    /// </summary>
    /// <param name="nEffectId"></param>
    public void ActionEffect(int nEffectId)
    {
        // Ignores unknown effect ids; known ones spawn at this object's position with no binding
        // or rotation.
        if (!SkillPrefabConfig.dic.ContainsKey(nEffectId))
        {
            return;
        }

        string path = SkillPrefabConfig.dic[nEffectId].effectName;
        Hashtable listeners = ToolsUseful.Hash(new object[] { "name", path, "folder", "Particle/Bullet", "position", transform.position });
        OneShotEffectMgr.Instance().OneShotParticleEffect(listeners, null);
    }

    /// <summary>
    /// 技能施放音效1
    /// </summary>
    private void SkillSoundId1()
    {
        // Uses the current skill's first cast sound; SkillSoundId2 below plays its second.
        PublicHolder.Instance.AudioManager.Playsound((int)SkillsConfig.dic[curSkillId].skillSoundId1);
    }

    /// <summary>
    /// 技能施放音效2
    /// </summary>
    private void SkillSoundId2()
    {
        PublicHolder.Instance.AudioManager.Playsound((int)SkillsConfig.dic[curSkillId].skillSoundId2);
    }
    #region IAttack
    /// <summary>
    /// Reads attackPower as a float; setting truncates toward zero, so 12.9 stores 12.
    /// </summary>
    public float _attackPower
    {
        get
        {
            return (float)attackPower;
        }
        set
        {
            attackPower = (int)value;
        }
    }

    public int _myType
    {
        get
        {
            return myType;
        }
        set
        {
            myType = value;
        }
    }

    public int _myLevel
    {
        get
        {
            return myLevel;
        }
        set
        {
            myLevel = value;
        }
    }

    public int _myHitRate
    {
        get
        {
            return myHitRate;
        }
        set
        {
            myHitRate = value;
        }
    }

    public int _myRestrainAdd
    {
        get
        {
            return myRestrainAdd;
        }
        set
        {
            myRestrainAdd = value;
        }
    }

    public int _myRestrainReduce
    {
        get
        {
            return myRestrainReduce;
        }
        set
        {
            myRestrainReduce = value;
        }
    }

    //原攻击方的命中攻击
    public int _myHitRateHurt
    {
        // Always reads as 0, and assignments are discarded.
        get
        {
            return 0;
        }
        set
        {
           
        }
    }
    #endregion 
}
