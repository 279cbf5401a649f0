/*
 * Shows one pet's level, power, six attribute lines, special skill, description and level-up cost,
 * and handles the level-up button. UpdatePet fills the panel and stores the pet in _curPet, which
 * the click handler and both level-change handlers read. While the component is enabled it listens
 * to PetInfo's before and after level-change events. Before a change it backs up the shown pet's
 * attributes. After the change it redraws through UpdatePet and starts the attribute-change
 * animation, so the backup has to come first.
 */
using UnityEngine;
using sysaria;

public class Elem_PetZongLan : MonoBehaviour
{
	public UILabel _lbLevel;
	public UILabel _lbAP;
	public UILabel _lbSkillName;
	public UILabel _lbSkillContent;
	public UISprite _spSkillIcon;
	public UISprite _spSkillFrame;
	public UILabel _lbPetInfoContent;
	public UILabel _lbUpgradeConsume;
	public UIButton _btnUpgrade;
	public UILabel _lbBtnGrayInfo;
	public UIControl_List _lstAttrs;
	public Elem_AttrShowLine _prefabAttrLine;

	/// <summary>
	/// Set only by UpdatePet and null until its first non-null call, so clicks and level events do
	/// nothing before that.
	/// </summary>
	private SinglePetInfo _curPet;
	private int _nLevUpNeedTotal;
	/// <summary>
	/// Chosen again on every click from the three handlers below, and cleared on disable.
	/// </summary>
	private System.Action _OnClickBtnLevelUp;

	private void OnEnable()
	{
		// Each += here is paired with a -= in OnDisable, so a hidden panel does not react to level
		// changes.
		PetInfo.Instance()._event.Pet_Level_Change_Before_Event += OnLevBeforeChanged;
		PetInfo.Instance()._event.Pet_Level_Change_Event += OnLevChanged;
	}

	private void OnDisable()
	{
		PetInfo.Instance()._event.Pet_Level_Change_Before_Event -= OnLevBeforeChanged;
		PetInfo.Instance()._event.Pet_Level_Change_Event -= OnLevChanged;
		_OnClickBtnLevelUp = null;
	}

	public void UpdatePet(SinglePetInfo petInfo)
	{
		if (petInfo == null)
		{
			return;
		}

		_curPet = petInfo;

		_lbLevel.text = petInfo.petLevel + "";

		_lbAP.text = petInfo.power + "";

		// On the first call, indices 0 to 5 must be set in increasing order, because
		// SetAttrValue_ClampIndex creates a line only when the index equals the current count.
		SetAttrValue_ClampIndex(0, "zidan", petInfo.bulletNum + "");
		SetAttrValue_ClampIndex(1, "chengzhang", petInfo.growNum + "");
		SetAttrValue_ClampIndex(2, "gongji", petInfo.attack + "");
		Elem_AttrShowLine critElem = SetAttrValue_ClampIndex(3, "baoji", petInfo.crit + "");
		// critRate is shown as a percentage with two decimals, for example 0.1234 gives
		// "(12.34%)".
		critElem.SetExtraValue("(" + (petInfo.critRate * 100f).ToString("f2") + "%)");
		SetAttrValue_ClampIndex(4, "gongsu", petInfo.attackSpeed + "");
		SetAttrValue_ClampIndex(5, "baojishanghai", petInfo.critDam + "");

		// With no config, the attributes above are already updated, but the skill, description and
		// cost keep the previous pet's values.
		if (!PetConfig.dic.ContainsKey(petInfo.petID))
		{
			return;
		}

		PetConfig petConfig = PetConfig.dic[petInfo.petID];

		UpdatePet_Skill(petInfo, petConfig);

		_lbPetInfoContent.text = Localization.Get(petConfig.petDesc);

		_nLevUpNeedTotal = petInfo.GetLevelUpNeedGold();

		_lbUpgradeConsume.text = _nLevUpNeedTotal + "";

		UpdatePet_UpdateUpgradeBtn(_curPet, _nLevUpNeedTotal);
	}

	public void OnBnClickLevelUp()
	{
		if (_curPet == null)
		{
			return;
		}

		// The player level is checked before gold. A pet level equal to the player level counts as
		// too high: player 10 and pet 10 gives the level warning.
		if (PlayerInfo.Instance().playerLevel <= _curPet.petLevel)
		{
			_OnClickBtnLevelUp = OnBnClickLeveUp_JiDiLevelNotEnough;
		}
		else
		{
			// Compares the bank value against a cost recomputed from the pet, not against the
			// cached _nLevUpNeedTotal.
			int nCurBankGold = BankInfo.Instance().GetReourceValueByID(2);
			if (nCurBankGold < _curPet.GetLevelUpNeedGold())
			{
				_OnClickBtnLevelUp = OnBnClickLefelUp_NotEnoughGold;
			}
			else
			{
				_OnClickBtnLevelUp = OnBnClickLefelUp_Default;
			}
		}

		if (_OnClickBtnLevelUp != null)
		{
			_OnClickBtnLevelUp();
		}
	}

	private void OnBnClickLefelUp_NotEnoughGold()
	{
		ChooseWarningFrame.MessageBox(Localization.Get("tishi"),
			Localization.Get("tishi_jinbibugou_gobuy"),
			ChooseWarningFrame.MessageBox_BuyGold);
	}

	private void OnBnClickLefelUp_Default()
	{
		PetInfo.Instance().Req_Uplevel(_curPet.petID);
	}

	private void OnBnClickLeveUp_JiDiLevelNotEnough()
	{
		MessageBox.instance.ShowMessage(Localization.Get("tishi_jididengjibuzu_chongwu"), 2f);
	}

	private void OnLevChanged(int nPetId)
	{
		if (_curPet == null || _curPet.petID != nPetId)
		{
			return;
		}

		UpdatePet(_curPet);

		ToolsUseful.GenerateAndShowPetAttrChangeNumAnim(nPetId);
	}

	private void OnLevBeforeChanged(int nPetId)
	{
		if (_curPet == null || _curPet.petID != nPetId)
		{
			return;
		}

		// Looks the pet up by id in PetInfo's dictionary; a missing id throws on this keyed
		// lookup.
		PetInfo.Instance().petInfoDic[nPetId].BackUpAttrs();
	}

	private Elem_AttrShowLine SetAttrValue_ClampIndex(int nIndex, string strAttrNameKey, string strValue)
	{
		// If nIndex equals the count, a new line is created with its localized name. Otherwise
		// only the value of the existing line changes and its name is kept.
		if (_lstAttrs.ElemCount() == nIndex)
		{
			Elem_AttrShowLine newElem = ((Transform)_lstAttrs.CreateAndAddItem(_prefabAttrLine)).GetComponent<Elem_AttrShowLine>();
			newElem.SetLineData(Localization.Get(strAttrNameKey), strValue);
			return newElem;
		}
		else
		{
			Elem_AttrShowLine curElem = ((Transform)_lstAttrs.GetItemAt(nIndex)).GetComponent<Elem_AttrShowLine>();
			curElem.SetValue(strValue);
			return curElem;
		}
	}

	private void SkillIconLoaded(UIAtlas atlas, string spriteName, UISprite sprite)
	{
		// A null atlas hides the icon instead of showing a stale sprite.
		if (atlas == null)
		{
			_spSkillIcon.gameObject.SetActive(false);
			return;
		}

		_spSkillIcon.gameObject.SetActive(true);
		_spSkillIcon.atlas = atlas;
		_spSkillIcon.spriteName = spriteName;
	}

	private void UpdatePet_UpdateUpgradeBtn(SinglePetInfo petInfo, int nTotalNeedGold)
	{
	}


	private void UpdatePet_Skill(SinglePetInfo petInfo, PetConfig config)
	{
		int skillId = _curPet.GetSpecialSkillId();
		// A skill id of 0 means none was found; the icon, frame, name and description keep their
		// previous values.
		if (skillId == 0)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---" + _curPet.petID + " 找不到该特殊技能！");
			return;
		}

		int petRank = petInfo.petRank;

		// The atlas lookup reports its result through the SkillIconLoaded callback, which sets or
		// hides the icon.
		IconSet.Instance().FindAtlasBySpriteName(SkillsConfig.dic[skillId].skillIcon, _spSkillIcon, SkillIconLoaded);

		// The frame name comes from the rank minus one, for example rank 3 gives
		// "Equipment_Frame2".
		string frameName = "Equipment_Frame" + (petRank - 1);

		_spSkillFrame.spriteName = frameName;

		_lbSkillName.text = Localization.Get(SkillsConfig.dic[skillId].skillName);

		ToolsUseful.SetQualityColor(petRank, _lbSkillName, ToolsUseful.QualityColorType.Pet);

		_lbSkillContent.text = Localization.Get(SkillsConfig.dic[skillId].skillDesc);
	}
}
