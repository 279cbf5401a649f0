/*
 * Fills the stage detail panel for one stage ID from CopyInfo's per-player progress and
 * CopyConfig's static table, and routes its buttons to play, hero selection, sweeping, buying
 * extra attempts and the star challenge. SetStageInfo stores the ID and calls InitStageDetail,
 * which later refreshes reuse; it also rebinds CopyInfo's daily-count event so the attempt label,
 * sweep button and buy button follow count changes. Sweeps and hero loading are asynchronous: a
 * handler is subscribed to a NetWorkCallBack event, the request is sent with the wait circle
 * shown, and the handler unsubscribes itself, hides the circle and deserializes the protobuf
 * reply. Start and OnDestroy pair the subscription to VIPManager's reset-attempts response.
 */
using UnityEngine;
using sysaria;
using System.IO;
using ProtoBuf;
using DataFormat;

/// <summary>
/// the script on the gameobject UI_PVEStage_Detail
/// </summary>
public class StageDetailFrame : IFrame {

	/// <summary>
	/// Key into both CopyInfo.copyInfoDic and CopyConfig.dic; it is set only through SetStageInfo
	/// and read by every handler, so those handlers rely on SetStageInfo having run first.
	/// </summary>
	private int stageID;

	/// <summary>
	/// object to control the display of widget charallengeStar_Button
	/// </summary>
	public Transform trChallangeStarBtn;
	/// <summary>
	/// object to control the display of widget saodang_Button
	/// </summary>
	public Transform trWipeBtn;
    /// <summary>
    /// Shown by Init_BtnBuyTimes only when no attempts remain and today's purchase limit has not
    /// been reached.
    /// </summary>
    public Transform _btnBuyTimes;

    /// <summary>
    /// Multi-sweep button; UpdateWipeTen disables it and greys it out when the clamped sweep count
    /// is zero.
    /// </summary>
    public UIButton _btnWipeTen;
    /// <summary>
    /// Shows the number of sweeps the multi-sweep button will run, from 0 to 10.
    /// </summary>
    public UILabel _lbWipeTen;

	/// <summary>
	/// the stars of copy stage
	/// </summary>
	public Transform[] stageStars;
	/// <summary>
	/// the localize component controlling the stage's name display
	/// </summary>
	public UILocalize StageName_UIlocalize;
	/// <summary>
	/// the localize component controlling the description display of stage
	/// </summary>
	public UILocalize StageDescription_UIlocalize;
	/// <summary>
	/// the component controlling the display of the  cost of playing a single stage
	/// </summary>
	public UILabel singleCost_UIlabel;
	/// <summary>
	/// the numeric of current actual times
	/// </summary>
	public UILabel currentTimes_UIlabel;
	/// <summary>
	/// the numeric of max challenging times
	/// </summary>
	public UILabel maxTiems_UIlabel;
	/// <summary>
	/// the recomand battle power of copy stageral
	/// </summary>
	public UILabel recommandPower_UIlabel;
	/// <summary>
	/// the best player's name of the stage
	/// </summary>
	public UILabel bestPlayerName_UIlabel;
	/// <summary>
	/// the texture display the best player's icon
	/// </summary>
	public UISprite _heroNone;
    /// <summary>
    /// Shown instead of _heroNone when the stage has a recorded best player, initialised with that
    /// player's hero and frame IDs.
    /// </summary>
    public Elem_HeroIconCircle _heroIcon;
	/// <summary>
	/// the best score of the stage
	/// </summary>
	public UILabel recordScore_UIlabel;
	/// <summary>
	/// wipe cost
	/// </summary>
	public UILabel wipeCost_UIlabel;

	/// <summary>
	/// the informations of dropItems
	/// </summary>
	public DropItem[] dropItems;

	/// <summary>
	/// the current daily play count's normal color
	/// </summary>
	public Color normalCurrentTimeColor;
	
	/// the result of wipe
	private sweeping_intdung_resp wipeResultAck;
	
	/// <summary>
	/// Sets the stage to display.
	/// </summary>
	public void SetStageInfo (int _stageID) {
		// InitStageDetail reads everything through this ID, so it has to be assigned before the
		// call.
		stageID = _stageID;
		InitStageDetail();
	}


	/// <summary>
    /// Inits the name of the stage and description of the stage
	/// </summary>
	private void InitStageDetail () {

        // Progress widgets are updated only when the player has an entry for this stage; otherwise
        // they are left unchanged.
        if (CopyInfo.Instance().copyInfoDic.ContainsKey(stageID))
        {
            // A null or empty best-player name means there is no record yet, so a placeholder text
            // and the empty hero sprite are shown instead of the hero icon.
            if (CopyInfo.Instance().copyInfoDic[stageID].bestPlayerName == null
                || CopyInfo.Instance().copyInfoDic[stageID].bestPlayerName == string.Empty)
            {
                bestPlayerName_UIlabel.text = "尚未产生";
                _heroNone.gameObject.SetActive(true);
                _heroIcon.gameObject.SetActive(false);
            }
            else
            {
                bestPlayerName_UIlabel.text = CopyInfo.Instance().copyInfoDic[stageID].bestPlayerName;
                _heroNone.gameObject.SetActive(false);
                _heroIcon.gameObject.SetActive(true);
                _heroIcon.Init(CopyInfo.Instance().copyInfoDic[stageID].bestPlayerHeroID
                    , CopyInfo.Instance().copyInfoDic[stageID].bestPlayerFrameID);
            }

            recordScore_UIlabel.text = CopyInfo.Instance().copyInfoDic[stageID].recordScore.ToString();

            int nCurrentTimes = CopyInfo.Instance().copyInfoDic[stageID].currentTimes;
            currentTimes_UIlabel.text = nCurrentTimes.ToString();
            // Recomputes the multi-sweep button from the same remaining count, e.g. 14 left gives
            // a 10-sweep button and 3 left gives a 3-sweep button.
            UpdateWipeTen(nCurrentTimes);

            // Reset to the normal colour first; it is turned red further down only when the count
            // is zero, so red from a previous stage does not carry over.
            currentTimes_UIlabel.color = normalCurrentTimeColor;

            for (int i = 0; i < stageStars.Length; i++)
            {
                // Star i is lit when i <= stars - 1, i.e. the first "stars" slots; with stars = 2
                // and three slots, slots 0 and 1 show and slot 2 hides.
                if (i <= CopyInfo.Instance().copyInfoDic[stageID].stars - 1)
                {
                    stageStars[i].gameObject.SetActive(true);
                }
                else
                {
                    stageStars[i].gameObject.SetActive(false);
                }
            }



            // Sweep and star-challenge buttons are offered only once the stage has been cleared.
            if (CopyInfo.Instance().copyInfoDic[stageID].isCleared)
            {
                trWipeBtn.gameObject.SetActive(true);
                trChallangeStarBtn.gameObject.SetActive(true);
            }
            else
            {
                trWipeBtn.gameObject.SetActive(false);
                trChallangeStarBtn.gameObject.SetActive(false);
            }
        }
		
		if(CopyConfig.dic.ContainsKey(stageID)){
			StageName_UIlocalize.key = CopyConfig.dic[stageID].copyNameKey;
			// Re-enabling the object after changing the key makes UILocalize apply the new text,
			// since it localizes when enabled.
			StageName_UIlocalize.gameObject.SetActive(false);
			StageName_UIlocalize.gameObject.SetActive(true);
			
			StageDescription_UIlocalize.key = CopyConfig.dic[stageID].copyDesc;
			StageDescription_UIlocalize.gameObject.SetActive(false);
			StageDescription_UIlocalize.gameObject.SetActive(true);
			
			// Only the first entry of copyNeedGamePoint and copyFightPower is shown; that same
			// first energy entry is what OnBnClickPlay and OnClickShowChooseHero check against.
			singleCost_UIlabel.text = CopyConfig.dic[stageID].copyNeedGamePoint[0].ToString();
			maxTiems_UIlabel.text = CopyConfig.dic[stageID].copyLimitTime.ToString();
			recommandPower_UIlabel.text = CopyConfig.dic[stageID].copyFightPower[0].ToString();
			wipeCost_UIlabel.text = CopyConfig.dic[stageID].copySweepConsume.ToString();
		
			
		
			// Slots beyond the number of configured drop items are hidden; e.g. 5 slots and 3 item
			// IDs show slots 0 to 2 and hide 3 and 4.
			for(int i = 0; i < dropItems.Length; i ++){
				if(i < CopyConfig.dic[stageID].copyItemId.Length){
					dropItems[i].itemIcon_UIsprite.gameObject.SetActive(true);
					dropItems[i].itemFrame_UIsprite.gameObject.SetActive(true);
				}else{
					dropItems[i].itemIcon_UIsprite.gameObject.SetActive(false);
					dropItems[i].itemFrame_UIsprite.gameObject.SetActive(false);
				}
			}
			
			// dropItems is indexed directly by the item position, so it needs at least as many
			// slots as copyItemId has entries. IDs missing from ItemConfig leave their slot
			// visible but untouched; the icon atlas is found asynchronously and applied in
			// OnShowIcons, and the frame sprite name is built from the quality, e.g. quality 3
			// gives "Equipment_Frame3".
			for(int i = 0; i < CopyConfig.dic[stageID].copyItemId.Length; i ++){
				if(ItemConfig.dic.ContainsKey(CopyConfig.dic[stageID].copyItemId[i])){
					IconSet.Instance().FindAtlasBySpriteName(ItemConfig.dic[CopyConfig.dic[stageID].copyItemId[i]].itemIcon.ToString(), dropItems[i].itemIcon_UIsprite, OnShowIcons);
					dropItems[i].itemFrame_UIsprite.spriteName = "Equipment_Frame"+ItemConfig.dic[CopyConfig.dic[stageID].copyItemId[i]].itemQuality.ToString();
				}
			}
		}
		
		// Zero remaining attempts is flagged in red.
		if(CopyInfo.Instance().copyInfoDic[stageID].currentTimes == 0){
			currentTimes_UIlabel.color = Color.red;
		}
		
		//add event
		CopyInfo.Instance().Daily_Count_Change_Event = null;
		// The event is cleared before adding the handler so repeated InitStageDetail calls,
		// including refreshes after a reset, leave exactly one subscription; this also drops any
		// other listener on that event.
		CopyInfo.Instance().Daily_Count_Change_Event += OnChangeCurrentDailyCount;

        // Decides the buy-attempts button from the same copyInfoDic entry read above.
        Init_BtnBuyTimes();
	}

    /// <summary>
    /// 初始化按钮的状态。
    /// </summary>
    void Init_BtnBuyTimes()
    {
        CopyConfig config = CopyConfig.dic[stageID];
        // Stages of type TUJIAN1 use the HERO purchase category and all others NORMAL; the
        // category selects the daily purchase limit.
        VIPBuyTypes type = config.copyType == (int)COPY_TYPE.TUJIAN1 ? VIPBuyTypes.HERO : VIPBuyTypes.NORMAL;
        int curCopyTimes = VIPManager.Instance.CopyTimes(stageID);
        int maxCopyTimes = VIPManager.Instance.GetTotalTimes(type);
        // Hidden while attempts remain or once today's purchases have reached the limit; e.g. 0
        // attempts left with 1 of 3 purchases used shows the button.
        if (CopyInfo.Instance().copyInfoDic[stageID].currentTimes > 0 || curCopyTimes >= maxCopyTimes)
        {
            _btnBuyTimes.gameObject.SetActive(false);
        }
        else 
        {
            _btnBuyTimes.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 点击购买次数按钮。
    /// </summary>
    public void OnBnClickBuyTimes()
    {
        //需要的星钻
        CopyConfig config = CopyConfig.dic[stageID];
        VIPBuyTypes type = (config.copyType == (int)COPY_TYPE.TUJIAN1) ? VIPBuyTypes.HERO : VIPBuyTypes.NORMAL;
        // The price depends on both the purchase category and the stage.
        int cost = VIPManager.Instance.GetPrice(type, stageID);
        int curCopyTimes = VIPManager.Instance.CopyTimes(stageID);
        int maxCopyTimes = VIPManager.Instance.GetTotalTimes(type);
        // At the limit no purchase dialog opens: a gold shortage gets the resource message,
        // otherwise the attempts message.
        if (curCopyTimes >= maxCopyTimes)
        {   
            if (BankInfo.Instance().GetReourceValueByID((int)ItemTypes.GOLD) < cost)
            {
                MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2.0f);
            }
            else
            {
                MessageBox.instance.ShowMessage(Localization.Get("shengyucishubuzu"), 2.0f);
            }
        }
        else
        {
            // Below the limit a confirmation dialog shows the cost and used/max purchases; only
            // confirming sends the reset request, whose reply arrives through
            // _event__eventOnClearCopyTimesResp.
            ChooseWarningFrame.MessageBox(new ChooseWarningFrameParam
                {
                    _strTitleKey = Localization.Get("tishi"), //温馨提示
                    _strContentKey = string.Format(Localization.Get("chongzhiguanqiaxuyaoXxingzuan"), cost), //重置关卡需要(花费的钻石)钻石
                    _strContentAcc = string.Format(Localization.Get("jinrikeyong"), curCopyTimes, maxCopyTimes), //今日可用次数(当前可用次数)/(最大可用次数)
                    _click_confirm_event = delegate
                    {
                        VIPManager.Instance.Req_ClearCopyTimes(stageID);
                    },
                    _nPannelDepth = 22
                });
        }
    }

    void Start()
    {
        // Paired with the removal in OnDestroy; the handler refreshes this panel when a reset
        // reply arrives.
        VIPManager.Instance._event._eventOnClearCopyTimesResp += _event__eventOnClearCopyTimesResp;
    }

    void OnDestroy()
    {
        // Clearing the shared daily-count event stops CopyInfo from calling into this destroyed
        // panel.
        CopyInfo.Instance().Daily_Count_Change_Event = null;
        VIPManager.Instance._event._eventOnClearCopyTimesResp -= _event__eventOnClearCopyTimesResp;
    }

    /// <summary>
    /// the response of clear copy time.
    /// </summary>
    /// <param name="stAck"></param>
    void _event__eventOnClearCopyTimesResp(player_vip_clear_copy_todtimes_resp stAck)
    {
        // Replies for other stages are ignored; a matching one reruns InitStageDetail to show the
        // new counts and buttons.
        if (stageID == (int)stAck.copyid)
        {
            InitStageDetail();
        }
    }

	/// <summary>
    /// Raises the show stage image event.
	/// </summary>
	/// <param name="atlas">Atlas.</param>
	/// <param name="spriteName">Sprite name.</param>
	/// <param name="sprite">Sprite.</param>
	private void OnShowIcons (UIAtlas atlas, string spriteName, UISprite sprite) {
		// Callback from IconSet.FindAtlasBySpriteName; the atlas is assigned before the sprite
		// name so the name resolves inside that atlas.
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}



	/// <summary>
    /// Raises the show hero icon event.
	/// </summary>
	/// <param name="assert">Assert.</param>
	/// <param name="arg">Argument.</param>
	private void OnShowHeroIcon (UnityEngine.Object assert, object arg) {
		// Expects arg to be the target UITexture and the loaded asset to be a Texture2D; both
		// casts throw otherwise.
		UITexture texture = (UITexture)arg;
		texture.mainTexture = (Texture2D)assert;
	}


	/// <summary>
    /// Raises the bn click show challenge star event.
	/// </summary>
	public void OnClickShowChallengeStar () {
		// The frame may be created asynchronously, so the stage ID is handed over in the callback
		// once it exists.
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHALLENGESTAR, AfterClickShowChallengeStar);
	}
	
	/// <summary>
    /// Afters the click show challenge star.
	/// </summary>
	public void AfterClickShowChallengeStar () {
		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHALLENGESTAR);
		if(null != frame){
			ChallengeStarFrame cStarFrame = frame as ChallengeStarFrame;
			cStarFrame.SetStageInfo(stageID);
		}
	}


	/// <summary>
    /// Raises the bn click play event.
	/// </summary>
	public void OnBnClickPlay () {
        // Energy is checked before attempts, so when both are short only the resource message
        // appears.
        if (BankInfo.Instance().EnergyCrystal.value < CopyConfig.dic[stageID].copyNeedGamePoint[0])
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2.0f);
            return;
        }

        if (CopyInfo.Instance().copyInfoDic[stageID].currentTimes <= 0)
        {
            MessageBox.instance.ShowMessage(Localization.Get("shengyucishubuzu"), 2.0f);
            return;
        }

		// The chosen stage and a star value of 1 are stored globally for the battle flow started
		// below, then this panel hides.
		CopyInfo.Instance().currentDungeonID = stageID;
		CopyInfo.Instance().currentDungeonStar = 1;
		CharacterChooseFrameManager.Instance().EnterngeonProcess();
		Hide();
	}



	/// <summary>
    /// Raises the bn click show choose hero event.
	/// </summary>
	public void OnClickShowChooseHero () {
        // isBtnNotWork is the shared input lock set by DisableBtn during pending requests; taps
        // are ignored while it holds.
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;
        
        if (BankInfo.Instance().EnergyCrystal.value < CopyConfig.dic[stageID].copyNeedGamePoint[0])
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2.0f);
            return;
        }

        // If hero data is already fetched the chooser opens at once; otherwise GetAllHero requests
        // it and OnShowChooseHero opens the chooser when getAllHero_Event fires.
        if (PublicHolder.Instance.GlobalData.isGetHeroInfo)
        {
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARCHOOSEFRAME, AfterClickChooseHero);
        }
        else
        {
            // Removing before adding keeps a single subscription if the button is pressed again
            // while the request is pending.
            GlobalDelegate.Instacne().getAllHero_Event -= OnShowChooseHero;
            GlobalDelegate.Instacne().getAllHero_Event += OnShowChooseHero;

            GetAllHero();
        }

		// Set immediately, even when the chooser only opens after the hero reply.
		CopyInfo.Instance().currentDungeonID = stageID;
		CopyInfo.Instance().currentDungeonStar = 1;
	}

    private void OnShowChooseHero()
    {
        // One-shot: it unsubscribes before opening so later hero loads do not reopen the chooser.
        GlobalDelegate.Instacne().getAllHero_Event -= OnShowChooseHero;
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARCHOOSEFRAME, AfterClickChooseHero);
    }

	/// <summary>
    /// shown when player choose the role.
	/// </summary>
	private void AfterClickChooseHero () {

        // The common menu button is hidden when the previous frame was the pet-piece route or item
        // detail.
        if (CommonUIManager.Instance.commonFrame.lastFrameID == ID_FRAME.ID_PETPIECEROUTE ||
            CommonUIManager.Instance.commonFrame.lastFrameID == ID_FRAME.ID_ITEMDETAIL)
        {
            CommonUIManager.Instance.commonFrame.HideMenuBtn();
        }

		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARCHOOSEFRAME);
		if (null != frame) {
            // The chooser is put into normal mode and its back button is pointed at this stage
            // detail frame before this panel hides.
            CharacterChooseFrameManager.Instance().gameMode = CharacterChooseFrameManager.GameMode.Normal;

			CharacterChooseFrame characterChooseFrame = frame as CharacterChooseFrame;
			frame.lastFrame_Id = ID_FRAME.ID_STAGEDETAIL;
			frame.SetBackBtn();

			Hide();
		}
	}




	////////////////////////  get all hero start  /////////////////////////////



	/// <summary>
    /// Gets all hero.
	/// </summary>
	public void GetAllHero () {
		// The handler is replaced rather than stacked; OnGetAllHero removes it again when the
		// reply arrives.
		PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event -= OnGetAllHero;
		PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event += OnGetAllHero;
		
		PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
		// The reply comes back through Callback_GetAllHero_Event with a success flag and the raw
		// buffer.
		ClientProvider.ClientAssistant.Instance().GetAllHero((uint)PlayerInfo.Instance().playerId);
	}


	/// <summary>
    /// Gets all hero.
	/// </summary>
	/// <param name="isSuccess">If set to <c>true</c> is success.</param>
	/// <param name="_buffer">_buffer.</param>
	private void OnGetAllHero (bool isSuccess, byte[] _buffer) {
		// Unsubscribing and hiding the wait circle come before the success check so a failed reply
		// still cleans up; on failure isGetHeroInfo stays false and getAllHero_Event does not
		// fire.
		PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event -= OnGetAllHero;
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		if(!isSuccess)
			return;
		
		// The buffer holds a protobuf-net serialized getallhero_resp.
		MemoryStream stream = new MemoryStream(_buffer);
		getallhero_resp data = Serializer.Deserialize<getallhero_resp>(stream);
			
		foreach(getallhero_item item in data.herolist){

			int weaponID = 0;
			
			// Every weapon is registered under its owning hero, but only the first weapon's id
			// goes into HeroProperty; a hero without weapons gets 0.
			if(item.weaponvect.Count > 0){
				for (int i = 0; i < item.weaponvect.Count; i++) {
					WeaponInfo.Instance().AddWeapon((int)item.weaponvect[i].id,(int)item.weaponvect[i].equipid,(int)item.weaponvect[i].level,(int)item.heroid);
				}
				weaponID = (int)item.weaponvect[0].id;
			}
			
			
			HeroProperty hero = new HeroProperty((int)item.id,(int)item.heroid,(int)item.herotype,(int)item.star,(int)item.rank,(int)item.exp,
			                                     (int)item.level,(int)item.suit_1,(int)item.suit_2,(int)item.suit_3,(int)item.suit_4,(int)item.suit_5,(int)item.suit_6,
			                                     item.isfight == 1 ? true : false,
			                                     weaponID,0,item.petitem,item.skillvect);
			// Keyed by heroid, so a later entry with the same heroid overwrites an earlier one.
			HeroInfo.Instance().heroProperDic[(int)item.heroid] = hero;

			
			
			Debug.Log("the hero id is " + item.id);
			Debug.Log("the suit 1 is  " + item.suit_1);
		}

        // Marked loaded so OnClickShowChooseHero skips the request next time, then any waiting
        // listener is notified.
        PublicHolder.Instance.GlobalData.isGetHeroInfo = true;

        if (GlobalDelegate.Instacne().getAllHero_Event != null)
        {
            GlobalDelegate.Instacne().getAllHero_Event();
        }
	}

	////////////////////////  get all hero end  /////////////////////////////






	public void OnClickWipe1 () {
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;

        // A single sweep needs energy for one sweep and at least one remaining attempt.
        if (BankInfo.Instance().EnergyCrystal.value < CopyConfig.dic[stageID].copySweepConsume)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2.0f);
            return;
        }

        if (CopyInfo.Instance().copyInfoDic[stageID].currentTimes <= 0)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_cishubuzu"), 2.0f);
            return;
        }

        // Locks the shared buttons until AfterClickWipe re-enables them, so a second sweep cannot
        // be sent while one is pending.
        PublicHolder.Instance.GlobalData.DisableBtn();

        PublicHolder.Instance.NetWorkCallBack.Callback_WipeResult_Event -= AfterClickWipe;
        PublicHolder.Instance.NetWorkCallBack.Callback_WipeResult_Event += AfterClickWipe;

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        // Sends the stage ID, the globally stored currentDungeonStar and a sweep count of 1.
        ClientProvider.ClientAssistant.Instance().WipeDungeon((uint)PlayerInfo.Instance().playerId, (uint)stageID, (uint)CopyInfo.Instance().currentDungeonStar, 1);
	}

    /// <summary>
    /// nCount is the number of sweeps, e.g. from CanWipeCount; energy must cover copySweepConsume
    /// times nCount, so cost 6 with 10 sweeps needs 60.
    /// </summary>
    public void OnClickWipe10(int nCount)
    {
        if (nCount <= 0)
            return;
        
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;

        if (BankInfo.Instance().EnergyCrystal.value < CopyConfig.dic[stageID].copySweepConsume * nCount)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2.0f);
            return;
        }

        PublicHolder.Instance.GlobalData.DisableBtn();

        PublicHolder.Instance.NetWorkCallBack.Callback_WipeResult_Event -= AfterClickWipe;
        PublicHolder.Instance.NetWorkCallBack.Callback_WipeResult_Event += AfterClickWipe;

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        ClientProvider.ClientAssistant.Instance().WipeDungeon((uint)PlayerInfo.Instance().playerId, (uint)stageID, (uint)CopyInfo.Instance().currentDungeonStar, (uint)nCount);
    }



	private void AfterClickWipe (bool isSuccess, byte[] _buffer) {

        // Cleanup runs before the success check so the wait circle and button lock are released
        // even on failure.
        PublicHolder.Instance.NetWorkCallBack.Callback_WipeResult_Event -= AfterClickWipe;

        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        PublicHolder.Instance.GlobalData.EnableBtn();

        if (!isSuccess)
            return;

		MemoryStream stream = new MemoryStream(_buffer);
		sweeping_intdung_resp data = Serializer.Deserialize<sweeping_intdung_resp>(stream);
		// ret 0 means success; any other value is passed on as a network message code.
		if(data.ret == 0){
			
			// Kept so AfterShowWipeFrame can hand it to the result frame once that frame exists.
			wipeResultAck = data;
            // Energy and the daily count are reduced by the number of sweep results the server
            // returned, not the number requested; e.g. 3 results at cost 6 deducts 18.
            BankInfo.Instance().ResetEnergyCrystal(BankInfo.Instance().EnergyCrystal.value - data.timesvect.Count * CopyConfig.dic[stageID].copySweepConsume);
            CopyInfo.Instance().ResetDailyCount(stageID, data.timesvect.Count);
			CommonUIManager.Instance.ShowUI(ID_FRAME.ID_WIPERESULT, AfterShowWipeFrame);
			
		}
		else{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(data.ret, 1.0f);
		}
	}




	private void AfterShowWipeFrame () {
		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_WIPERESULT);
		if(null != frame){
			WipeResultFrame wipeResult = frame as WipeResultFrame;
			wipeResult.InitResult(wipeResultAck);
		}
	}


	/// <summary>
    /// changes the current daily count display.
	/// </summary>
	void OnChangeCurrentDailyCount () {
		
		// Called through CopyInfo's daily-count event; refreshes only the count-dependent widgets
		// rather than the whole panel.
		int nCurrentTimes = CopyInfo.Instance().copyInfoDic[stageID].currentTimes;
        currentTimes_UIlabel.text = nCurrentTimes.ToString();
        UpdateWipeTen(nCurrentTimes);

		if(CopyInfo.Instance().copyInfoDic[stageID].currentTimes == 0){
			currentTimes_UIlabel.color = Color.red;
		}

        Init_BtnBuyTimes();
	}



	/// <summary>
    /// Raises the bn click hint event.
	/// </summary>
	public void OnClickHint () {
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_NORMALWARNING, AfterClickHint);
	}

	public void AfterClickHint () {
		// Shows the rule explanation from two localization keys once the warning frame is ready.
		NormalWarningFrame.ShowNormalWarningFrame("RuleExplain", "Rule_Explain_Content");
	}

	private void AfterEnterEndlessMode () {
		// Non-zero entries of heroTeamIDList are appended to the global HeroIDList; zero entries
		// are skipped.
		for(int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i ++){
			if(HeroInfo.Instance().heroTeamIDList[i] != 0){
				PublicHolder.Instance.GlobalData.HeroIDList.Add(HeroInfo.Instance().heroTeamIDList[i]);
			}
		}
		CopyInfo.Instance().isEndlessMode = true;
		Hide();
		
		//destroy all frames to save memory!
		CommonUIManager.Instance.CollectFrame();
		
		//jump to game scene.
		PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";
		// The target scene name and delay are stored globally before the Loading scene is loaded,
		// then the object pool is cleared.
		PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;
		Application.LoadLevel("Loading");
		ObjectPool.Instance().Clear();
	}


    /// <summary>
    /// Remaining attempts clamped to 0 to 10, set by UpdateWipeTen and exposed through
    /// CanWipeCount.
    /// </summary>
    private int _nWipeCount;
    //最大可以扫荡的次数，每次不得超过10:当前作为副本的次数。
    public int CanWipeCount {
        get { return _nWipeCount; }
    }

    /// 根据副本剩余计数显示扫荡按钮。
    private void UpdateWipeTen(int nLeftCount) {
        // E.g. 14 left gives 10, 3 gives 3 and a negative count gives 0; zero disables the button.
        _nWipeCount = Mathf.Clamp(nLeftCount, 0, 10);
        if (_nWipeCount == 0) {
            Button_Decorate.ButtonEnable(_btnWipeTen, false, ColorName.White, ColorName.Gray);
        }
        else {
            Button_Decorate.ButtonEnable(_btnWipeTen, true, ColorName.White, ColorName.Blue_Sky);
        }
        // The localized "WipeTen" text is a format string whose placeholder receives the clamped
        // count.
        _lbWipeTen.text = string.Format(Localization.Get("WipeTen"), _nWipeCount);
    }

}
