/*
 * Shows one hero's equipped widget: its icon, name, level, current and next-level attribute
 * values, and the gold cost of levelling it. It also handles changing, levelling up and taking it
 * off. InitwidgetDetail stores the hero ID, prepares the exhibit model and calls SetWidgetInfo,
 * which rereads the widget keys from the hero's data and fills the panel through SetWidgetAttrInfo
 * and SetLevelupCost. canUpgrade, set by SetLevelupCost, gates the level-up request. Each network
 * request attaches a one-shot handler that detaches itself, has the hero's attributes recomputed
 * and refreshes the panel. Attribute rows beyond the widget's property count are hidden rather
 * than blanked.
 */
using UnityEngine;
using ConfigData;
using DataFormat;

public class Elem_CharDetailWidget : MonoBehaviour {
	
	//外型界面选项
	public		SingleItem_Bag	widgetIcon;
	public		Transform			trNowidget;
	public		Transform			trwidgetDetail;
	public		UILabel				widgetName_UIlabel;
	public		UILabel				widgetLevel_UIlabel;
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
	/// Only SetLevelupCost writes this. It is true when the widget is below its level cap and the
	/// gold covers the cost.
	/// </summary>
	private		bool				canUpgrade = false;
	private 	int 				heroID;
	/// <summary>
	/// Instance key into WidgetInfo.widgetInfoDic, copied from the hero's data on each refresh; 0
	/// means no widget is equipped. widgetID below keys WidgetConfig.dic.
	/// </summary>
	private		int					widgetUniID;
	private		int					widgetID;
	
	
	/// <summary>
	/// 初始化外型属性信息
	/// </summary>
	public	void	InitwidgetDetail( int _heroID ) {
		// Kept to one subscription; it removes itself on the first back click, as in the weapon panel.
		GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
		GlobalDelegate.Instacne().On_Click_Back_Event += OnClickBackEvent;
		heroID = _heroID;
		exhibit.InitEx(_heroID, HeroInfo.Instance(), PetInfo.Instance());
		SetWidgetInfo();
	}
	
	private	void	OnClickBackEvent()
	{
		GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
		exhibit.Reset();
	}
	
	/// <summary>
	/// 切换已装载外型
	/// </summary>
	public	void	OnClickChangewidgetBtn() {
		CommonUIManager.Instance.ShowUI( ID_FRAME.ID_CHOOSEWIDGET, null );
		// The frame is shown, then fetched and given the hero ID, with SetWidgetInfo handed over
		// as a delegate.
		ChooseWidgetFrame _UI = (ChooseWidgetFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWIDGET);
		_UI.InitFrame( heroID, SetWidgetInfo );
	}
	
	/// <summary>
	/// 外型升级
	/// </summary>
	public	void	OnClickLevelupBtn() {
		// Relies on the gold check from the last refresh, not one made at click time.
		if(!canUpgrade) 
		{
			return;
		}
		else 
		{
			// Removing before adding keeps one subscription across repeated clicks; AfterLevelup
			// detaches it when the event fires.
			WidgetInfo.Instance()._event.Widget_Level_up_Network_Event -= AfterLevelup;
			WidgetInfo.Instance()._event.Widget_Level_up_Network_Event += AfterLevelup;
			WidgetInfo.Instance().WidgetLevelup(widgetUniID);
		}
	}
	
	/// <summary>
	/// 外型脱装
	/// </summary>
	public	void	OnClickUnEquipWidgetBtn() {
		// Checks the hero's current data rather than the cached field. The request still sends the
		// cached widgetUniID, which SetWidgetInfo copies from the same place.
		if(HeroInfo.Instance().heroProperDic[heroID].widgetUniID == 0) 
		{
			return;
		} 
		else 
		{
			WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= AfterUnEquipWidget;
			WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet += AfterUnEquipWidget;
			WidgetInfo.Instance().WidgetEquipReq(widgetUniID, heroID,sysaria.puton_off_enum.PUT_OFF_TYPE);
		}
	}
	
	/// <summary>
	/// 设置外型具体信息
	/// </summary>
	private void	SetWidgetInfo() {
		// Reread on every refresh, so the panel follows whatever the hero holds after a swap,
		// level-up or take-off.
		widgetUniID = HeroInfo.Instance().heroProperDic[heroID].widgetUniID;
		widgetID	= HeroInfo.Instance().heroProperDic[heroID].widgetID;
		if(widgetUniID == 0) 
		{
			trNowidget.gameObject.SetActive(true);
			trwidgetDetail.gameObject.SetActive(false);
			widgetIcon.gameObject.SetActive(false);
		} 
		else 
		{
			trNowidget.gameObject.SetActive(false);
			widgetIcon.gameObject.SetActive(true);
			widgetIcon.InitItem(widgetUniID, ItemType.WIGEDIT);
			// The count label is blanked after InitItem, so no count shows for the equipped
			// widget.
			widgetIcon.itemCount_UIlabel.text = string.Empty;
			
			trwidgetDetail.gameObject.SetActive(true);
			SetWidgetAttrInfo();
			SetLevelupCost();
		}
		// Runs in both branches, so the exhibit model is updated even when no widget is equipped.
		exhibit.SwitchEmbellish(EmbellishType.Widget, widgetID);
	}
	
	/// <summary>
	/// 外型当前属性信息
	/// </summary>
	private	void	SetWidgetAttrInfo() {
		int widgetLevel = WidgetInfo.Instance().widgetInfoDic[HeroInfo.Instance().heroProperDic[heroID].widgetUniID].widgetLevel;
		widgetName_UIlabel.text =	Localization.Get(WidgetConfig.dic[widgetID].widgetName);
		widgetLevel_UIlabel.text =  widgetLevel.ToString();
		// Below the cap the next column shows values for level + 1.
		if(widgetLevel < WidgetConfig.dic[widgetID].widgetLevelLimit) {
			// The loop runs over the label slots, not the property list. Properties past
			// currentAttrText.Length are not shown, and the other three label arrays must be at
			// least that long.
			for(int i = 0; i < currentAttrText.Length; i ++ )
			{
				if (i < WidgetConfig.dic[HeroInfo.Instance().heroProperDic[heroID].widgetID].widgetPropertyAddition.Length) 
				{
					currentAttrText[i].text			=	Localization.Get(PropertyDefine.dic[WidgetConfig.dic[widgetID].widgetPropertyAddition[i]].propertyDefine);
					NextAttrText[i].text			=	currentAttrText[i].text;
					currentAttrValue[i].text		=	CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel).ToString();
					NextAttrValue[i].text			=	CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel+1).ToString();
					currentAttrText[i].gameObject.SetActive(true);
					NextAttrText[i].gameObject.SetActive(true);
					currentAttrValue[i].gameObject.SetActive(true);
					NextAttrValue[i].gameObject.SetActive(true);
				}
				else
				{
					// Rows beyond the item's property count are hidden; rows in range are
					// set active again above.
					currentAttrText[i].gameObject.SetActive(false);
					NextAttrText[i].gameObject.SetActive(false);
					currentAttrValue[i].gameObject.SetActive(false);
					NextAttrValue[i].gameObject.SetActive(false);
				}
			}
		} else {
			// At the level cap the next column repeats the current values; rows are shown or hidden
			// as above.
			for(int i = 0; i < currentAttrText.Length; i ++ ) {
				if (i < WidgetConfig.dic[HeroInfo.Instance().heroProperDic[heroID].widgetID].widgetPropertyAddition.Length) 
				{
					currentAttrText[i].text			=	Localization.Get(PropertyDefine.dic[WidgetConfig.dic[widgetID].widgetPropertyAddition[i]].propertyDefine);
					NextAttrText[i].text			=	currentAttrText[i].text;
					currentAttrValue[i].text		=	CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel).ToString();
					NextAttrValue[i].text			=	currentAttrValue[i].text;
					currentAttrText[i].gameObject.SetActive(true);
					NextAttrText[i].gameObject.SetActive(true);
					currentAttrValue[i].gameObject.SetActive(true);
					NextAttrValue[i].gameObject.SetActive(true);
				}
				else
				{
					currentAttrText[i].gameObject.SetActive(false);
					NextAttrText[i].gameObject.SetActive(false);
					currentAttrValue[i].gameObject.SetActive(false);
					NextAttrValue[i].gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <returns>The attri value.</returns>
	/// <param name="index">外型详细属性量</param>
	/// <param name="level">当前外型的等级</param>
	private	float	CalcAttriValue(int index, int level) {
		float	value = 0;
		// Linear growth from level 1. With base 40, step 2.5 and level 5: 40 + 2.5 × 4 = 50.
		value = WidgetConfig.dic[widgetID].widgetPropertyValue[index] + WidgetConfig.dic[widgetID].widgetPropertyPram[index] * (level - 1);
		return value;
	}
	
	/// <summary>
	/// 外型升级消耗
	/// </summary>
	private	void	SetLevelupCost() {
		int		widgetLevel = WidgetInfo.Instance().widgetInfoDic[HeroInfo.Instance().heroProperDic[heroID].widgetUniID].widgetLevel;
		if(widgetLevel < WidgetConfig.dic[widgetID].widgetLevelLimit) {
			int _cost = 0;
			// Cost grows with the current level: base + step × level. With base 100, step 30 and
			// level 2, the cost is 160.
			_cost = WidgetConfig.dic[widgetID].widgetConsumptionBase + WidgetConfig.dic[widgetID].widgetConsumptionPram * WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel;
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
			// At the level cap only the no-upgrade text shows.
			trLevelupText.gameObject.SetActive(false);
			trNoUpgradeText.gameObject.SetActive(true);
			trNoResourceText.gameObject.SetActive(false);
			levelupBtn_UIsprite.spriteName = "CommonBtn10";
			canUpgrade = false;
		}
	}
	
	private	void	AfterLevelup() {
		// One-shot handler: it detaches, recomputes the hero's attributes, then refreshes.
		WidgetInfo.Instance()._event.Widget_Level_up_Network_Event -= AfterLevelup;
		HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
		SetWidgetInfo();
	}
	
	private	void	AfterUnEquipWidget(int nHeroId) {
		// The attributes are recomputed for the stored heroID before the panel rereads the hero
		// data.
		WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= AfterUnEquipWidget;
		
		HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
		SetWidgetInfo();
	}
	
	private	void	OnClickBackBtn(){
	}
	
	void	OnDestroy() {
		// Detaches from the global back event and the change events, so no handler runs after
		// destruction.
		GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
		HeroInfo.Instance().heroProperDic[heroID].WidgetChange_Event -= SetWidgetInfo;
		WidgetInfo.Instance()._event.Widget_Level_Change_Event -= SetWidgetInfo;
	}

}
