/*
 * Drives a hero detail panel that shows the hero's level, power, description, upgrade cost, a list
 * of ten attribute lines and the equipped pet, and handles level-up and pet equip, unequip and
 * detail clicks. Init stores the hero id, then rebuilds the attribute lines and the pet section.
 * While enabled, the panel listens to HeroInfo level-up events and the PetInfo owner-change event,
 * and re-runs Init when they concern this hero. A level-up click first checks player level and
 * gold, then calls Seq_HeroLevelUp. The before-network event snapshots this hero's attributes, and
 * the after-network event redraws the panel and plays the attribute change animation.
 */
using UnityEngine;

public class Elem_HeroDetail_General : MonoBehaviour
{
   
	public UILabel heroLevel_UIlabel;          //英雄等级
	public UILabel heroPower_UIlabel;          //英雄战力
    public UILabel heroDesc_UIlabel;            //英雄描述
	public UILabel heroLevelCost_UIlabel;      //升级消耗的金币

    public UIControl_List _lstAttrs;
    public Elem_AttrShowLine _prefabAttrLine;

	public Transform trUnEquipPet;				//宠物未装备相关
	public Transform trEquipPet;				//宠物装备相关
    public Transform trUnUnEquipPet;            //宠物未装备，有宠物可以装备
    public Transform trUnNoEquipPet;            //宠物未装备,没有宠物可以装备

	public UISprite petIcon_UIsprite;
	public UISprite petFrame_UIsprite;
	public UILabel  petName_UIlabel;
	public UILabel  petLevel_UIlabel;
	public Elem_UpgradeStarsList _lstPetStar;	//宠物的星星
	
	/// <summary>
	/// Run after AfterEquipPet has redrawn the panel; when it is null that step is skipped.
	/// </summary>
	public EventDelegate _edChangedPet;

    private int heroID;            //英雄ID
	private int petID;				//英雄搭配的宠物ID
    /// <summary>
    /// Set by the first Init, so OnEnable redraws only once a hero id has been stored.
    /// </summary>
    private bool _bIsInited;

	#region LogicMethod
	
	void OnEnable()
    {
        HeroInfo.Instance()._event.Hero_Level_Up_Before_Network_Event += _eventOnHeroLevelUpBeforeNetWorkEvent;
        HeroInfo.Instance()._event.Hero_Level_Up_Network_Event += AfterClickHeroLevelup;
		PetInfo.Instance()._event.Pet_Changeed_Owner_Network_Event += OnPetChangedOwner;
	
		
		// The handlers are removed in OnDisable, so changes made while the panel was hidden were
		// never heard; redrawing on enable catches them up.
		if (_bIsInited)
        {
            Init(heroID);
        }
	}

    void OnDisable()
    {
        HeroInfo.Instance()._event.Hero_Level_Up_Before_Network_Event -= _eventOnHeroLevelUpBeforeNetWorkEvent;
        HeroInfo.Instance()._event.Hero_Level_Up_Network_Event -= AfterClickHeroLevelup;
		PetInfo.Instance()._event.Pet_Changeed_Owner_Network_Event -= OnPetChangedOwner;
	
	} 

    public void Init(int _heroID)
    {
        heroID = _heroID;
        SetHeroAttribute();
		SetPetInfo();

        _bIsInited = true;
	}
    
    /// <summary>
    /// 点击升级人物模块 按钮
    /// </summary>
    public void OnClickHeroLevelup()
    {
        // The hero's level must stay below the player's level. For example, with the player at 30
        // and the hero at 30 the request is refused with a message.
        if (PlayerInfo.Instance().playerLevel <= HeroInfo.Instance().heroProperDic[heroID].level)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_jididengjibuzu_chongwu"), 2.0f);
            return;
        }

        // The gold check runs only after the level check passes, so Seq_HeroLevelUp is reached
        // only when both hold.
        int upMoney = HeroInfo.Instance().heroProperDic[heroID].GetUpgradeNeedConsume();
        if (BankInfo.Instance().GetReourceValueByID((int) CURRENCYTYPE.CURRENCY_GOLD)<upMoney)
        {
            ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
            return;
        }

        HeroInfo.Instance().Seq_HeroLevelUp(heroID);
    }

    private void _eventOnHeroLevelUpBeforeNetWorkEvent(int nHeroId)
    {
        // HeroInfo events reach every listener, so events for other heroes are ignored.
        if (nHeroId != heroID) { return; }

        // Snapshots the attributes before the request goes out. The after-event handler then
        // re-inits and calls GenerateAndShowHeroAttrChangeNumAnim for the same hero.
        HeroInfo.Instance().heroProperDic[nHeroId].BackUpAttrs();
    }

    void AfterClickHeroLevelup(int nHeroId)
    {
        if (heroID != nHeroId) { return; }
        //刷新列表
        Init(heroID);
        // Init runs first, so the labels already show the new values when the animation is
        // started.
        ToolsUseful.GenerateAndShowHeroAttrChangeNumAnim(nHeroId);
    }

    /// <summary>
    /// 更新英雄属性
    /// </summary>  
    private void SetHeroAttribute()
    {
        heroLevel_UIlabel.text = HeroInfo.Instance().heroProperDic[heroID].level.ToString();
        Update_Power();

        DataFormat.HeroProperty heroProperty = HeroInfo.Instance().heroProperDic[heroID];

        SinglePetInfo petInfo = null;
        // If the hero's petID has no entry in petInfoDic, petInfo stays null and
        // GenerateAttrValueWithPet returns the base values unchanged.
        if (PetInfo.Instance().petInfoDic.ContainsKey(heroProperty.petID))
        {
            petInfo = PetInfo.Instance().petInfoDic[heroProperty.petID];
        }

        // The indices must go 0 to 9 in order on the first build, because SetAttrValue_ClampIndex
        // only appends a line when the index equals the current count. Attack speed shows two
        // decimals, so 1.5 becomes "1.50".
        SetAttrValue_ClampIndex(0, "gongsu", GenerateAttrValueWithPet(petInfo,BuffLogic_AttrChangeType.AttackSpeed, heroProperty.attackSpeed_Display).ToString("f2"));
        // The value shown is the sum of the star part and the rank part.
        SetAttrValue_ClampIndex(1, "chengzhang", string.Empty + (HeroInfo.Instance().heroProperDic[heroID].growNumStar + HeroInfo.Instance().heroProperDic[heroID].growNumRank));
        SetAttrValue_ClampIndex(2, "nengliang", string.Empty + heroProperty.mp_Display);
        // The int cast truncates the pet-adjusted value, so 123.9 is shown as 123.
        SetAttrValue_ClampIndex(3, "nenglianghuifu", string.Empty + (int)GenerateAttrValueWithPet(petInfo,BuffLogic_AttrChangeType.EnergyRecover, heroProperty.mpRecovery_Display));
        SetAttrValue_ClampIndex(4, "shengming", string.Empty + (int)GenerateAttrValueWithPet(petInfo,BuffLogic_AttrChangeType.LifeMax, heroProperty.hp_Display));
        Elem_AttrShowLine elmShowLine_crit = SetAttrValue_ClampIndex(5, "baoji", string.Empty + HeroInfo.Instance().heroProperDic[heroID].crit);
		// The crit line is returned so the percent can be appended to it. For example,
		// criticalRate 12.5 gives "(12.50%)".
		elmShowLine_crit.SetExtraValue("(" + HeroInfo.Instance().heroProperDic[heroID].criticalRate.ToString("f2") + "%)");

        //攻击力需要，显示宠物技能加成属性
        SetAttrValue_ClampIndex(6, "gongji", string.Empty + GenerateAttrValueWithPet(petInfo,BuffLogic_AttrChangeType.Attack, heroProperty.attack));
        SetAttrValue_ClampIndex(7, "baojishanghai", string.Empty + HeroInfo.Instance().heroProperDic[heroID].critDam );
        SetAttrValue_ClampIndex(8, "zhaohuanlengque", HeroInfo.Instance().heroProperDic[heroID].summonCD.ToString() + " S");
        SetAttrValue_ClampIndex(9, "fukongxiaohao", HeroInfo.Instance().heroProperDic[heroID].mpCost_Float_Display.ToString() + " MP/S");

        heroDesc_UIlabel.text = Localization.Get(HeroInfo.Instance().heroProperDic[heroID].heroDesc);

        Update_UpgradeCost();
    }

    private float GenerateAttrValueWithPet(SinglePetInfo pet,BuffLogic_AttrChangeType attrType,float fSrcValue)
    {
        // With no pet the source value passes through. Otherwise the pet's GetSpecialSkillAddAttr
        // decides the adjusted value for that attribute type.
        if (pet == null) { return fSrcValue; }

        return pet.GetSpecialSkillAddAttr(attrType, fSrcValue);
    }

    /// <summary>
    /// 更新宠物信息
    /// </summary>
    private void SetPetInfo()
    {
		// The field is kept for OnClickUnEquipPet and OnClickShowPetDetail.
		petID = HeroInfo.Instance().heroProperDic[heroID].petID;

		// A petID of 0 is treated as no pet. The sub-panel is then chosen by whether the player
		// owns any pet at all.
		if ( petID == 0 ) {			//英雄没有装备宠物
			trUnEquipPet.gameObject.SetActive( true );
			trEquipPet.gameObject.SetActive(false);

            if (CheckCanEquipedPetWhenNotEquiped())
            {
				trUnUnEquipPet.gameObject.SetActive(true);
				trUnNoEquipPet.gameObject.SetActive(false);
            }
            else
            {
				trUnUnEquipPet.gameObject.SetActive(false);
				trUnNoEquipPet.gameObject.SetActive(true);
			}
			return;
        }
       
        //英雄装备了宠物
		trUnEquipPet.gameObject.SetActive( false );
		trEquipPet.gameObject.SetActive(true);

        // The icon sprite is assigned through OnLoadItemAtlas once FindAtlasBySpriteName supplies
        // the atlas.
        IconSet.Instance().FindAtlasBySpriteName(PetConfig.dic[petID].petIcon, petIcon_UIsprite, OnLoadItemAtlas);
		// The frame sprite name is built from the rank, so rank 3 gives "Pet_Frame3".
		petFrame_UIsprite.spriteName = "Pet_Frame" + PetInfo.Instance().petInfoDic[petID].petRank.ToString();
		petName_UIlabel.text = Localization.Get( PetConfig.dic[petID].petName );
		ToolsUseful.SetQualityColor( PetInfo.Instance().petInfoDic[petID].petRank, petName_UIlabel, ToolsUseful.QualityColorType.Pet  );
		petLevel_UIlabel.text = "Lv." + PetInfo.Instance().petInfoDic[petID].petLevel;
		_lstPetStar.RegenerateStarList( PetInfo.Instance().petInfoDic[petID].petStar );
	}

    /// <summary>
    /// When nIndex equals the list count, a new line is created with a localized name and the
    /// value. Otherwise the line at nIndex is reused and only its value is replaced, so a name is
    /// set only on creation.
    /// </summary>
    Elem_AttrShowLine SetAttrValue_ClampIndex(int nIndex, string strAttrNameKey, string strValue)
    {
        Elem_AttrShowLine attrLine = null;
        if (_lstAttrs.ElemCount() == nIndex)
        {
            attrLine = _lstAttrs.CreateAndAddItem(_prefabAttrLine, null).GetComponent<Elem_AttrShowLine>();
            attrLine.SetLineData(Localization.Get(strAttrNameKey), strValue, false);
            return attrLine;
        }

        attrLine = _lstAttrs.GetItemAt(nIndex).GetComponent<Elem_AttrShowLine>();
        attrLine.SetValue(strValue,false);
        return attrLine;
    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }
	
	/// <summary>
	/// 请求装备宠物后，回调函数
	/// </summary>
	void AfterClickEquipPet(int _petID){
		// Removing the handler before adding it keeps AfterEquipPet subscribed at most once, even
		// if equip is chosen several times before a reply.
		PetInfo.Instance()._event.Pet_Changeed_Owner_Network_Event -= AfterEquipPet;
		PetInfo.Instance()._event.Pet_Changeed_Owner_Network_Event += AfterEquipPet;
		// Asks for the chosen pet to be held by this hero. OnClickUnEquipPet uses the same call
		// with hero id 0.
		PetInfo.Instance().Req_HoldOff(_petID, heroID);
	}
	
    /// <summary>
    /// 装备宠物后的更新列表
    /// </summary>
    void AfterEquipPet()
    {
		// The handler is one-shot: it unsubscribes itself on the first owner-change event after an
		// equip request.
		PetInfo.Instance()._event.Pet_Changeed_Owner_Network_Event -= AfterEquipPet;

        //刷新列表
        SetHeroAttribute();
        SetPetInfo();
		
		if (_edChangedPet != null) {  //重新穿戴，取下宠物后回调的函数
			_edChangedPet.Execute();
		}
	}
	
	private bool CheckCanEquipedPetWhenNotEquiped(){
		// Returns true when the player owns at least one pet, whichever hero holds it.
		if( PetInfo.Instance().petInfoDic.Count > 0 ){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 点击取下宠物-按钮
	/// </summary>
	public void OnClickUnEquipPet(){
		// Passes 0 as the hero id. The reply arrives as Pet_Changeed_Owner_Network_Event, which
		// OnPetChangedOwner answers by re-running Init.
		PetInfo.Instance().Req_HoldOff(petID, 0);
	}
	
	/// <summary>
	/// 点击穿戴宠物按钮
	/// </summary>
	public void OnClickEquipPet(){
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_PETCHOOSE);
		PetChooseFrame petChooseFrame = (PetChooseFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_PETCHOOSE);
		// The frame is shown before it is fetched and initialized. AfterClickEquipPet receives the
		// id of the pet the player picks.
		petChooseFrame.InitFrame(heroID, AfterClickEquipPet);
	}
	
	#endregion
	
	#region ONCLICK - 点击相关函数
	
	//点击英雄升级按钮
	public void OnBnClickUpgrade() {
		
		// Applies the same level and gold checks as OnClickHeroLevelup, but shows a different
		// message key when the level check fails.
		if( PlayerInfo.Instance().playerLevel <= HeroInfo.Instance().heroProperDic[heroID].level ) {
			MessageBox.instance.ShowMessage( Localization.Get("tishi_jididengjibuzu_yingxiong"), 2.0f );
			return;
		}
		
		int nCurGold = BankInfo.Instance().GetReourceValueByID((int)CURRENCYTYPE.CURRENCY_GOLD);
		if( nCurGold < HeroInfo.Instance().heroProperDic[heroID].GetUpgradeNeedConsume() ) {	//计算金币，不足则弹出消息框
			
			 ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
			return;
		}
		HeroInfo.Instance().Seq_HeroLevelUp(heroID);
	}
	
	void OnPetChangedOwner(){
		Init( heroID );
	}
	
	#endregion
	
	/// <summary>
	/// 查看宠物详情
	/// </summary>
	public void OnClickShowPetDetail(){
		(CommonUIManager.Instance.GetFrame( ID_FRAME.ID_CHARACTERDETAIL ) as CharacterDetailFrame).Hide();
		
		CommonUIManager.Instance.ShowUI( ID_FRAME.ID_FRAMEPETGRADE );
		FramePetGrade framePet = (CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETGRADE) as FramePetGrade);
		// Records the character detail frame as the one the pet frame returns to, before the back
		// button and pet data are set up.
		framePet.lastFrame_Id = ID_FRAME.ID_CHARACTERDETAIL;
		framePet.SetBackBtn();
		framePet.InitUpdatePet( petID );
	}

    private void Update_Power()
    {
        // Power is recalculated on each refresh through GeneratePower rather than stored.
        int nPower = HeroInfo.Instance().heroProperDic[heroID].GeneratePower();
        heroPower_UIlabel.text = nPower + "";
    }

    private void Update_UpgradeCost()
    {
        int cost = HeroInfo.Instance().heroProperDic[heroID].GetUpgradeNeedConsume();
        heroLevelCost_UIlabel.text = cost + "";
    }
}
