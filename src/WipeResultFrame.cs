/*
 * Shows sweep results. InitResult stores the response, clears earlier rows and loads two prefabs
 * asynchronously: one for the per-run rows and one for the extra-reward row. Each load callback
 * sets a flag, and Update calls AfterLoadAll once both flags are set, whichever load finishes
 * first. The rows then play their item animations one after another. Each finished animation calls
 * ChangeScrollView, which springs the table and starts the next row. Scrolling and closing stay
 * disabled until the sequence ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class WipeResultFrame : IFrame {
    public UIScrollView scrollView;
    public UITable rewardTable_UItalbe;
    public UITable exRewardTable_UItalbe;
    public UILabel _lbExTitle;
    public UITable allRewardTable_UItable;
    /// <summary>
    /// One-based position in wipeResultList of the row now animating, read as index showNumber - 1.
    /// </summary>
    private int showNumber = 1;
    private List<GameObject> wipeResultList = new List<GameObject>();
    private sysaria.sweeping_intdung_resp wipeResultAck = new sysaria.sweeping_intdung_resp();
    private int WipeResultNumber = 0;
    private Bounds bound;
    private bool isLoadReward = false;
    private bool isLoadExReward = false;
    private bool canClose = false;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Both flags are cleared before AfterLoadAll, so it runs once per pair of completed loads.
        if (isLoadReward && isLoadExReward)
        {
            isLoadExReward = false;
            isLoadReward = false;
            AfterLoadAll();
        }
	}
    public void OnClickChangeScrollView()
    {
        // Ignored until ChangeScrollView has moved past the last run.
        if (!canClose)
        {
            return;
        }
        for (int i = 0; i < wipeResultList.Count; i++)
        {
            GameObject.Destroy(wipeResultList[i]);
        }
        wipeResultList.Clear();
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
        Hide();
    }
    /// <summary>
    /// 初始化奖励Ackresult
    /// </summary>
    public void InitResult(sysaria.sweeping_intdung_resp _stack)
    {
        
        wipeResultAck = _stack;
        // One row per entry in timesvect. Ten runs give ten rows, and "WipeTen" is formatted with
        // 10.
        WipeResultNumber = wipeResultAck.timesvect.Count;
        /*重置滑动层级*/ 
        for (int i = 0; i < wipeResultList.Count;i++)
        {
            GameObject.Destroy(wipeResultList[i]);
        }
        wipeResultList.Clear();
        scrollView.ResetPosition();
        showNumber = 1;
        /*这里开始载入表现层预制体*/ 
        ResourceManager.MyResMgr.AddRequest("WipeReward", "UI", AfterLoadReward);
        ResourceManager.MyResMgr.AddRequest("WipeExReward", "UI", AfterLoadExReward);
        /*暂时禁用ScrollView*/ 
        canClose = false;
        // Only ChangeScrollView turns these back on, after the final row.
        scrollView.enabled = false;
    }
    void AfterLoadReward(UnityEngine.Object assert,object arg)
    {
        /*在这里初始化ScrollView*/ 
        for (int i = 0; i < WipeResultNumber;i++ )
        {
            GameObject obj = NGUITools.AddChild(rewardTable_UItalbe.gameObject, (GameObject)assert);
            // Run rows are numbered from 1, and the extra row uses 0.
            obj.GetComponent<WipeReward>().InitReward(wipeResultAck.timesvect[i].itemaward, i + 1);
            obj.SetActive(true);
            wipeResultList.Add(obj);
        }
        rewardTable_UItalbe.Reposition();
        isLoadReward = true;
    }
    void AfterLoadExReward(UnityEngine.Object assert, object arg)
    {
        GameObject obj = NGUITools.AddChild(exRewardTable_UItalbe.gameObject, (GameObject)assert);
        obj.GetComponent<WipeReward>().InitReward(wipeResultAck.espitemaward, 0);
        obj.SetActive(true);
        wipeResultList.Add(obj);
        exRewardTable_UItalbe.Reposition();
        _lbExTitle.text = string.Format(Localization.Get("WipeTen"), WipeResultNumber);
        isLoadExReward = true;
    }
    void AfterLoadAll()
    {
        
        allRewardTable_UItable.Reposition();
        scrollView.ResetPosition();
        wipeResultList[showNumber -1].GetComponent<WipeReward>().StartShowItemAnimation(OnFinishRewardAnimation);
    }
    /// <summary>
    /// 滑动ScrollView
    /// </summary>
    void ChangeScrollView()
    {
        // Past the last run the sequence ends, and the user can scroll and close.
        if (showNumber > WipeResultNumber)
        {
            canClose = true;
            scrollView.enabled = true;
            return;
        }
        // Spring offsets by position: moving from row 1 adds 0, a middle row adds 210 upward, and
        // reaching the last run adds 300. With three runs the offsets are 0, 210, then 300, and
        // showNumber becomes 4. The entry at index 3 animates before the next call ends the
        // sequence.
        if (showNumber == 1)
        {
            showNumber++;
            Debug.Log("enter spring!");
            SpringPosition spring = SpringPosition.Begin(allRewardTable_UItable.gameObject, allRewardTable_UItable.transform.localPosition + new Vector3(0, 0, 0), 15f);
            spring.onFinished += OnFinshSpringScrollView;
        }
        else if (showNumber >= 2)
        {
            if (showNumber == WipeResultNumber)
            {
                showNumber++;
                Debug.Log("enter spring!");
                SpringPosition spring = SpringPosition.Begin(allRewardTable_UItable.gameObject, allRewardTable_UItable.transform.localPosition + new Vector3(0, 300, 0), 15f);
                spring.onFinished += OnFinshSpringScrollView;
            }
            else
            {
                showNumber++;
                Debug.Log("enter spring!");
                SpringPosition spring = SpringPosition.Begin(allRewardTable_UItable.gameObject, allRewardTable_UItable.transform.localPosition + new Vector3(0, 210, 0), 15f);
                spring.onFinished += OnFinshSpringScrollView;
            }
           
        }
        else
        {
            showNumber++;
            OnFinshSpringScrollView();
        }
    }
    void OnFinishRewardAnimation()
    {
        ChangeScrollView();
    }
    void OnFinshSpringScrollView()
    {
        // The completion callback re-enters ChangeScrollView, so rows play strictly one at a time.
        wipeResultList[showNumber - 1].GetComponent<WipeReward>().StartShowItemAnimation(OnFinishRewardAnimation);
    }
}
