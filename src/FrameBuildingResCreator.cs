/*
 * Drives the resource-production building panel, which works with the Building_ResCreatorMgr
 * singleton through its events and requests. OnLoad subscribes to the level-up, map-reset and
 * wind-up events, asks for data and hides the frame. The map-reset event then shows the frame, and
 * InitUpdate rebuilds the three containers, the name, the duration, the level-up cost slots and
 * the upgrade button. The button handlers send upgrade, robot redistribution and wind-up requests;
 * the last two first warn the player when the gathered materials may overflow storage.
 */
using System;
using sysaria;

using UnityEngine;

public class FrameBuildingResCreator : IFrame
{
	#region Members
	private bool _bDelayUpdate = false;

	#endregion

	#region UI Controls
	public UIScrollView _svRes;
	
	public UILabel _lbTitle;

	public UILabel _lbLev;

	public UILabel _lbTimeTotal;

	public UILabel _lbLevelUpInfo;

	public Elem_ResCreatorTotalStatContainer _lstTotalStatContainer;

	public Elem_ResCreatorTurStatContainer _lstTurnStatContainer;

	public Elem_ResCreatorResContainer _lstResContainer;

	public UILocalize _btnTitle;

	public SingleItem[] _itemsLevelUp;

	public UIButton _btnWindUp;

	public UIButton _btnRobotPointOk;

	public UIButton _btnLevUp;

	public Transform _trLevelUp;

	public Transform _trLevelMax;

	public UILabel _lbMaxLevel;

	public UISlider _slRes;

	public UISlider _slStatistic;

	// Res按钮列表
	public Elem_ResListLine _prefabResListLine;

	// Stat统计
	public Elem_ResStatisticLine _prefabResStatisticLine;
	#endregion

	#region Operation

	private void Update ()
	{
		if (_bDelayUpdate)
		{
			_bDelayUpdate = false;
		}
	}

	/// <summary>
	/// Unsubscribes the three handlers added in OnLoad, so the manager's events stop calling into
	/// this frame once it is destroyed.
	/// </summary>
	private void OnDestroy ()
	{
		Building_ResCreatorMgr.Instance._event._eventLevUp -= _event__eventLevUp;
		Building_ResCreatorMgr.Instance._event._eventResetResMap -= _event__eventResetResMap;
		Building_ResCreatorMgr.Instance._event._eventWindUp -= _event__eventWindUp;
	}

	public override void OnLoad()
	{
		base.OnLoad();

		Building_ResCreatorMgr.Instance._event._eventLevUp += _event__eventLevUp;
		Building_ResCreatorMgr.Instance._event._eventResetResMap += _event__eventResetResMap;
		Building_ResCreatorMgr.Instance._event._eventWindUp += _event__eventWindUp;

		Building_ResCreatorMgr.Instance.Req_GetData();
		// The frame starts hidden and is activated when _eventResetResMap is raised.
		gameObject.SetActive(false);
	}

	protected override void OnActive(bool active)
	{
		base.OnActive(active);

		if (active)
		{
			_bDelayUpdate = true;

			InitUpdate();
		}
	}

	/// <summary>
	/// Refreshes everything InitUpdate does except the turn statistics, then opens the level-up
	/// summary for the new level.
	/// </summary>
	private void _event__eventLevUp(int nLev)
	{
		_lstResContainer.ResetData();

		InitBuildingName();
		InitTotalTime();
		InitLevelUpItems();
		bool bAll = UICheckLevelUpItemCount();
		InitLevelUpInfo(bAll);

		_lstTotalStatContainer.ResetData();

        FrameBuildingLevelUpInfo.ShowLevelUpInfo(build_type.BUILDING_TYPE_RES, nLev, 0);
    }

	private void _event__eventResetResMap()
	{
		gameObject.SetActive(true);

		_bDelayUpdate = true;
		InitUpdate();
	}

	private void _event__eventWindUp()
	{
		_lstTotalStatContainer.ResetData();
	}

	#endregion

	#region UI Event
	public void OnClickBtnClose()
	{
		Hide();
		
		CommonUIManager.Instance.CollectFrame();
	}

	public void OnClickLevelUp()
	{
		Building_ResCreatorMgr.Instance.Req_UpdateLev();
	}

	/// <summary>
	/// If the player cancels the overflow warning, InitUpdate redraws all panels instead of sending
	/// the edited distribution from _lstResContainer.
	/// </summary>
	public void OnClickRobotPointOK()
	{
		BeforeWindUpCheckFill(
			() =>
			{
				Building_ResCreatorMgr.Instance.Req_ResetRobotDistribute(_lstResContainer.DictDistribute);
			},
			() =>
			{
				InitUpdate();
			});
	}

	public void OnClickWindUp()
	{
		BeforeWindUpCheckFill(
			() =>
			{
				SendReqWindUp();
			});
	}

	/// <summary>
	/// Sums the current totals of every material whose total is nonzero, except gold and diamond.
	/// When that sum is zero, or when BankInfo reports that storage will not fill,
	/// actionForceProcess runs at once. Otherwise a warning box runs it on confirm and runs
	/// actionCancel, if one was given, on cancel.
	/// </summary>
	private void BeforeWindUpCheckFill(System.Action actionForceProcess, System.Action actionCancel = null)
	{
		int nDemandCount = 0;

		foreach (var pair in Building_ResCreatorMgr.Instance.Factory.DictMats)
		{
			if (pair.Value._nTotalCount == 0 || pair.Key == BankItemID.Gold || pair.Key == BankItemID.Diamond)
			{
				continue;
			}

			nDemandCount += Building_ResCreatorMgr.Instance.Factory.GetCurTotalCount(pair.Key);
		}

		if (nDemandCount == 0)
		{
			if (actionForceProcess != null)
			{
				actionForceProcess();
			}

			return;
		}

		if (BankInfo.Instance().CheckResourceWillFull(nDemandCount))
		{
			int nMessageIndex = 31;

			ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_chaochucunchushangxian"),
				delegate()
				{
					actionForceProcess();
				}, nMessageIndex,
				delegate()
				{
					if (actionCancel != null)
					{
						actionCancel();
					}
				});
		}
		else
		{
			actionForceProcess();
		}
	}

	private void SendReqWindUp()
	{
		Building_ResCreatorMgr.Instance.Req_WindUp();
	}

	#endregion
	
	/// <summary>
	/// Resets all three containers before refilling the labels and slots. The upgrade button
	/// depends on the slot check, so InitLevelUpItems must run before UICheckLevelUpItemCount and
	/// InitLevelUpInfo.
	/// </summary>
	private void InitUpdate()
	{
		this._lstResContainer.ResetData();
		this._lstTurnStatContainer.ResetData();
		this._lstTotalStatContainer.ResetData();

		this.InitBuildingName();		
		this.InitTotalTime();
		this.InitLevelUpItems();

		bool bAll = this.UICheckLevelUpItemCount();
		this.InitLevelUpInfo(bAll);
		this.UICheckLevelUpItemCount();
	}

	private void InitBuildingName()
	{
		
		string strName = string.Format(Localization.Get("ziyuanshengchanmingcheng"));
		this._lbTitle.text = strName;

		string strLev = string.Format(Localization.Get("dengji"), Building_ResCreatorMgr.Instance.Level);
		this._lbLev.text = strLev;
	}
	
	private void InitTotalTime()
	{
		this._lbTimeTotal.text = string.Format(Localization.Get("xhours"), Building_Upgrade.Instance.GetCurValue(BuildingUpgradeType.MaxDuration));
	}

	/// <summary>
	/// Starts with the button disabled and the hint hidden. The button is enabled only when a next
	/// level exists in CollectBuilding.dic, the player level meets that level's buildingNeedLevel,
	/// and every cost slot is satisfied. A material shortfall takes precedence in the hint over the
	/// player-level requirement.
	/// </summary>
	private void InitLevelUpInfo(bool bAllItemEnough)
	{	
		Button_Decorate.ButtonEnable(_btnLevUp, false, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Gray));
		this._lbLevelUpInfo.gameObject.SetActive(false);


		int nLev = Building_ResCreatorMgr.Instance.Level;

		if (CollectBuilding.dic.ContainsKey(nLev + 1))
		{
			
			this.ShowLevelMaxLabel(false);

			CollectBuilding cur = CollectBuilding.dic[nLev + 1];

			if (PlayerInfo.Instance().playerLevel >= CollectBuilding.dic[nLev + 1].buildingNeedLevel && bAllItemEnough)
			{
				Button_Decorate.ButtonEnable(_btnLevUp, true, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Brown));
				this._lbLevelUpInfo.gameObject.SetActive(false);
			}
			else
			{
				Button_Decorate.ButtonEnable(_btnLevUp, false, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Gray));

				if (bAllItemEnough)
				{
					_lbLevelUpInfo.text = string.Format(Localization.Get("xuyaoshengjijidi"), cur.buildingNeedLevel);
					this._lbLevelUpInfo.gameObject.SetActive(true);
				}
				else
				{
					// 需求材料不足
					_lbLevelUpInfo.text = Localization.Get("Require_Material");
					this._lbLevelUpInfo.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			_lbLevelUpInfo.text = string.Empty;
			this.ShowLevelMaxLabel(true);
		}
	}

	/// <summary>
	/// Fewer than three slots is logged and nothing is drawn. Whether a next level exists decides
	/// the max-level view, but the three costs are read from the current level's row.
	/// </summary>
	private void InitLevelUpItems()
	{
		if (this._itemsLevelUp.Length < 3)
		{
			Debug.LogError("<color=red>[Error]</color>---LevelUpItem Need at Least 3 Count!!!!!");
			return;
		}

		int nLev = Building_ResCreatorMgr.Instance.Level;

		if (!CollectBuilding.dic.ContainsKey(nLev + 1))
		{
			this.ShowLevelMaxLabel(true);
			return;
		}

		this.ShowLevelMaxLabel(false);

		if (!CollectBuilding.dic.ContainsKey(Building_ResCreatorMgr.Instance.Level))
		{
			return;
		}

		CollectBuilding cur = CollectBuilding.dic[Building_ResCreatorMgr.Instance.Level];

		this._itemsLevelUp[0].InitItem(cur.buildingLevelUpConsume1, cur.buildingLevelUpConsumeNum1, MakeItemBuildingFrame.OnClickUpgradeItem ,false);
		this._itemsLevelUp[1].InitItem(cur.buildingLevelUpConsume2, cur.buildingLevelUpConsumeNum2, MakeItemBuildingFrame.OnClickUpgradeItem,false);
		this._itemsLevelUp[2].InitItem(cur.buildingLevelUpConsume3, cur.buildingLevelUpConsumeNum3, MakeItemBuildingFrame.OnClickUpgradeItem, false);
	}

	private void ShowLevelMaxLabel(bool bShow)
	{
		this._trLevelUp.gameObject.SetActive(!bShow);
		this._trLevelMax.gameObject.SetActive(bShow);

		if (bShow)
		{
			this._lbMaxLevel.text = string.Format(Localization.Get("yijingshizuigaodengji"), Localization.Get("ziyuanshengchanmingcheng"));
		}
	}

	/// <summary>
	/// The ReDecorate results are combined with &amp;=, so a single short slot makes the result
	/// false; an empty slot array gives true.
	/// </summary>
	private bool UICheckLevelUpItemCount()
	{
		bool bAll = true;

		for (int i = 0; i < this._itemsLevelUp.Length; i++)
		{
			bAll &= DecorateSingleItem_CheckCount.ReDecorate(this._itemsLevelUp[i], ColorFactory.GetColor(ColorName.CustomRed), ColorFactory.GetColor(ColorName.CustomGreen));
		}

		return bAll;
	}

	
	/// <summary>
	/// Entries without UIControl_ListItemBase sort before those that have one. Otherwise each
	/// entry's data is looked up in the current level's buildingOpenResource, and the earlier
	/// position sorts first. For example, with [7,3,9], data 9 against data 3 finds 3 at index 1
	/// and 9 at index 2, so it returns 1. If the level has no row, or either value is absent, the
	/// result is 0.
	/// </summary>
	public static int CompareStatisticItems(UnityEngine.Transform trJia, UnityEngine.Transform trYi)
	{
		if (!CollectBuilding.dic.ContainsKey(Building_ResCreatorMgr.Instance.Level))
		{
			return 0;
		}

		
		UIControl_ListItemBase itemJia = trJia.GetComponent<UIControl_ListItemBase>();
		UIControl_ListItemBase itemYi = trYi.GetComponent<UIControl_ListItemBase>();
		
		if (itemJia == null && itemYi == null)
		{
			return 0;
		}
		if (itemJia == null && itemYi != null)
		{
			return -1;
		}
		if (itemJia != null && itemYi == null)
		{
			return 1;
		}

		CollectBuilding cur = CollectBuilding.dic[Building_ResCreatorMgr.Instance.Level];

		int nJia = itemJia.GetItemData();
		int nYi = itemYi.GetItemData();

		int nPosJia = -1;
		int nPosYi = -1;
		for (int i = 0; i < cur.buildingOpenResource.Length; i++)
		{
			if (nJia == cur.buildingOpenResource[i])
			{
				nPosJia = i;
			}
			else if (nYi == cur.buildingOpenResource[i])
			{
				nPosYi = i;
			}

			if (nPosJia >= 0 && nPosYi >= 0)
			{
				return nPosJia > nPosYi ? 1 : -1;
			}
		}

		return 0;
	}


	/// <summary>
	/// Copies the edited robot distribution and point counts from _lstResContainer into the manager
	/// before FillMaterials, then regenerates the total statistics for the entered count. An
	/// unparsable string leaves the count at 0.
	/// </summary>
	public void OnBnClickApplyCount(string strCount)
	{
		int nInputCount = 0;

		try
		{
			int.TryParse(strCount, out nInputCount);

			// 重置机器人分配
			Building_ResCreatorMgr.Instance.ResMapRobot.Clear();
			foreach (var pair in _lstResContainer.DictDistribute)
			{
				Building_ResCreatorMgr.Instance.ResMapRobot.Add(pair.Key, pair.Value);
			}

			Building_ResCreatorMgr.Instance.MaxRobotCount = _lstResContainer.MaxPointNum;
			Building_ResCreatorMgr.Instance.LeftRobotCount = _lstResContainer.CurLeftPointNum;

			Building_ResCreatorMgr.Instance.FillMaterials();

			_lstTotalStatContainer.ResetData();

			_lstTotalStatContainer.GenerateByCount(nInputCount);
		}
		catch (Exception)
		{
			Debug.LogError("<color=red>[Error]</color>---" + strCount + " Cant Parse to Number!!!!");
		}
		

	}

	public void OnBnClickHelp()
	{
		NormalWarningFrame.ShowNormalWarningFrame("RuleExplain", "shuoming_jixiegongchang");
	}
}
