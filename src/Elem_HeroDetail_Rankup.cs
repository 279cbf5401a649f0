/*
 * Drives a hero's advancement panel. Equip slots show the items the hero needs, a list shows the
 * attribute bonuses those items give, and the buttons send equip and rank-up requests. Init fills
 * the slots from CheckHeroAdvanceItem, rebuilds the bonus list and chooses which button is
 * visible. While enabled, the panel listens to HeroInfo rank-up and equipment events. The
 * before-network handlers snapshot this hero's attributes, and the after-network handlers re-run
 * Init and play the attribute change animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_HeroDetail_Rankup : MonoBehaviour
{
	public SingleEquipItem[] equips;	
	public UIControl_List _lstAttrs;
	public Elem_AttrShowLine _PrefabAttr;
	public UIButton _btnOneKey;
	public UIButton _btnRankUp;
	private int heroID;   //英雄
	//-------------------------------------------
	//母类当前为 CharacterDetailFrame.cs
	//逻辑处理部分
	//-------------------------------------------

	void OnEnable()
	{
		HeroInfo.Instance()._event.Hero_Rank_Up_Before_Network_Event += _eventOnHeroRankUpBeforeNetworkEvent;
		HeroInfo.Instance()._event.Hero_Rank_Up_Network_Event += AfterClickRankUpBtn;
		HeroInfo.Instance()._event.Hero_Equipment_Network_Event += OnEquiped;
		HeroInfo.Instance()._event.Hero_Equipment_Before_Network_Event += _eventOnHeroEquipBeforeNetworkEvent;
	}

	void OnDisable()
	{
		HeroInfo.Instance()._event.Hero_Equipment_Before_Network_Event -= _eventOnHeroEquipBeforeNetworkEvent;
		HeroInfo.Instance()._event.Hero_Rank_Up_Before_Network_Event -= _eventOnHeroRankUpBeforeNetworkEvent;
		HeroInfo.Instance()._event.Hero_Rank_Up_Network_Event -= AfterClickRankUpBtn;
		HeroInfo.Instance()._event.Hero_Equipment_Network_Event -= OnEquiped;
	}

	/// <summary>
	/// 初始化进阶界面
	/// </summary>
	public void Init(int _heroID)
	{
		heroID = _heroID;          
		List<HeroAdvanceItemInfo> listNeedItems = HeroInfo.Instance().CheckHeroAdvanceItem(heroID);

		// The slots are filled only when the item count matches the slot count. For example, 6
		// items and 6 slots are filled one to one; on a mismatch the slots keep their previous
		// contents.
		if (listNeedItems.Count == equips.Length)
		{
			for (int i = 0; i < listNeedItems.Count; i++)
			{
				// Each slot gets CheckEquipState to look up its state and ClickEquipIfCan to
				// handle its click.
				equips[i].InitEquipItem(listNeedItems[i].itemID, 1, CheckEquipState, ClickEquipIfCan);
			}
		}

		UpdatePet_UpdateEquipAttrAddtion();
		Update_Button();
	}

	

	/// <summary>
	/// 点击 一键穿戴 按钮
	/// </summary>
	public void OnClickOneBtnEquipBtn()
	{
		List<HeroAdvanceItemInfo> listNeedItems = HeroInfo.Instance().CheckHeroAdvanceItem(heroID);
		List<int> listNeedEquip = new List<int>();
		for (int i = 0; i < listNeedItems.Count; i++)
		{
			// Only CanEquip items are collected, so one request equips all of them; when none
			// qualify, nothing is sent.
			if (listNeedItems[i].state == SingleEquipItem.EquipItemState.CanEquip)
			{
				listNeedEquip.Add(listNeedItems[i].itemID);
			}
		}
		if (listNeedEquip.Count > 0)
		{
			Debug.Log("<color=yellow>[ToDo]</color>---一键装备,需要发消息，有" + listNeedEquip.Count + "件", this);
			HeroInfo.Instance().Req_Equiped(heroID, listNeedEquip);
		}
	}

	/// <summary>
	/// 点击 进阶 按钮
	/// </summary>
	public void OnClickRankUpBtn()
	{
		Debug.Log("<color=yellow>[ToDo]</color>---发送进阶消息", this);
		HeroInfo.Instance().HeroRankUp(heroID);
	}

	private SingleEquipItem.EquipItemState CheckEquipState(int nEquipId)
	{
		// The list is fetched again on each call so the state matches current data. An id that is
		// not in the list reads as NoHave.
		List<HeroAdvanceItemInfo> itemInfos = HeroInfo.Instance().CheckHeroAdvanceItem(heroID);

		foreach (HeroAdvanceItemInfo info in itemInfos)
		{
			if (info.itemID == nEquipId)
			{
				return info.state;
			}
		}
		return SingleEquipItem.EquipItemState.NoHave;
	}

	private void ClickEquipIfCan(int nItemId)
	{
		Debug.Log("<color=yellow>[ToDo]</color>---发送穿装备消息", this);
		List<int> listEquip = new List<int>();
		listEquip.Add(nItemId);
		HeroInfo.Instance().Req_Equiped(heroID, listEquip);
	}

	private void UpdatePet_UpdateEquipAttrAddtion()
	{
		// The list is cleared before it is rebuilt, and only bonuses above zero get a line.
		// Attack, crit and crit damage are truncated, so 12.7 shows "+12", while HP keeps its
		// float, so 12.7 shows "+12.7".
		_lstAttrs.ResetContent();
		int num;
		num = (int)HeroInfo.Instance().GetEquipAttrAddtion(heroID, (int)TOT_ITEM_ATTR.ATTACK);
		if (num > 0)
		{
			CreateAndAddLine("gongji", num + "");
		}
		num = (int)HeroInfo.Instance().GetEquipAttrAddtion(heroID, (int)TOT_ITEM_ATTR.CRIT);
		if (num > 0)
		{
			CreateAndAddLine("baoji", num + "");
		}
		float fResulr = HeroInfo.Instance().GetEquipAttrAddtion(heroID, (int)TOT_ITEM_ATTR.HP);
		if (fResulr > 0)
		{
			CreateAndAddLine("shengming", fResulr.ToString());
		}
		num = (int)HeroInfo.Instance().GetEquipAttrAddtion(heroID, (int)TOT_ITEM_ATTR.CRIT_ADD);
		if (num > 0)
		{
			CreateAndAddLine("baojishanghai", num + "");
		}
	}

	private void CreateAndAddLine(string strAttrKey, string strValue)
	{
		Elem_AttrShowLine attrLine = _lstAttrs.CreateAndAddItem(_PrefabAttr, null).GetComponent<Elem_AttrShowLine>();
		attrLine.SetLineData(Localization.Get(strAttrKey), "+" + strValue, false);
	}

	private void Update_Button()
	{
		// The rank-up button shows only when every item is Full; an empty list also counts as
		// full. A single CanEquip item shows the one-key button instead.
		bool isAllEnough = true;
		List<HeroAdvanceItemInfo> itemInfos = HeroInfo.Instance().CheckHeroAdvanceItem(heroID);
		for (int i = 0; i < itemInfos.Count; i++)
		{
			if (itemInfos[i].state != SingleEquipItem.EquipItemState.Full)
			{
				isAllEnough = false;
				break;
			}
		}
		_btnRankUp.gameObject.SetActive(isAllEnough);
		_btnOneKey.gameObject.SetActive(!isAllEnough);
		// At rank 11 or higher, both buttons are hidden even when all items are full.
		if (isAllEnough && HeroInfo.Instance().heroProperDic[heroID].rank >= 11)
		{
			_btnRankUp.gameObject.SetActive(false);
			_btnOneKey.gameObject.SetActive(false);
		}
	}


	//-------------需要通过回调方式来实现的----------------

	private void _eventOnHeroRankUpBeforeNetworkEvent(int nHeroId)
	{
		if (heroID != nHeroId) { return; }

		HeroInfo.Instance().heroProperDic[nHeroId].BackUpAttrs();
	}

	private void _eventOnHeroEquipBeforeNetworkEvent(int nHeroId)
	{
		if (heroID != nHeroId) { return; }

		HeroInfo.Instance().heroProperDic[nHeroId].BackUpAttrs();
	}

	//升阶了
	void AfterClickRankUpBtn(int nHeroId)
	{
		Debug.Log("<color=yellow>[ToDo]</color>---升阶了", this);
		// Re-inits with the stored heroID, then refreshes the name on the detail frame's display
		// before playing the animation.
		Init(heroID);

		(CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERDETAIL) as CharacterDetailFrame).display.Update_Name();

		ToolsUseful.GenerateAndShowHeroAttrChangeNumAnim(nHeroId);
	}

	//装备了
	void OnEquiped(int nHeroId, List<int> ids)
	{
		Init(heroID);
		ToolsUseful.GenerateAndShowHeroAttrChangeNumAnim(nHeroId);
	}
}
