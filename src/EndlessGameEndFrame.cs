/*
 * Shows the results screen after an endless run. SetGameEndInfo stores the server response, and
 * RealSetGameEndInfo must follow it. That call fills the score, coin and experience gains with
 * bonus percentages, applies the new gold and experience, flags a new record and requests the item
 * prefab. The dropped items are added once the prefab arrives, which then reveals the back button.
 * Going back clears battle data, unpauses, and loads the Loading scene with MainFrame as its
 * target.
 */
using UnityEngine;

public class EndlessGameEndFrame : IFrame
{	
	public UILabel      myScore;
	public UILabel      myCoin;
	public UILabel		_lbCoinAddPer;
		
	public UILabel      myExp;
	public UILabel		_lbExpAddPer;
	
	public  UITable		  dropItemTable_UItable;
	
	public UILabel      myBill;
	public Transform	trComeBack;
		
	public ObjeStampAnim trNewRecord;
	private sysaria.player_end_ulimit_rungun_resp myEndlessEndResp;

    public ToolTip_EndlessDetailScore _scoreDetail;
		
	// Use this for initialization
	void Start ()
	{
		// Re-enables global button input when the frame starts.
		PublicHolder.Instance.GlobalData.EnableBtn();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void SetGameEndInfo(sysaria.player_end_ulimit_rungun_resp stAck)
	{
		this.myEndlessEndResp = stAck;
	}

	void CheckHighScore()
	{
	}
	
	public void RealSetGameEndInfo()
	{
        myScore.text = string.Empty + (int)this.myEndlessEndResp.score;
        // The coin gain stays 0 when no resource entry has resid 2.
        myCoin.text = string.Empty + 0;

        for (int i = 0; i < this.myEndlessEndResp.resvect.Count; i++)
        {
            if (this.myEndlessEndResp.resvect[i].resid == 2)
            {
                // The gain is the server's new total minus the local gold, so it must be computed
                // before ResetAmount; e.g. local 1000 and server 1250 show 250.
                myCoin.text = string.Empty + ((int)(this.myEndlessEndResp.resvect[i].count) - BankInfo.Instance().Gold.value);
                BankInfo.Instance().Gold.ResetAmount((int)this.myEndlessEndResp.resvect[i].count);
            }
        }

        if (UnlimitedModeMgr.Instance.endlessTotalCoinAddPer > 0)
        {
            _lbCoinAddPer.gameObject.SetActive(true);
            _lbCoinAddPer.text = "(+" + UnlimitedModeMgr.Instance.endlessTotalCoinAddPer + "%)";
        }
        else
        {
            _lbCoinAddPer.gameObject.SetActive(false);
        }
		
        myExp.text = string.Empty + (int)this.myEndlessEndResp.addexp;
        if (UnlimitedModeMgr.Instance.endlessTotalExpAddPer > 0)
        {
            _lbExpAddPer.gameObject.SetActive(true);
            _lbExpAddPer.text = "(+" + UnlimitedModeMgr.Instance.endlessTotalExpAddPer + "%)";
        }
        else
        {
            _lbExpAddPer.gameObject.SetActive(false);
        }
        PlayerInfo.Instance().SetPlayerExp((int)this.myEndlessEndResp.exp);
        myBill.text = string.Empty + (int)this.myEndlessEndResp.billboard;
        // Compared with the best score held in PlayerInfo; this code does not update it.
        if ((int)myEndlessEndResp.score > PlayerInfo.Instance().myBestScore)
        {
            trNewRecord.gameObject.SetActive(true);
            trNewRecord.Run();
        }

        // The drop list is filled in OnLoadItem once ResourceManager delivers the SingleItem
        // prefab.
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", OnLoadItem, null);
		
	 }
		
	void OnLoadItem(Object assert, object arg)
	{
		for(int i=0;i<this.myEndlessEndResp.itemaward.Count;i++)
		{
			// Award entries with an item id of 0 or less are skipped.
			if((int)this.myEndlessEndResp.itemaward[i].itemid>0)
			{
				GameObject obj = NGUITools.AddChild(this.dropItemTable_UItable.gameObject, (GameObject)assert);
				obj.SetActive(true);
				obj.GetComponent<SingleItem>().InitItem((int)this.myEndlessEndResp.itemaward[i].itemid,(int)this.myEndlessEndResp.itemaward[i].itemnum,null,false);
			}
		}
        this.dropItemTable_UItable.Reposition();
		// The back button is revealed only after the drop items are in place.
		CanClickBack();
	}
	
	public void OnClickBackBtn()
	{
		// Ignores the click while global button input is disabled.
		if(PublicHolder.Instance.GlobalData.isBtnNotWork)
			return;

		ObjectPool.Instance().Clear();

		PublicHolder.Instance.GlobalData.DisableBtn();
		
		PublicHolder.Instance.GlobalData.HeroIDList.Clear();
		PublicHolder.Instance.GlobalData.killEnemyIDList.Clear();
		PublicHolder.Instance.GlobalData.killBossIDList.Clear();
		
		PublicHolder.Instance.GlobalData.EnableBtn();
		
		GameManager.self.CancelPause();

		PublicHolder.Instance.GlobalData.isEndlessFrame = true;

		IconSet.Instance().ClearAllSprite();
		CommonUIManager.Instance.CollectGameObject();
		
		PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
		// LoadLevel does not unload the current scene immediately, so the hide calls below still
		// run.
		Application.LoadLevel("Loading");		
		
		
		// hide battle frame
		IFrame battleFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
		if(null != battleFrame)		
			battleFrame.Hide();
		
		Hide();	
	}
	
	public void CanClickBack()
	{
		trComeBack.gameObject.SetActive(true);
	}

    public void OnBnClickDetailScore()
    {
        if (!_scoreDetail.gameObject.activeInHierarchy)
        {
            _scoreDetail.gameObject.SetActive(true); 
            
            // The detail tooltip toggles: one click opens it, filled with UnlimitedModeMgr's score
            // parts including the current distance score, and the next click closes it.
            _scoreDetail.SetData(UnlimitedModeMgr.Instance.endlessShowScore, 
            UnlimitedModeMgr.Instance.endlesKilTotalScore, 
            UnlimitedModeMgr.Instance.endlessTotalCombosScore, 
            UnlimitedModeMgr.Instance.endlesKilBossScore, 
            UnlimitedModeMgr.Instance.endlessPickUpScoreItemScore, 
            UnlimitedModeMgr.Instance.GenerateCurDistanceScore());

        }
        else
        {
            _scoreDetail.gameObject.SetActive(false);
        }
    }
}
