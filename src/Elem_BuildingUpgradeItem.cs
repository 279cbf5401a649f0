/*
 * Row for one upgradeable building stat: PerDuration uses the time1 fields of TimeConfig and
 * MaxDuration the time2 fields. SetData fills the title, level and current effect. If there is no
 * next-level row, it switches to the max-level view. Otherwise it shows the next effect, up to
 * three consumable items with counts, and an upgrade button that is enabled only when both player
 * level and materials suffice. The stored type is what OnClickUpgrade sends.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_BuildingUpgradeItem : MonoBehaviour {
	public UISprite _spIcon = null;
	public UILabel _lbTitleName = null;
	public UILabel _lbLev = null;
	public UILabel _lbCurContent = null;
	public UILabel _lbNextContent = null;
	public UILabel _lbLevUpNeedInfo = null;
	public UIButton _btnUpgrade = null;
	public UILabel _lbBtnLabel = null;
	public Transform _trLevelUp = null;
	public Transform _trLevelMax = null;
	public UILabel _lbLevelMax = null;
	public SingleItem[] _lstLevelUpItems = null;

	private BuildingUpgradeType _eType = BuildingUpgradeType.MaxDuration;

	public void SetData(BuildingUpgradeType eType, int nLev) {
		// The button is shown on every call, including when the method returns early just below.
		_btnUpgrade.gameObject.SetActive(true);
		// Without a row for nLev, nothing else changes and the labels keep their earlier values.
		if (TimeConfig.dic.ContainsKey(nLev) == false) {
			return;
		}

		// Stored only after the level check, so an early return leaves OnClickUpgrade using the
		// earlier type.
		_eType = eType;

		TimeConfig conf = TimeConfig.dic[nLev];
		// 标题名
		string strTitle = GetTitleName(eType);
		_lbTitleName.text = strTitle;
		// 等级
		string strLev = string.Format("Lv.{0}", nLev);
		_lbLev.text = strLev;
		// 当前效果
		string strContent = GetLevContent(eType, conf);
		_lbCurContent.text = strContent;
		// 下一等级
		TimeConfig confNext = null;
		// A missing row for nLev + 1 means max level: the level-up part is hidden and the max
		// notice is shown.
		if (TimeConfig.dic.ContainsKey(nLev + 1) == false) {
			ShowLevelMax(eType, true);
			return;
		}
		ShowLevelMax(eType, false);
		confNext = TimeConfig.dic[nLev + 1];
		string strNextContent = GetLevContent(eType, confNext);
		_lbNextContent.text = strNextContent;
		//  下一等级情况
		bool bAllItemEnough = ProcessUpgradeItems(eType, conf);	
		// 下一等级需要的建筑等级
		ProcessUpgradeButton(eType, confNext, bAllItemEnough);
	}

	/// <summary>
	/// Any type other than the two handled gets an empty string.
	/// </summary>
	string GetTitleName(BuildingUpgradeType eType) {
		switch (eType) {
			case BuildingUpgradeType.PerDuration:
				return Localization.Get("shengchanjiasu");
			case BuildingUpgradeType.MaxDuration:
				return Localization.Get("zuidashengchan");
		}
		return string.Empty;
	}

	string GetLevContent(BuildingUpgradeType eType, TimeConfig config) {
		switch (eType) {
			case BuildingUpgradeType.PerDuration:
				return string.Format(Localization.Get("meigeXmiaohuodeyiciziyuan"), config.time1);
			case BuildingUpgradeType.MaxDuration:
				return string.Format(Localization.Get("zuidakeshengchanXxiaoshi"), config.time2);
		}
		return string.Empty;
	}

	/// <summary>
	/// Both types share one localized format and differ only in the level field they insert.
	/// </summary>
	string GetNeedLevContent(BuildingUpgradeType eType, TimeConfig config ) {
		switch (eType) {
			case BuildingUpgradeType.PerDuration:
				return string.Format(Localization.Get("xuyaoshengjijidi"), config.time1NeedLevel);
			case BuildingUpgradeType.MaxDuration:
				return string.Format(Localization.Get("xuyaoshengjijidi"), config.time2NeedLevel);
		}
		return string.Empty;
	}

	void ProcessUpgradeButton(BuildingUpgradeType eType, TimeConfig nextConfig, bool bAllItemEnough) {
		int nNeedLev = 0;
		switch (eType) {
			case BuildingUpgradeType.PerDuration:
				nNeedLev = nextConfig.time1NeedLevel;
			break;
			case BuildingUpgradeType.MaxDuration:
				nNeedLev = nextConfig.time2NeedLevel;
			break;
		}
		// The button is enabled only when both conditions hold. When both fail, the level message
		// takes priority. For example, player level 8 against a need of 10 shows the level message
		// even if materials are also short.
		if (PlayerInfo.Instance().playerLevel >= nNeedLev && bAllItemEnough == true) {
			// 有足够的素材，满足玩家等级
			Button_Decorate.ButtonEnable(_btnUpgrade, true, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Brown));
			_lbBtnLabel.text = Localization.Get("shengji");
			_lbLevUpNeedInfo.gameObject.SetActive(false);
		} else {
			// 素材不足，或 玩家等级不足
			Button_Decorate.ButtonEnable(_btnUpgrade, false, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Gray));
			if (PlayerInfo.Instance().playerLevel < nNeedLev) {
				string strContent = GetNeedLevContent(eType, nextConfig);
				_lbLevUpNeedInfo.text = strContent;
				_lbBtnLabel.text = Localization.Get("shengji");
				_lbLevUpNeedInfo.gameObject.SetActive(true);
			} else if (bAllItemEnough == false) {
				_lbLevUpNeedInfo.text = Localization.Get("Require_Material");
				_lbBtnLabel.text = Localization.Get("shengji");
				_lbLevUpNeedInfo.gameObject.SetActive(true);
			}
		}	
	}

	bool ProcessUpgradeItems(BuildingUpgradeType eType, TimeConfig config) {
		bool bAllItemEnough = true;
		// 重置以前的信息
		int i = 0;
		// All slots are cleared first, so slots beyond the consumables shown stay empty.
		for (i = 0; i < _lstLevelUpItems.Length; i++) {
			_lstLevelUpItems[i].InitItem(0, 0, null, false);
		}

		List<int> lstItemID = new List<int>();
		List<int> lstItemCount = new List<int>();
		switch (eType) {
			case BuildingUpgradeType.PerDuration:
				lstItemID.Add(config.time1LevelUpConsume1);
				lstItemID.Add(config.time1LevelUpConsume2);
				lstItemID.Add(config.time1LevelUpConsume3);
				lstItemCount.Add(config.time1LevelUpConsumeNum1);
				lstItemCount.Add(config.time1LevelUpConsumeNum2);
				lstItemCount.Add(config.time1LevelUpConsumeNum3);
			break;
			case BuildingUpgradeType.MaxDuration:
				lstItemID.Add(config.time2LevelUpConsume1);
				lstItemID.Add(config.time2LevelUpConsume2);
				lstItemID.Add(config.time2LevelUpConsume3);
				lstItemCount.Add(config.time2LevelUpConsumeNum1);
				lstItemCount.Add(config.time2LevelUpConsumeNum2);
				lstItemCount.Add(config.time2LevelUpConsumeNum3);
			break;			
		}

		// 初始化
		int nLoopLimitLength = Mathf.Min(_lstLevelUpItems.Length, lstItemID.Count);
		for (i = 0; i < nLoopLimitLength; i++) {
			_lstLevelUpItems[i].InitItem(lstItemID[i], lstItemCount[i], MakeItemBuildingFrame.OnClickUpgradeItem, false);
			// Combined with &=, so a single false from ReDecorate makes the whole result false.
			bAllItemEnough &= DecorateSingleItem_CheckCount.ReDecorate(_lstLevelUpItems[i], ColorFactory.GetColor(ColorName.CustomRed), ColorFactory.GetColor(ColorName.CustomGreen));
		}

		lstItemID.Clear();
		lstItemID = null;
		lstItemCount.Clear();
		lstItemCount = null;

		return bAllItemEnough;
	}

	void SetNextLevNotFount() {
		_lbLevUpNeedInfo.text = string.Empty;
		_lbNextContent.text = string.Empty;
		for (int i = 0; i < _lstLevelUpItems.Length; i++) {
			_lstLevelUpItems[i].InitItem(0, 0, null, false);
		}
		_btnUpgrade.gameObject.SetActive(false);
	}

	public void OnClickUpgrade() {
		Building_Upgrade.Instance.Req_Upgrade(_eType);
	}

	void ShowLevelMax(BuildingUpgradeType eType, bool bShow) {
		// The level-up part and the max-level part are never shown together.
		_trLevelUp.gameObject.SetActive(!bShow);
		_trLevelMax.gameObject.SetActive(bShow);
		if (bShow) {
			string strKey = string.Empty;
			switch (eType) {
				case BuildingUpgradeType.PerDuration:
					strKey = "shengchanjiasu";
					break;
				case BuildingUpgradeType.MaxDuration:
					strKey = "zuidashengchan";
					break;
			}
			// The max notice embeds the localized name of the stat.
			_lbLevelMax.text = string.Format(Localization.Get("yijingshizuigaodengji"), Localization.Get(strKey));
		}
	}
}
