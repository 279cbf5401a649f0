/*
 * Spawns one configured object once, when the camera nears this marker on a road piece. Road
 * scripts fill the five public fields from parsed level data. Update triggers at most once, and
 * GenerateObject picks a loader from generateType. In editor mode the prefab is loaded from
 * Resources and placed at the marker. Otherwise ResourceManager loads it asynchronously, and a
 * Load* callback positions it, configures it and activates it. The GameManager flag bossGenerated
 * is shared between points: once it is set, later monster, buff, pass and award points stop
 * spawning.
 */
using UnityEngine;
using TableDataModelLib;

public class MonsterPoint : MonoBehaviour {
	/// <summary>
	/// Compared against PointType values in GenerateObject and against the literal 7 in Update; the
	/// value decides which loader runs.
	/// </summary>
	public int generateType;//1：怪物      2：特效      3：过关障碍
	public int monsterId;
	public int monInfoId;
	public int monsterNum;
	public float monsterRange;
	/// <summary>
	/// Set before the spawn call, so the point fires only once even though the load completes later
	/// in a callback.
	/// </summary>
	bool generated = false;
	// Use this for initialization
	void Start () {
        if (GameManager.self.state == GameState.gameover)
        {
            return;
        }
	}
	
	// Update is called once per frame
	void Update () {
		// Type 7 waits until the point is within viewport x 1.2, while other types fire at 1.8.
		// Viewport x 1 is the right screen edge, so for example a point at x 1.5 spawns for every
		// other type but not yet for type 7.
		if(!generated&&generateType==7){
			Vector3 tempPos = Camera.main.WorldToViewportPoint(transform.position);
			if(tempPos.x < 1.2f){
				generated = true;
				GetEndlessAwardItem();
			}
		}
		
		if(!generated&&generateType!=7){
			Vector3 tempPos = Camera.main.WorldToViewportPoint(transform.position);
			if(tempPos.x < 1.8f){
				generated = true;
				GenerateObject();
			}
		}

	}

	/// <summary>
	/// Each check is independent, and only the branch whose PointType value equals generateType
	/// runs. The EndlessAwardItem branch acts only in the Windows editor while the scene is in
	/// editor mode.
	/// </summary>
	public void GenerateObject(){
		if(generateType == (int)PointType.Mon){
			GetMonster();
		}
		if(generateType == (int)PointType.BuffItem){
			GetBuffItem();
		}
		if(generateType == (int)PointType.PassGameItem){
			GetPassGameItem();
		}
		if(generateType == (int)PointType.AwardItem){
			GetAwardItem();
		}
		if(generateType == (int)PointType.Object){
			GetObstacle();
		}
		if(generateType == (int)PointType.TrapItem){
			if(generateType == (int)PointType.TrapItem){
				GetTrapItem();
			}
		}
		if(generateType == (int)PointType.EndlessAwardItem){
			if(Application.platform == RuntimePlatform.WindowsEditor&&GameManager.Instance.myScene.isEditorMode){//测试编辑器模式下使用
				GetEndlessAwardItem();
			}
		}
	}
	void GetMonster(){
		// Requests one load per copy and passes the index i as the callback argument, so
		// LoadMonster can space the copies apart; a monsterNum of 0 spawns nothing.
		for(int i=0;i<monsterNum;i++){
			UnityEngine.Object res = null;
			if(GameManager.Instance.myScene.isEditorMode){

				// The editor path only instantiates the prefab under this point and never runs
				// LoadMonster, so MonsterInfoId and MyStart are not applied here.
				res =  Resources.Load("Prefabs/Monster/"+ MonsterPrefabConfig.dic[monsterId].m_Name);
				GameObject obj = Instantiate(res) as GameObject;
				obj.transform.parent = transform;
				obj.transform.localPosition = Vector3.zero;

			}else{
				// A monster whose monsterStyle bits include MonBoss or MonMinor spawns only if no
				// boss exists yet and this is not a reward scene. bossGenerated is set inside the
				// loop, so with monsterNum 3 only the i = 0 copy is requested.
				if(ToolsUseful.BitContain(MonsterConfig.dic[monInfoId].monsterStyle,(int)MonsterStyle.MonBoss)||ToolsUseful.BitContain(MonsterConfig.dic[monInfoId].monsterStyle,(int)MonsterStyle.MonMinor)){
					if(!GameManager.self.bossGenerated&&!GameManager.self.isRewardScene)
					{
							GameManager.self.bossGenerated = true;
						ResourceManager.MyResMgr.AddRequestObjPool(MonsterPrefabConfig.dic[monsterId].m_Name , "Prefabs/Monster" , LoadMonster , i) ;
					}
				}else if(!GameManager.self.bossGenerated)
				{
					ResourceManager.MyResMgr.AddRequestObjPool(MonsterPrefabConfig.dic[monsterId].m_Name , "Prefabs/Monster" , LoadMonster , i) ;
				}

			}
		}
	}
	/// <summary>
	/// Outside editor mode the asset is used as delivered by the pool; in editor mode it is cloned.
	/// The object stays inactive while its position and ids are set, and becomes active at the end.
	/// </summary>
	void LoadMonster(UnityEngine.Object asset , object arg){
		int i = (int)arg;
		GameObject monsterToObj;
		if(GameManager.Instance.myScene.isEditorMode)
		{
			monsterToObj = (GameObject)(Instantiate(asset));
		}else{
			monsterToObj = (GameObject)asset;
		}
		monsterToObj.SetActive(false);
		if(monsterToObj.GetComponent<Enemy>()){
			GameManager.self.monsterList.Add(monsterToObj);
		}
		// Copies line up along x at one diameter apart: with radius 0.5 and i = 2 the copy sits
		// 2.0 right of the point. The prefab must carry a CharacterController.
		Vector3 monpos = transform.position+new Vector3(monsterToObj.GetComponent<CharacterController>().radius*2*i,0,0);
		monsterToObj.transform.position = monpos;
		if(monsterToObj.GetComponent<Enemy>()){
			Enemy picture = monsterToObj.GetComponent<Enemy>();
			// In endless mode from loop 2 onward, the info id is monInfoId plus the loop number
			// minus one, capped at +9. For example, monInfoId 100 gives 103 at loop 4 and 109 at
			// loop 15. The QTEBoss, BossAI and Block branches use the same rule.
			if(GameManager.self.isEndlessMode == 1 && UnlimitedModeMgr.Instance.endlessLoopNum > 1){
				if(UnlimitedModeMgr.Instance.endlessLoopNum > 10){
					picture.MonsterInfoId = monInfoId + 9;
				}else{
					picture.MonsterInfoId = monInfoId + (UnlimitedModeMgr.Instance.endlessLoopNum - 1);
				}
			}else{
				picture.MonsterInfoId = monInfoId;
			}
			// MyStart runs only after MonsterInfoId is set, so it sees the scaled id.
			picture.MyStart();
		}
		if(monsterToObj.GetComponent<QTEBoss>()){
			QTEBoss picture = monsterToObj.GetComponent<QTEBoss>();
			if(GameManager.self.isEndlessMode == 1 && UnlimitedModeMgr.Instance.endlessLoopNum > 1){
				if(UnlimitedModeMgr.Instance.endlessLoopNum > 10){
					picture.MonsterInfoId = monInfoId + 9;
				}else{
					picture.MonsterInfoId = monInfoId + (UnlimitedModeMgr.Instance.endlessLoopNum - 1);
				}
			}else{
				picture.MonsterInfoId = monInfoId;
			}
			picture.MyStart();
		}
		if(monsterToObj.GetComponent<BossAI>()){
			BossAI boss = monsterToObj.GetComponent<BossAI>();
			if(GameManager.self.isEndlessMode == 1 && UnlimitedModeMgr.Instance.endlessLoopNum > 1){
				if(UnlimitedModeMgr.Instance.endlessLoopNum > 10){
					boss.MonsterInfoId = monInfoId + 9;
				}else{
					boss.MonsterInfoId = monInfoId + (UnlimitedModeMgr.Instance.endlessLoopNum - 1);
				}
			}else{
				boss.MonsterInfoId = monInfoId;
			}
			boss.MyStart();
		}

		monsterToObj.SetActive(true);
	}
	void GetBuffItem(){
		UnityEngine.Object res =null;
		if(GameManager.Instance.myScene.isEditorMode){

			res =  Resources.Load("Particle/icon/"+ SkillPrefabConfig.dic[monsterId].effectName);
			GameObject obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
		}else{
			if(!GameManager.self.bossGenerated)
			{
				// Outside editor mode, buff items are not spawned once a boss exists.
				ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName , "Particle/icon" , LoadBuffItem)  ;
			}
		}
	}
	void LoadBuffItem(UnityEngine.Object asset , object arg){
		GameObject itemToObj;
		itemToObj = (GameObject)asset;
		itemToObj.SetActive(true);
		AddItemInfo(itemToObj);
	}
	/// <summary>
	/// Copies this point's configuration onto the item's SceneItem, with monsterRange truncated to
	/// an int (2.9 becomes 2). It places the item at the point's world position and parents it
	/// under the GameManager, so the item does not move with the road piece.
	/// </summary>
	void AddItemInfo(GameObject item){
		SceneItem temp = item.DefaultGetComponent<SceneItem>();
		temp.myType = generateType;
		temp.myId = monsterId;
		temp.myInfoId = monInfoId;
		temp.collidEffect = (int)monsterRange;
		item.layer = LayerMask.NameToLayer("Item");
		item.transform.position = transform.position;
		item.transform.parent = GameManager.self.transform;
	}
	void GetPassGameItem(){
		UnityEngine.Object res =null;
		if(GameManager.Instance.myScene.isEditorMode){
			res =  Resources.Load("Particle/icon/"+ SkillPrefabConfig.dic[monsterId].effectName);
			GameObject obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
		}else{
			if(!GameManager.self.bossGenerated)
			{
				ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName , "Particle/icon" , LoadPassGameItem) ;
			}
		}
	}
	void LoadPassGameItem(UnityEngine.Object asset , object arg){
		GameObject itemToObj = (GameObject)asset;
		itemToObj.SetActive(true);
		AddItemInfo(itemToObj);
	}
	void GetAwardItem(){
		UnityEngine.Object res =null;
		if(GameManager.Instance.myScene.isEditorMode){

			res =  Resources.Load("Particle/icon/"+ SkillPrefabConfig.dic[monsterId].effectName);
			GameObject obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
		}else{
			if(!GameManager.self.bossGenerated){
				// The item spawns only while the run's count is below the copy's cap for the
				// current star, indexed at star minus one (star 1 uses element 0). Random.Range(1,
				// 101) yields 1 to 100, so monInfoId acts as a percent chance: 30 gives 30
				// percent, and 100 or more always passes.
				if(GameManager.self.gAwardItemNum<CopyConfig.dic[GameManager.self.copyId].copyItemAwardNum[CopyInfo.Instance().currentDungeonStar-1]&&(UnityEngine.Random.Range(1,100+1) <= monInfoId))
				{
					ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName , "Particle/icon" , LoadAwardItem) ;
					// The counter rises when the request is made, not when the item finishes
					// loading.
					GameManager.self.gAwardItemNum++;
				}
			}
		}
	}
	void LoadAwardItem(UnityEngine.Object asset , object arg){
		GameObject itemToObj = (GameObject)asset;
		itemToObj.SetActive(true);
		AddItemInfo(itemToObj);
	}
	/// <summary>
	/// Unlike award items, there is no cap or random roll; only bossGenerated gates the spawn.
	/// </summary>
	void GetEndlessAwardItem(){
		UnityEngine.Object res =null;
		if(GameManager.Instance.myScene.isEditorMode){
			res =  Resources.Load("Particle/icon/"+ SkillPrefabConfig.dic[monsterId].effectName);
			GameObject obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
		}else{
			if(!GameManager.self.bossGenerated){
				ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName , "Particle/icon" , LoadEndlessAwardItem) ;
			}
		}
	}
	void LoadEndlessAwardItem(UnityEngine.Object asset , object arg){
		GameObject itemToObj = (GameObject)asset;
		itemToObj.SetActive(true);
		AddItemInfo(itemToObj);
	}
	void GetObstacle(){
		UnityEngine.Object res =null;
		if(GameManager.Instance.myScene.isEditorMode){


			res =  Resources.Load("Prefabs/Monster/"+ MonsterPrefabConfig.dic[monsterId].m_Name);
			GameObject obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
		}else{
			// Obstacles use a plain request instead of the pool, so LoadObstacleItem clones the
			// asset. Obstacles are also not gated by bossGenerated.
			ResourceManager.MyResMgr.AddRequest(MonsterPrefabConfig.dic[monsterId].m_Name , "Prefabs/Monster"  , LoadObstacleItem , null);

		}
	}
	/// <summary>
	/// The obstacle stays parented to this point, so it moves with the road piece. A Block
	/// component gets the same endless-mode id scaling as monsters.
	/// </summary>
	void LoadObstacleItem(UnityEngine.Object asset , object arg){
		GameObject blockToObj = (GameObject)(Instantiate(asset));
		blockToObj.SetActive(true);
		blockToObj.transform.parent = transform;
		blockToObj.transform.position = transform.position;
		if(blockToObj.GetComponent<Block>()){
			Block block = blockToObj.GetComponent<Block>();
			if(GameManager.self.isEndlessMode == 1 && UnlimitedModeMgr.Instance.endlessLoopNum > 1){
				if(UnlimitedModeMgr.Instance.endlessLoopNum > 10){
					block.MonsterInfoId = monInfoId + 9;
				}else{
					block.MonsterInfoId = monInfoId + (UnlimitedModeMgr.Instance.endlessLoopNum - 1);
				}
			}else{
				block.MonsterInfoId = monInfoId;
			}
			block.MyStart();
		}
	}
	void GetTrapItem(){
		UnityEngine.Object res =null;
		if(GameManager.Instance.myScene.isEditorMode){


			res =  Resources.Load("Prefabs/Monster/"+ SkillPrefabConfig.dic[monsterId].effectName);
			GameObject obj = Instantiate(res) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
		}else{
			// Traps are requested from the pool regardless of bossGenerated.
			ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterId].effectName , "Prefabs/Monster" , LoadTrapItem) ;
		}
	}
	void LoadTrapItem(UnityEngine.Object asset , object arg){
		GameObject itemToObj = (GameObject)asset;
		itemToObj.SetActive(true);
		// AddItemInfo then reparents the trap under the GameManager, so that becomes its final
		// parent.
		itemToObj.transform.parent = transform;
		AddItemInfo(itemToObj);
	}
}
