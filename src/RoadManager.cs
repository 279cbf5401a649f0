/*
 * Builds scrolling road and second-layer background strips out of prefab pieces chained end to
 * start. Each new piece is placed so that its "startpoint" child sits on the previous piece's
 * "endpoint" child. The pieces come from the prefab array in the order given by an index list,
 * which wraps to its start. A list of live pieces works as a sliding window, whose size is the
 * list's Capacity. When the window is full, the oldest piece is destroyed as each new one arrives.
 * NextRoad1 and NextBg2 are the public entry points, and the first RoadManager to wake becomes the
 * static self.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour {
	public static RoadManager self;
	
	/// <summary>
	/// Live road pieces, oldest first; Capacity, not Count, sets how many are kept.
	/// </summary>
	public List<GameObject> currentRoad = new List<GameObject>();
	//地图1
	public GameObject[] roads;
	/// <summary>
	/// Indexes into roads giving the order pieces are laid; curRoadNum is the next position in it.
	/// </summary>
	public int[] roadList;
	public int curRoadNum;
	
	private Transform lastRoadStartPos;
	private Transform lastRoadEndPos;
	
	//背景2
	public List<GameObject> currentBg2= new List<GameObject>();
	public GameObject[] bg2Pre;
	public int[] bg2List;
	public  int curBg2Num;
	
	private Transform lastBg2StartPos;
	private Transform lastBg2EndPos;
	
	public GameObject player;
	public GameObject BG2;
	
	public GameObject BG3;
	
	public float roadY;
	void Awake(){
		if(self == null){
			// A later RoadManager leaves self pointing at the first one.
			self = this;
		}

	}

	void  Start (){

	}
	
	private void  StartBg1 (){
		
	}
	
	private void  StartBg2 (){
		// Advances curBg2Num Capacity times without wrapping, so bg2List must hold that many
		// entries from curBg2Num onward.
		for (int i = 0 ; i < currentBg2.Capacity ; i++) {
			GetBg2(bg2Pre[bg2List[curBg2Num]]);
			curBg2Num ++;
		}
		
	}
	
	private void  GetBg2 ( GameObject road  ){
		GameObject a = Instantiate(road) as GameObject;
		a.transform.parent = BG2.transform;
		if(lastBg2EndPos == null){
			lastBg2EndPos = a.transform.FindChild("endpoint").transform;
		}
		else{
			// Moves the piece by the offset from its startpoint to the last endpoint. With its
			// pivot at the origin, its startpoint at (-2,0,0) and the last endpoint at (10,0,0),
			// it lands at (12,0,0), with its startpoint on (10,0,0).
			a.transform.position = lastBg2EndPos.position + 
				(a.transform.position - a.transform.FindChild("startpoint").transform.position);
			lastBg2EndPos = a.transform.FindChild("endpoint").transform;
		}
		
		
		// Once Count reaches Capacity the oldest piece is destroyed and removed before the new one
		// is added, and the list's Capacity stays the same.
		if(currentBg2.Count == 0 || currentBg2.Count <currentBg2.Capacity){
			currentBg2.Add(a);
		}
		else{
			Destroy(currentBg2[0]);
			currentBg2.RemoveAt(0);
			currentBg2.Add(a);
		}
	}
	
	public void NextBg2(){
		// Wraps curBg2Num to 0 after the last entry, so the background sequence repeats.
		if(curBg2Num < bg2List.Length){
			GetBg2(bg2Pre[bg2List[curBg2Num]]);
			curBg2Num ++;
		}
		else{
			curBg2Num = 0;
			GetBg2(bg2Pre[bg2List[curBg2Num]]);
			curBg2Num ++;
		}
	}
	private void  StartBg3 (){
		
	}
	
	private void  StartBg4 (){
		
	}
	
	
	private void  StartRoad1 (){
		for (int i=0; i<currentRoad.Capacity; i++) {
			GetRoad1(roads[roadList[curRoadNum]]);
			curRoadNum ++;
		}
	}
	
	private void  GetRoad1 ( GameObject  road  ){
		GameObject a = Instantiate(road) as GameObject;
		if(lastRoadEndPos == null){
			lastRoadEndPos = a.transform.FindChild("endpoint").transform;
			// The first road piece gets a fixed local position at height roadY; its endpoint,
			// taken just before, is a Transform and moves with it.
			a.transform.localPosition = new Vector3(-3f , roadY , 0.06662588f);
		}
		else{
			a.transform.position = lastRoadEndPos.position + 
				(a.transform.position - a.transform.FindChild("startpoint").transform.position);
			lastRoadEndPos = a.transform.FindChild("endpoint").transform;
		}
		
		
		if(currentRoad.Count == 0 || currentRoad.Count <currentRoad.Capacity){
			currentRoad.Add(a);
		}
		else{
			Destroy(currentRoad[0]);
			currentRoad.RemoveAt(0);
			currentRoad.Add(a);
		}
	}
	
	/// <summary>
	/// Same wrapping as NextBg2: after the last roadList entry the sequence starts again at index
	/// 0.
	/// </summary>
	public void NextRoad1(){
		if(curRoadNum < roadList.Length){
			GetRoad1(roads[roadList[curRoadNum]]);
			curRoadNum ++;
		}
		else{
			curRoadNum = 0;
			GetRoad1(roads[roadList[curRoadNum]]);
			curRoadNum ++;
		}
	}
	
	
	private void  StartRoad2 (){
		
	}
	
	private void  StartFront1 (){
	}
	
	private void  StartFront2 (){
		
	}
}
