/*
 * Shows one task entry in a list. Init looks up the task's MissionConfig by id, fills the icon,
 * texts and up to _resLines.Length reward rows, and picks the completed or in-progress look from
 * the progress value. The go button maps the config's target frame id to a navigation action. That
 * action runs one frame after all UI is hidden and the main frame is shown, while the task frame
 * itself is hidden at once. Claiming sends this item's data to TaskAchManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Elem_TaskItem : UIControl_ListItemBase {
	public Transform 		_trComplete;
	public Transform 		_trTasking;
	public UISprite			_spIcon;
	public UILabel			_lbTitle;
	public UILabel			_lbContent;
	public UILabel			_lbProcessValue;
	public Transform		_btnGoView;
	public UILabel			_lbBtnGoView;
	public Elem_ResLine[]	_resLines;
	public UISprite			_spBg;

	public string[]			_strSpriteName;

	/// <summary>
	/// Set by Init from MissionConfig.dic; the navigation and button logic below read it.
	/// </summary>
	MissionConfig			_config;
	/// <summary>
	/// True only after Init_ShowComplete; Init_ShowTasking clears it.
	/// </summary>
	bool					_bCanGetAward;

	public bool CanGetAward
	{
		get { return _bCanGetAward; }
	}

	public void Init(sysaria.task_item_info taskInfo)
	{
		if(MissionConfig.dic.ContainsKey((int)taskInfo.taskid))
		{
			this._config = MissionConfig.dic[(int)taskInfo.taskid];
		}

		// _config is only assigned when the id is found, so this check stops Init only when no
		// config was ever set on this item.
		if(this._config == null)
		{
			Debug.LogError("<color=red>[Error]</color>---找不到MissionConfig中的ID：" + taskInfo.taskid);
			return ;
		}

		IconSet.Instance().FindAtlasBySpriteName(this._config.MissionGroupIcon, this._spIcon, this.OnLoadItemAtlas);
		this._lbTitle.text = Localization.Get(this._config.MissionGroupName);
		this._lbContent.text = Localization.Get(this._config.MissionGroupContent);

		//---奖励
		int indexRes = 0;
		// Rows are filled in order: the experience row first when MissionCompleteEXP is positive,
		// then prizes until the rows run out, and any leftover row is hidden. With 3 rows,
		// experience and 4 prizes, the rows show experience and the first two prizes.
		if(this._config.MissionCompleteEXP > 0)
		{
			this._resLines[indexRes].gameObject.SetActive(true);
			this._resLines[indexRes].InitSet_Item(998998998, this._config.MissionCompleteEXP);
			indexRes++;
		}

		for(int i = 0;i < this._config.MissionCompletePrizeID.Length;i++)
		{
			if(indexRes >= this._resLines.Length)
			{
				break;
			}

			this._resLines[indexRes].gameObject.SetActive(true);
			this._resLines[indexRes].InitSet_Item(this._config.MissionCompletePrizeID[i],
			                                      this._config.MissionCompletePrizeNum[i]);
			indexRes++;
		}

		for(int i = indexRes;i < this._resLines.Length;i++)
		{
			this._resLines[i].gameObject.SetActive(false);
		}

        // The target is MissionCompletePram2 when positive, else Pram1; e.g. Pram1 = 5 and Pram2 =
        // 0 give a target of 5, while Pram2 = 10 makes it 10.
        int nTargeValue = this._config.MissionCompletePram1;
        if (this._config.MissionCompletePram2 > 0)
        {
            nTargeValue = this._config.MissionCompletePram2;
        }

        //---进度
        if(this._config.MissionUncomplete == "0")
		{
			// A MissionUncomplete of "0" means numeric progress is shown; any other value is a
			// localization key shown instead.
			this._lbProcessValue.text = taskInfo.mprogparam1.ToString() + " / " + nTargeValue.ToString();
		}
		else
		{
			this._lbProcessValue.text = Localization.Get(this._config.MissionUncomplete);
		}

        // Completion needs an exact match with a positive target: progress 5 of 5 completes, 6 of
        // 5 does not.
        if (nTargeValue > 0 && (int)taskInfo.mprogparam1 == nTargeValue)
        {
			Init_ShowComplete();
		}
		else
		{
			Init_ShowTasking();
		}
	}

	void Init_ShowComplete()
	{
		this._trComplete.gameObject.SetActive(true);
		this._trTasking.gameObject.SetActive(false);
		// _strSpriteName holds the in-progress background at index 0 and the completed background
		// at index 1.
		this._spBg.spriteName = this._strSpriteName[1];
		this._bCanGetAward = true;
	}

	void Init_ShowTasking()
	{
		this._trComplete.gameObject.SetActive(false);
		this._trTasking.gameObject.SetActive(true);
		this._spBg.spriteName = this._strSpriteName[0];
		this._bCanGetAward = false;

		//---进度btn显示
		if(this._config.MissionCompleteButton == "0")
		{
			// A MissionCompleteButton of "0" hides the go button; any other value is the
			// localization key for its label.
			this._btnGoView.gameObject.SetActive(false);
		}
		else
		{
			this._btnGoView.gameObject.SetActive(true);
			this._lbBtnGoView.text = Localization.Get(this._config.MissionCompleteButton);
		}
	}

	void OnLoadItemAtlas(UIAtlas atlas,string spriteName,UISprite sprite)
	{
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}

	/// <summary>
	/// Navigation is queued before the task frame is hidden at the end, so the queued action runs
	/// after that hide. A frame id of 0 means there is no destination.
	/// </summary>
	public void OnBnClickGoLookLook()
	{
		if(this._config.MissionCompleteOpenFrameID1 == 0)
		{
			return ;
		}
		ID_FRAME willOpenFrame = (ID_FRAME)this._config.MissionCompleteOpenFrameID1;
		if(willOpenFrame == ID_FRAME.ID_CHARACTERINTERFACE)
		{
			GoLookLookOpenFrame(delegate() {
				CommonUIManager.Instance.commonFrame.ClickshowCharInterface();
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_CHARACTERDETAIL)
		{
			GoLookLookOpenFrame(delegate() {
				CommonUIManager.Instance.commonFrame.OnBnClickHeroItem(_config.MissionCompleteOpenFrameID2);
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_FRAMEPETLIST)
		{
			GoLookLookOpenFrame(delegate() {
				CommonUIManager.Instance.commonFrame.OnBnClickPet();
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_FRAMEPETGRADE)
		{
			GoLookLookOpenFrame(delegate() {
				CommonUIManager.Instance.commonFrame.OnBnClickPetItem(_config.MissionCompleteOpenFrameID2);
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_STAGECHOOSE)
		{
			GoLookLookOpenFrame(delegate() {
				CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGECHOOSE, delegate() {
					
					IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGECHOOSE);
					
					if (null != frame) {
						StageChooseFrame sc = frame as StageChooseFrame;
						frame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
						frame.SetBackBtn();
						
						CommonUIManager.Instance.HideMainFrame();
						
						sc.InitStages();

                        // A positive MissionCompleteOpenFrameID2 also triggers OnClickElliteBtn on
                        // the stage list.
                        if (_config.MissionCompleteOpenFrameID2 > 0)
                        {
                            sc.OnClickElliteBtn();
                        }
					}
				}, false);
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_STAGEDETAIL)
		{
			GoLookLookOpenFrame(delegate() {
				// For a stage not yet cleared, stage info is generated for it, and the jump is
				// refused with a message unless the stage is in the current sub-stage list.
				if(!CopyInfo.Instance().copyInfoDic[this._config.MissionCompleteOpenFrameID2].isCleared)
				{
					CopyInfo.Instance().stageInfo.GenerateInit(this._config.MissionCompleteOpenFrameID2);
					if(!CopyInfo.Instance().stageInfo.CurrentSubStageList.Contains(this._config.MissionCompleteOpenFrameID2))
					{
						MessageBox.instance.ShowMessage(Localization.Get("suodingfenzhi"),2f);
						return ;
					}
				}
				
				CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGEDETAIL, delegate{
					
					IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGEDETAIL);
					
					if (null != frame) {
						CommonUIManager.Instance.HideMainFrame();
						StageDetailFrame sdf = frame as StageDetailFrame;
						frame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
						frame.SetBackBtn();
						sdf.SetStageInfo(this._config.MissionCompleteOpenFrameID2);
					}}, false);
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_BAGFRAME)
		{
			GoLookLookOpenFrame(delegate() {
				
				CommonUIManager.Instance.ShowUI(ID_FRAME.ID_BAGFRAME, delegate() {
					IFrame bagFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BAGFRAME);
					BagFrame tmpBagFrame = bagFrame as BagFrame;
					tmpBagFrame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
					bagFrame.SetBackBtn();
					tmpBagFrame.InitAllItems();
				}, false);
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_FRAMEARENA)
		{
			GoLookLookOpenFrame(delegate() {
				
				CommonUIManager.Instance.HideMainFrame();
				
				CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEARENA,null,false);
				IFrame frameArena = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEARENA);
				frameArena.SetBackBtn();
				
				CommonUIManager.Instance.commonFrame.lastFrameID = ID_FRAME.ID_MAINFRAME;
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_ENDLESSENTRY)
		{
			GoLookLookOpenFrame(delegate() {
				
				CommonUIManager.Instance.ShowUI(ID_FRAME.ID_ENDLESSENTRY,null,false);
				
				EndlessEntryFrame endlessEntryFrame = (EndlessEntryFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ENDLESSENTRY);
				endlessEntryFrame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
				endlessEntryFrame.SetBackBtn();
				
				CommonUIManager.Instance.HideMainFrame();
			});
		}
		else if(willOpenFrame == ID_FRAME.ID_MAKEITEMBUILD)
		{
			// 去资源界面
			GoLookLookOpenFrame(delegate() {
				IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_MAINFRAME);
				if (frame != null)
				{
					((MainFrame)frame).OnClickShowResourceBtn();
				}
			});
		}
		else
		{
			// Any other frame id is opened with no extra setup.
			GoLookLookOpenFrame(delegate() {
				CommonUIManager.Instance.ShowUI(willOpenFrame, null, false);
			});
		}
		
		CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMETASK).Hide();
	}

	/// <summary>
	/// The coroutine runs on PublicHolder rather than on this item, so it keeps going even if this
	/// item's GameObject is deactivated, since Unity stops coroutines on inactive objects.
	/// </summary>
	void GoLookLookOpenFrame(System.Action action)
	{
		PublicHolder.Instance.StartCoroutine(OnGoLookLookOpenFrame(action));
	}

	IEnumerator OnGoLookLookOpenFrame(System.Action action)
	{
		CommonUIManager.Instance.HideAll(false);
		CommonUIManager.Instance.ShowMainFrame();
		
		// Waiting one frame lets HideAll and ShowMainFrame take effect before the action opens the
		// target frame.
		yield return 0;
		
		action();
	}
	
	/// <summary>
	/// Points the configured target frame's back navigation at the task frame and sets its back
	/// button. It passes the stage id to a stage detail frame and hides the menu button.
	/// </summary>
	void AfterShowFrame()
	{
		IFrame frame = CommonUIManager.Instance.GetFrame((ID_FRAME)this._config.MissionCompleteOpenFrameID1);
		if (null != frame) {
			frame.lastFrame_Id = ID_FRAME.ID_FRAMETASK;
			frame.SetBackBtn();
			if(this._config.MissionCompleteOpenFrameID1 == (int)ID_FRAME.ID_STAGEDETAIL)
			{
				StageDetailFrame sdf = frame as StageDetailFrame;
				sdf.SetStageInfo(this._config.MissionCompleteOpenFrameID2);
			}
			
			CommonUIManager.Instance.commonFrame.HideMenuBtn();
		}
	}

	public void OnBnClickGetAward()
	{
		// The claim is gated on the completed look being visible, not on _bCanGetAward.
		if(this._trComplete.gameObject.activeInHierarchy)
		{
			TaskAchManager.Instance.Req_GetTaskAward(this.GetItemData());
		}
	}

	/// <summary>
	/// Removes this item's data from TaskAchManager.DictItems and raises the award event with a
	/// response holding only the task id, without any server request.
	/// </summary>
	public void OnTest()
	{
		TaskAchManager.Instance.DictItems.Remove(this.GetItemData());

		sysaria.player_receive_task_award_resp dd = new sysaria.player_receive_task_award_resp();
		dd.taskid = (uint)this.GetItemData();
		TaskAchManager.Instance._event.OnGetTaskAwardEvent(dd);
	}
}
