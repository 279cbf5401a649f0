/*
 * Places a second layer of road pieces at fixed coordinates from roadX, roadY and roadZ. Each
 * piece is spawned when its shifted x comes within camDis + 7 of the camera. It uses the same
 * monster string format as MyRoad and configures each piece's points. MyRoad calls Road1End on
 * each wrap, which restarts the list and adds one more loopDis to every later x.
 */
using UnityEngine;
using System.Collections.Generic;
using TableDataModelLib;

public class MyRoad2 : MonoBehaviour {
	public int curBgNum;
	public string[] roadNumList;
	public float[] roadX;
	public float[] roadY;
	public float[] roadZ;
	private int loopNum = 0;
	private float loopDis = 0;
	public float camDis;
	public Dictionary<string,GameObject> roadPreDic;

	private string[] monPlist;//怪物生成点
	private Dictionary<int,List<List<int>>> _dictMonsterList = new Dictionary<int, List<List<int>>>();
	public Vector3 _v3Road1StartPoint = Vector3.zero;

	public string[] MonPlist{
		get{ return monPlist;}
		set{
			monPlist = value;
			ReloadMonsterPoint();
		}
	}

	void ReloadMonsterPoint(){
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

	private GameObject clone;

	void Awake() {
		Clear();
		ReloadMonsterPoint();
	}

	// Use this for initialization
	void Start () {
	
	}
	public void Clear(){
		curBgNum = 0;
		loopNum = 0;
		loopDis = 0;
		if(GameManager.Instance.myScene.isEditorMode){
			roadNumList = null;
			monPlist = null;
		}
	}

	// Update is called once per frame
	void Update () {
		if(GameManager.self.state == GameState.gameover || GameManager.self.isQTECameraAnim)
		{
			return;
		}
		// Also stops spawning once every name has been used, until Road1End resets the index.
		if(roadNumList == null){
			return;
		}
		if(roadX.Length > 0 && curBgNum < roadNumList.Length){
			// Shifted x is roadX[k] + loopDis·loopNum. For example, with roadX 40, loopDis 300 and
			// loopNum 1, it is 340, and the piece spawns once the camera x passes 340 − camDis −
			// 7. roadX must be at least as long as roadNumList.
			if(roadX[curBgNum] + loopDis*loopNum - Camera.main.transform.position.x < camDis+7)
			{
				GetRoad2();

				curBgNum ++;
			}
		}
	}
	void GetRoad2(){
		clone = (GameObject)Instantiate (roadPreDic[roadNumList[curBgNum]]);
		clone.transform.parent = gameObject.transform;
		// An extra 3 is added whenever _v3Road1StartPoint.x is positive. For example, a start x of
		// 10 with roadX 40 on loop 0 gives 53.
		clone.transform.position = new Vector3(((_v3Road1StartPoint.x > 0)?3:0) +_v3Road1StartPoint.x + roadX[curBgNum] + loopDis*loopNum,roadY[curBgNum],roadZ[curBgNum]);
		SetMonPoint(clone);
	}
	void SetMonPoint(GameObject road){
		if(_dictMonsterList.Count == 0) {return;}
		if(road.transform.FindChild("monsterpoint")){
			Transform monsterpointTran = road.transform.FindChild("monsterpoint");
			for(int i =1; i<= monsterpointTran.childCount; i++){
				// Points are found by the names p1 to pN rather than by child order. Every child
				// must be named that way and carry a MonsterPoint.
				MonsterPoint point = monsterpointTran.FindChild("p"+i).GetComponent<MonsterPoint>();
				if(_dictMonsterList.ContainsKey(curBgNum+1)){
					point.generateType = _dictMonsterList[curBgNum+1][i-1][0];
					point.monsterId = _dictMonsterList[curBgNum+1][i-1][1];
					point.monInfoId = _dictMonsterList[curBgNum+1][i-1][2];
					point.monsterNum = _dictMonsterList[curBgNum+1][i-1][3];
					point.monsterRange = _dictMonsterList[curBgNum+1][i-1][4];
				}

			}
		}
	}
	/// <summary>
	/// Resets the index even if this layer has not finished its list, and counts how many road
	/// loops have passed.
	/// </summary>
	void Road1End(float dis){
		curBgNum = 0;
		loopDis = dis;
		loopNum++;
	}

}
