/*
 * Shows one hero's equipped weapon: its icon, name, level, current and next-level attribute
 * values, and the gold cost of the next level. It also handles changing, levelling up and taking
 * off that weapon. InitWeaponDetail stores the hero ID, prepares the exhibit model and calls
 * SetWeaponInfo. SetWeaponInfo rereads the weapon keys from the hero's data and, when a weapon is
 * equipped, fills the panel through SetWeaponAttrInfo and SetLevelupCost, which sets the
 * canUpgrade flag that gates OnClickLevelupBtn. The level-up and take-off requests each attach a
 * one-shot handler that detaches itself, has the hero's attributes recomputed and refreshes the
 * panel.
 */
using UnityEngine;
using ConfigData;
using DataFormat;

public class Elem_CharDetailWeapon : MonoBehaviour {
	
	public		SingleItem_Weapon	weaponIcon;
	public		Transform			trNoWeapon;
	public		Transform			trWeaponDetail;
	public		UILabel				weaponName_UIlabel;
	public		UILabel				weaponLevel_UIlabel;
	public		UILabel[]			currentAttrText;
	public		UILabel[]			currentAttrValue;
	public		UILabel[]			NextAttrText;
	public		UILabel[]			NextAttrValue;
	public		UILabel				levelupCost_UIlabel;
	public		UISprite			levelupBtn_UIsprite;
	public		Transform			trLevelupText;
	public		Transform			trNoUpgradeText;
	public		Transform			trNoResourceText;
	public		ExhibitRoleAI		exhibit;
	
	/// <summary>
	/// Only SetLevelupCost writes this. It is true when the weapon is below its level cap and the
	/// player's gold covers the cost, and false otherwise.
	/// </summary>
	private		bool				canUpgrade = false;
	private 	int 				heroID;
	/// <summary>
	/// Instance key into WeaponInfo.weaponInfoDic, copied from the hero's data on each refresh; 0
	/// means no weapon is equipped. weaponID below is the key into WeaponConfig.dic.
	/// </summary>
	private		int					weaponUniID;
	private		int					weaponID;
	
	
	/// <summary>
	/// 初始化武器属性信息
	/// </summary>
	public	void	InitWeaponDetail( int _heroID ) {
		// Each call keeps a single subscription of this handler; it removes itself on the first back
		// click and resets the exhibit model.
		GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
		GlobalDelegate.Instacne().On_Click_Back_Event += OnClickBackEvent;
		heroID = _heroID;
		exhibit.InitEx(_heroID, HeroInfo.Instance(), PetInfo.Instance());
		SetWeaponInfo();
	}
	
	private	void	OnClickBackEvent()
	{
		GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
		exhibit.Reset();
	}
	
	/// <summary>
	/// 切换已装备武器
	/// </summary>
	public	void	OnClickChangeWeaponBtn() {
		// The frame is shown before it is fetched and initialised, and SetWeaponInfo, this panel's
		// refresh, is handed to it as a delegate.
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWEAPON, null);
		ChooseWeaponFrame	_UI = (ChooseWeaponFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWEAPON);
		_UI.InitFrame(heroID, SetWeaponInfo);
	}
	
	/// <summary>
	/// 武器升级
	/// </summary>
	public	void	OnClickLevelupBtn() {
		// The gold check behind canUpgrade is the one made at the last refresh, not at click time.
		if(!canUpgrade) 
		{
			return;
		}
		else 
		{
			// Removing before adding keeps a single subscription across repeated clicks;
			// AfterLevelup detaches it once the event fires.
			WeaponInfo.Instance()._event.Weapon_Level_up_Network_Event -= AfterLevelup;
			WeaponInfo.Instance()._event.Weapon_Level_up_Network_Event += AfterLevelup;
			WeaponInfo.Instance().WeaponLevelup(weaponUniID);
		}
	}
	
	/// <summary>
	/// 武器脱装
	/// </summary>
	public	void	OnClickUnEquipWeapon() {
		// A cached ID of 0 means nothing is equipped, so no request is sent.
		if(weaponUniID == 0) 
		{
			return;
		} 
		else 
		{
			WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= AfterUnEquipWeapon;
			WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet += AfterUnEquipWeapon;
			WeaponInfo.Instance().WeaponEquipReq(weaponUniID, heroID, sysaria.puton_off_enum.PUT_OFF_TYPE);
		}
	}
	
	/// <summary>
	/// 设置武器具体信息
	/// </summary>
	private void	SetWeaponInfo() {
		// Both keys are reread on every refresh, so after a swap, level-up or take-off the panel
		// follows whatever the hero holds now.
		weaponUniID = HeroInfo.Instance().heroProperDic[heroID].weaponUniID;
		weaponID	= HeroInfo.Instance().heroProperDic[heroID].weaponID;
		if(weaponUniID == 0) 
		{
			trNoWeapon.gameObject.SetActive(true);
			trWeaponDetail.gameObject.SetActive(false);
			weaponIcon.gameObject.SetActive(false);
		} 
		else 
		{
			trNoWeapon.gameObject.SetActive(false);
			weaponIcon.gameObject.SetActive(true);
			weaponIcon.InitItem(weaponUniID);
			
			trWeaponDetail.gameObject.SetActive(true);
			SetWeaponAttrInfo();
			SetLevelupCost();
		}
		
		// Runs in both branches, so the exhibit model gets the hero's weaponID even when no weapon
		// is equipped.
		exhibit.SwitchEmbellish(EmbellishType.Weapon, weaponID);
	}
	
	/// <summary>
	/// 武器当前属性信息
	/// </summary>
	private	void	SetWeaponAttrInfo() {
		int weaponLevel = WeaponInfo.Instance().weaponInfoDic[HeroInfo.Instance().heroProperDic[heroID].weaponUniID].weaponLevel;
		weaponName_UIlabel.text =	Localization.Get(WeaponConfig.dic[weaponID].weaponName);
		weaponLevel_UIlabel.text =  weaponLevel.ToString();
		// All four columns are blanked first, so rows past this weapon's property count keep no
		// text from an earlier weapon.
		for(int i = 0; i < currentAttrText.Length; i++) currentAttrText[i].text = "";
		for(int i = 0; i < NextAttrText.Length; i++) NextAttrText[i].text = "";
		for(int i = 0; i < currentAttrValue.Length; i++) currentAttrValue[i].text = "";
		for(int i = 0; i < NextAttrValue.Length; i++) NextAttrValue[i].text = "";
		// Below the cap the next column shows values for level + 1; at the cap it repeats the
		// current values.
		if(weaponLevel < WeaponConfig.dic[weaponID].weaponLevelLimit) {
			// The loop runs over the config's property list, so each label array needs at least
			// that many entries.
			for(int i = 0; i < WeaponConfig.dic[HeroInfo.Instance().heroProperDic[heroID].weaponID].weaponPropertyAddition.Length; i++) {
				currentAttrText[i].text =	Localization.Get(PropertyDefine.dic[WeaponConfig.dic[weaponID].weaponPropertyAddition[i]].propertyDefine);
				NextAttrText[i].text	=	currentAttrText[i].text;
				currentAttrValue[i].text	=	CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel).ToString();
				NextAttrValue[i].text		=	CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel+1).ToString();
			}
		} else {
			for(int i = 0; i < WeaponConfig.dic[HeroInfo.Instance().heroProperDic[heroID].weaponID].weaponPropertyAddition.Length; i++) {
				currentAttrText[i].text	=	Localization.Get(PropertyDefine.dic[WeaponConfig.dic[weaponID].weaponPropertyAddition[i]].propertyDefine);
				NextAttrText[i].text	=	currentAttrText[i].text;
				currentAttrValue[i].text		=	CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel).ToString();
				NextAttrValue[i].text			=	currentAttrValue[i].text;
			}
		}
	}
	
	/// <returns>The attri value.</returns>
	/// <param name="index">武器详细属性量</param>
	/// <param name="level">当前武器的等级</param>
	private	float	CalcAttriValue(int index, int level) {
		float	value = 0;
		// Linear growth from level 1: the base value plus the per-level step times (level − 1).
		// With base 100 and step 5, level 1 gives 100 and level 3 gives 100 + 5 × 2 = 110.
		value = WeaponConfig.dic[weaponID].weaponPropertyValue[index] + WeaponConfig.dic[weaponID].weaponPropertyPram[index] * (level - 1);
		return value;
	}
	
	/// <summary>
	/// 武器升级消耗
	/// </summary>
	private	void	SetLevelupCost() {
		int		weaponLevel = WeaponInfo.Instance().weaponInfoDic[HeroInfo.Instance().heroProperDic[heroID].weaponUniID].weaponLevel;
		if(weaponLevel < WeaponConfig.dic[weaponID].weaponLevelLimit) {
			int _cost = 0;
			// Cost grows with the current level: base + step × level. With base 200, step 50 and
			// level 4, the cost is 400.
			_cost = WeaponConfig.dic[weaponID].weaponConsumptionBase + WeaponConfig.dic[weaponID].weaponConsumptionPram * WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel;
			// A cost above the gold held shows the not-enough-resource text and blocks the
			// upgrade.
			if(_cost > BankInfo.Instance().GetReourceValueByID((int)ResourceIDType.GOLD_ID)) {
				trLevelupText.gameObject.SetActive(false);
				trNoUpgradeText.gameObject.SetActive(false);
				trNoResourceText.gameObject.SetActive(true);
				levelupBtn_UIsprite.spriteName = "CommonBtn10";
				canUpgrade = false;
			} else {
				trLevelupText.gameObject.SetActive(true);
				trNoUpgradeText.gameObject.SetActive(false);
				trNoResourceText.gameObject.SetActive(false);
				levelupBtn_UIsprite.spriteName = "CommonBtn8";
				levelupCost_UIlabel.text = _cost.ToString();
				canUpgrade = true;
			}
		} else {
			// At the level cap only the no-upgrade text shows, and the upgrade stays blocked.
			trLevelupText.gameObject.SetActive(false);
			trNoUpgradeText.gameObject.SetActive(true);
			trNoResourceText.gameObject.SetActive(false);
			levelupBtn_UIsprite.spriteName = "CommonBtn10";
			canUpgrade = false;
		}
	}
	
	private	void	AfterLevelup() {
		// Detaching first makes this a one-shot handler. The attributes are recomputed before the
		// refresh reads the hero data again.
		WeaponInfo.Instance()._event.Weapon_Level_up_Network_Event -= AfterLevelup;
		HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
		SetWeaponInfo();
	}
	
	private	void	AfterUnEquipWeapon() {
		WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= AfterUnEquipWeapon;
		
		HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
		SetWeaponInfo();
	}
	
	private	void	OnClickBackBtn() {
		HeroInfo.Instance().heroProperDic[heroID].WeaponChange_Event -= SetWeaponInfo;
		WeaponInfo.Instance()._event.Weapon_Level_Change_Event -= SetWeaponInfo;
	}
	
	void	OnDestroy() {
		// Detaches this panel's handlers from the global back event and from the hero and weapon
		// change events, so none of them runs after destruction.
		GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
		HeroInfo.Instance().heroProperDic[heroID].WeaponChange_Event -= SetWeaponInfo;
		WeaponInfo.Instance()._event.Weapon_Level_Change_Event -= SetWeaponInfo;
	}
	
}
