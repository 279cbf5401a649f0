/*
 * Tiles background prefabs end to end. On start, it instantiates pieces named in bgNumList, taken
 * from bgPreDic, until the newest piece's endpoint is past the right screen edge or the list runs
 * out. Each frame after that, when the endpoint comes within viewport x 1.1, it appends the next
 * piece, wrapping to the first. Each piece gets rateX and rateY on its bgFollow and is placed so
 * its startpoint child meets the previous endpoint.
 */
using UnityEngine;
using System.Collections.Generic;
using TableDataModelLib;

public class MyBg : MonoBehaviour {
	public float rateX;//移动速率
	public float rateY;
	public float uvSpeed;

	public Vector3 startPoint;
	public string[] bgNumList;//pre名列表
	/// <summary>
	/// Keeps Update from appending until StartBg has laid out the initial pieces.
	/// </summary>
	private bool startEnd = false;
	public Dictionary<string,GameObject> bgPreDic;//prename pre
	public int curBgNum;
	public Transform lastBgEndPos;

	private GameObject clone;

	// Use this for initialization
	void Start () {
         if (GameManager.self.state == GameState.gameover)
        {
            return;
        }
		StartBg();
	}
	/// <summary>
	/// With lastBgEndPos cleared, the next GetBg places its piece back at startPoint.
	/// </summary>
	public void Clear(){
		curBgNum = 0;
		bgNumList = null;
		bgPreDic = null;
		lastBgEndPos = null;
	}
	public void EndlessStart()      //无限模式重新开始时调用
	{
		StartBg();
	}
	// Update is called once per frame
	void Update () {
		if(GameManager.self.state == GameState.gameover || GameManager.self.isQTECameraAnim)
		{
			return;
		}
		if(lastBgEndPos != null){
			if(Camera.main.WorldToViewportPoint(lastBgEndPos.position).x <= 1.1f&&startEnd){
				NextPre();
			}
		}
	}
	void StartBg(){
		curBgNum = 0;
		bool workSign = false;
		// With no list, nothing is built and startEnd stays false, so Update never appends.
		if(bgNumList != null){
			do{
				GetBg(bgPreDic[bgNumList[curBgNum]]);
				curBgNum++;
				// Stops filling once the end lies beyond viewport x 1.0, the right edge.
				if(Camera.main.WorldToViewportPoint(lastBgEndPos.position).x > 1.0f)
				{
					workSign = true;
				}else{
					workSign = false;
				}
			}while(curBgNum < bgNumList.Length&&!(workSign));
		startEnd = true;
		}
	}


	void GetBg(GameObject bg){
		clone = (GameObject)Instantiate (bg);
		clone.transform.parent = gameObject.transform;


		clone.GetComponent<bgFollow>().rateX = rateX;
		clone.GetComponent<bgFollow>().rateY = rateY;


		if(lastBgEndPos == null)
		{
			lastBgEndPos = clone.transform.FindChild("endpoint");
			clone.transform.localPosition = startPoint;
		}else{
			// Adds the offset from the clone's startpoint to its root onto the previous endpoint.
			// For example, a startpoint 5 left of the root and a previous end at x 20 put the root
			// at x 25, so the startpoint lands on 20.
			clone.transform.position = lastBgEndPos.position +(clone.transform.position-clone.transform.FindChild("startpoint").transform.position);
			lastBgEndPos = clone.transform.FindChild("endpoint");
		}
		// Forces every piece onto startPoint's depth.
		if(clone.transform.localPosition.z != startPoint.z){
			clone.transform.localPosition = new Vector3(clone.transform.localPosition.x,clone.transform.localPosition.y,startPoint.z);
		}
	}
	void NextPre(){
		// Once the last name is used, the sequence restarts from index 0 and cycles endlessly.
		if(curBgNum < bgNumList.Length){
			GetBg(bgPreDic[bgNumList[curBgNum]]);
			curBgNum ++;
		}else{
			curBgNum = 0;
			GetBg(bgPreDic[bgNumList[curBgNum]]);//第0位
			curBgNum ++;
		}
	}

}
