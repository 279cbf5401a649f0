/*
 * Tiles road prefabs end to end like the background, but fills until the endpoint is past viewport
 * x 2. It also hands each piece's MonsterPoint children their spawn data, parsed from monPlist. In
 * boss mode it appends asynchronously loaded boss roads instead. On each wrap of the list it sends
 * Road1End to the object named Road2, with the length of the first full pass. Members are virtual
 * so subclasses can change these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using TableDataModelLib;

public class MyRoad : MonoBehaviour {
	public Vector3 startPoint;
	public string[] roadNumList;//pre名列表
	public Dictionary<string,GameObject> roadPreDic;
	protected string[] monPlist;//怪物生成点
	protected Dictionary<int,List<List<int>>> _dictMonsterList = new Dictionary<int, List<List<int>>>();

	/// <summary>
	/// Assigning the list reparses it at once, so the points of later pieces use the new data.
	/// </summary>
	public string[] MonPlist{
		get{ return monPlist;}
		set{
			monPlist = value;
			ReloadMonsterPoint();
		}
	}

	public int curBgNum;
	public Vector3 firstStartPos;
	protected Transform _lastBgEndPos;
	protected bool startEnd = false;
	protected GameObject clone;
	protected float enddis;
	protected bool first = true;
	protected bool firstBossRoad = false;
	public Transform lastBgEndPos{
		get{ return  _lastBgEndPos;}
		set{_lastBgEndPos = value;}
	}

	/// <summary>
	/// Each monPlist entry becomes one dictionary entry keyed by its index. '$' separates points,
	/// ';' separates fields, and non-numeric fields become 0. For example, "1;5;100;2;3$7;a"
	/// becomes [[1,5,100,2,3],[7,0]].
	/// </summary>
	protected virtual void ReloadMonsterPoint(){
		_dictMonsterList.Clear();
		if(monPlist == null) {return;}
		for(int roadIndexer = 0; roadIndexer < monPlist.Length; roadIndexer++){
			string[] roadMonString = monPlist [roadIndexer].Split('$');
			List<List<int>> r_ListMonDataList = new List<List<int>>();
			for(int monIndexer = 0; monIndexer < roadMonString.Length; monIndexer++){
				List<int> r_MonDataList = new List<int>();
				string[] monDataString = roadMonString [monIndexer].Split(';');
				for(int data = 0; data < monDataString.Length; data++){
					int numberDataResult = 0;
					if(int.TryParse(monDataString[data],out numberDataResult))
					{
						r_MonDataList.Add(numberDataResult);
					}else
					{
						r_MonDataList.Add(0);
					}
				}
					
				r_ListMonDataList.Add(r_MonDataList);
			}
			_dictMonsterList.Add(roadIndexer,r_ListMonDataList);
		}
	}

	/// <summary>
	/// Clear runs first, so in editor mode monPlist is nulled and the dictionary ends up empty.
	/// </summary>
	protected virtual void Awake() {
		Clear();
		ReloadMonsterPoint();
	}

	// Use this for initialization
	protected virtual void Start () {
        if (GameManager.self.state == GameState.gameover)
        {
            return;
        }
		StartBg();
	}
	public virtual void EndlessStart()      //无限模式重新开始时调用
	{
		StartBg();
	}
	public virtual void Clear(){
		curBgNum = 0;
		if(GameManager.Instance.myScene.isEditorMode){
			roadNumList = null;
			monPlist = null;
		}
		firstBossRoad = false;
	}
	// Update is called once per frame
	protected virtual void Update () {
		if(GameManager.self.state == GameState.gameover || GameManager.self.isQTECameraAnim)
		{
			return;
		}
		if(lastBgEndPos != null){
			if(Camera.main.WorldToViewportPoint(lastBgEndPos.position).x <= 2&&startEnd){
				NextPre();
			}
		}
	}
	/// <summary>
	/// Requires a non-empty roadNumList whose names all exist in roadPreDic. The loop stops after
	/// the last name or once the endpoint is beyond viewport x 2.
	/// </summary>
	protected virtual void StartBg(){
		curBgNum = 0;
		bool workSign = false;
		do{
			GetBg(roadPreDic[roadNumList[curBgNum]]);
			curBgNum++;
			if(Camera.main.WorldToViewportPoint(lastBgEndPos.position).x > 2.00f)
			{
				workSign = true;
			}else{
				workSign = false;
			}
		}while(curBgNum < roadNumList.Length&&!(workSign));
		startEnd = true;
	}


	protected virtual void GetBg(GameObject bg){
		clone = (GameObject)Instantiate (bg);
		clone.transform.parent = gameObject.transform;


		if(lastBgEndPos == null)
		{
			clone.transform.localPosition = startPoint;
			firstStartPos = clone.transform.FindChild("startpoint").position;
			lastBgEndPos = clone.transform.FindChild("endpoint");

			Debug.LogWarning("<color=blue>[Warning]</color>---lastBgEndPos == null  laastBgEndPos : "+lastBgEndPos.position +" localPosition"+startPoint);


			// SetMonPoint runs while curBgNum still holds this piece's index, before the caller
			// increments it.
			SetMonPoint (clone);
			clone.SetActive (true);

		}else{
			clone.transform.position = lastBgEndPos.position +(clone.transform.position-clone.transform.FindChild("startpoint").transform.position);
			clone.transform.localPosition = new Vector3(clone.transform.localPosition.x,clone.transform.localPosition.y,startPoint.z);
			lastBgEndPos = clone.transform.FindChild("endpoint");

			SetMonPoint (clone);
			clone.SetActive (true);
		}
	}
	protected virtual void SetMonPoint(GameObject road){
		// With no parsed data, a piece's points keep whatever values their prefab holds.
		if(_dictMonsterList.Count == 0) {return;}

		if(road.transform.FindChild("monsterpoint")){
			Transform monsterpointTran = road.transform.FindChild("monsterpoint");

			// Child i − 1 receives group i − 1 of entry curBgNum + 1, read in the order type,
			// monsterId, monInfoId, monsterNum, range. The entry needs a group for each child,
			// with at least five fields. Children without a MonsterPoint are skipped.
			for(int i =1; i<= monsterpointTran.childCount; i++){
				MonsterPoint point = monsterpointTran.GetChild(i-1).GetComponent<MonsterPoint>();
				if(point != null && _dictMonsterList.ContainsKey(curBgNum+1)){
					point.generateType = _dictMonsterList[curBgNum+1][i-1][0];
					point.monsterId = _dictMonsterList[curBgNum+1][i-1][1];
					point.monInfoId = _dictMonsterList[curBgNum+1][i-1][2];
					point.monsterNum = _dictMonsterList[curBgNum+1][i-1][3];
					point.monsterRange = _dictMonsterList[curBgNum+1][i-1][4];
				}
			}
		}

	}
	protected virtual void NextPre(){
		if(GameManager.self.bossMode){
			// The first boss-mode call records where the boss section begins; every later call in
			// boss mode appends another boss road.
			if(!firstBossRoad)
			{
				firstBossRoad = true;
				GameManager.self.bossRoadStartX = lastBgEndPos.position.x;
				GameManager.self.firstBossRoadStarted = true;
			}

            if(GameManager.self.isEndlessMode == 1){   //无限模式boss路
                ResourceManager.MyResMgr.AddRequest(UnlimitedModeConfig.dic[UnlimitedModeMgr.Instance.UnlimitedModeConfigId].copyBOSSRoadName,"Prefabs/Scenes/RoadPart", LoadBossRoad, null);
            }else{
                // The boss road name is chosen per dungeon star, at index star − 1.
                ResourceManager.MyResMgr.AddRequest(CopyConfig.dic[MyScene.self.copyId].copyBOSSRoadName[CopyInfo.Instance().currentDungeonStar-1],"Prefabs/Scenes/RoadPart", LoadBossRoad, null);
            }
		}else {
			if(curBgNum < roadNumList.Length){
				GetBg(roadPreDic[roadNumList[curBgNum]]);
				curBgNum ++;
			}else{
				if(first){
					// Computed only on the first wrap: the distance from the first piece's
					// startpoint to the current end. For example, 0 to 300 gives 300, and that
					// same value is sent on every wrap.
					enddis = lastBgEndPos.position.x-firstStartPos.x;
					first = false;
				}
				// Needs a scene object named Road2 with a Road1End receiver.
				GameObject.Find("Road2").SendMessage("Road1End", enddis);
				curBgNum = 0;
				GetBg(roadPreDic[roadNumList[curBgNum]]);//第0位
				curBgNum ++;
			}
		}
	}
	/// <summary>
	/// Boss roads are chained the same way but receive no monster point data.
	/// </summary>
	protected virtual void LoadBossRoad(UnityEngine.Object asset , object arg){
		GameObject bg = (GameObject)(Instantiate(asset));
		bg.transform.parent = gameObject.transform;


		bg.transform.position = lastBgEndPos.position +(bg.transform.position-bg.transform.FindChild("startpoint").transform.position);
		lastBgEndPos = bg.transform.FindChild("endpoint");
		bg.SetActive(true);
	}
}
