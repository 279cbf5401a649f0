/*
 * Draws one cell of the pet list in one of three states and acts on a click by state. UpdatePet
 * resets the state to Locked, sets the name and its colour, and hides the optional parts. It then
 * branches on whether PetInfo holds the pet. Owned pets show level, stars, rank frame, icon and a
 * deployed mark. Others show a grey icon and piece progress, and become CanUnlocked once enough
 * pieces are held. OnClickItem opens the pet, shows where to get its pieces, or confirms the gold
 * cost and requests activation.
 */
using UnityEngine;

public class Elem_PetListItem : UIControl_ListItemBase
{
    public Transform _LockedRoot;
    public Transform _UnLockedRoot;

    public UISprite _spPetHeadIcon;
    public UILabel _lbLev;
    public UISprite _spFrame;

    public UILabel _lbName;
    public Elem_UpgradeStarsList _lstStar;
    public UIProgressBar _pbSuiPian;
    public UILabel _pbLabel;
    public Transform _trEquiped;

    public enum State
    {
        Unlocked = 0,           // 解锁的
        Locked = 1,             // 未解锁的
        CanUnlocked= 2,         // 碎片已经足够，可以解锁了
    }

    State _curState = State.Locked;
    /// <summary>
    /// Set to 0 when the pet config is missing.
    /// </summary>
    int _nPetID = 0;
    public int PetId
    {
        get { return _nPetID; }
    }

    public bool IsCanUnlock
    {
        get { return _curState == State.CanUnlocked; }
    }

    public void UpdatePet(int nPetID)
    {
        // Reset first so a reused cell never keeps the state of a previous pet.
        _curState = State.Locked;
        if (!PetConfig.dic.ContainsKey(nPetID))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到宠物配置，ID=" + nPetID);
            _nPetID = 0;
            return;
        }
        _nPetID = nPetID;
        PetConfig config = PetConfig.dic[nPetID];

        UpdatePet_Common(nPetID, config);

		if (PetInfo.Instance().petInfoDic.ContainsKey(nPetID))
        {
			UpdatePet_UnLocked(nPetID, config);
		}
        else
        {
			UpdatePet_Locked(nPetID, config);
		}
    }

    public void OnClickItem()
    {
        switch (_curState)
        {
            // Hides the pet list frame, then opens the chosen pet in the common frame.
            case State.Unlocked:
                FramePetList framePetList = (FramePetList)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETLIST);
                if (framePetList != null)
				    framePetList.Hide();
                CommonUIManager.Instance.commonFrame.OnBnClickPetItem(_nPetID);
                break;
            // The route frame is told to return to the pet list. The callback turns a piece item
            // id into the localized text of its first obtain route.
            case State.Locked:
                // 显示碎片的获取途径
                CommonUIManager.Instance.ShowUI(ID_FRAME.ID_PETPIECEROUTE);
                PetPieceRouteFrame petPieceRouteFrame = (PetPieceRouteFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_PETPIECEROUTE);
                petPieceRouteFrame.lastFrame_Id = ID_FRAME.ID_FRAMEPETLIST;
              
                int nItemId = PetConfig.dic[_nPetID].petPieceItemID;
                int nKeepCount = PetInfo.Instance().GetActivePieceCount(_nPetID);
                string strName = Localization.Get(PetConfig.dic[_nPetID].petName);
                petPieceRouteFrame.InitPetPiece(nItemId, strName, nKeepCount, value => {
                    return Localization.Get(PetInfo.Instance().GetPetObtainRouteKey(  ItemConfig.dic[value].obtainRoute[0] ));
                });
                break;
            // The gold cost sums the first petActiveStarLevel entries of petStarConsumption. A
            // level of 2 with a table starting 100, 300 gives 400.
            case State.CanUnlocked:
                int nPetActivedStarLevel;
                if (PetConfig.dic.ContainsKey(_nPetID))
                {
                    nPetActivedStarLevel = PetConfig.dic[_nPetID].petActiveStarLevel;
                    int nTotalCoin = 0;
                    for (int i = 0; i < nPetActivedStarLevel; i++)
                    {
                        nTotalCoin += PetConfig.dic[_nPetID].petStarConsumption[i];
                    }

                    string strContent = string.Format(Localization.Get("juexingxuyaoxiaohaoXJinbi_pet"), nTotalCoin);
                    ChooseWarningFrame.MessageBox(Localization.Get("tishi"), strContent
                        , () =>{
                            // Gold is checked when the player confirms, not when the prompt opens.
                            if (BankInfo.Instance().bankItemDic[BankItemID.Gold].value < nTotalCoin)
                            {
                                ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
                                return;
                            }
                            PetInfo.Instance().Req_Actived(_nPetID);
                        });

                }
                break;
        }
    }



    /// <summary>
    /// Pets not held use quality 0, which falls to the white name with black outline.
    /// </summary>
    void UpdatePet_Common(int nPetID, PetConfig config)
    {
		_lbName.text = Localization.Get(config.petName );

        // 名称颜色
        Color nameColor = Color.white;
        Color outLineColor = Color.black;
        if (PetInfo.Instance().petInfoDic.ContainsKey(nPetID))
        {
            GetNameTextColor(PetInfo.Instance().petInfoDic[nPetID].petRank, ref nameColor, ref outLineColor);
        }
        else
        {
            GetNameTextColor(0, ref nameColor, ref outLineColor);
        }

        _lbName.color = nameColor;
        _lbName.effectColor = outLineColor;

        // 无论是否解锁，都要隐藏
        _lbLev.gameObject.SetActive(false);
        _lstStar.gameObject.SetActive(false);
        _pbSuiPian.gameObject.SetActive(false);
        _trEquiped.gameObject.SetActive(false);
    }

    void UpdatePet_UnLocked(int nPetID, PetConfig config)
    {
        _curState = State.Unlocked;
        SinglePetInfo petInfo = PetInfo.Instance().petInfoDic[nPetID];
        // hero等级
        _lbLev.gameObject.SetActive(true);
        _lbLev.text = string.Format(Localization.Get("dengjiEnglish"), petInfo.petLevel);

        // hero星级
        _lstStar.gameObject.SetActive(true);
        _lstStar.RegenerateStarList(petInfo.petStar);

        //  hero 的框架
        string strRankSpriteName = "Pet_Frame" + petInfo.petRank;
        _spFrame.spriteName = strRankSpriteName;

        // 图标
        IconSet.Instance().FindAtlasBySpriteName(config.petIcon, _spPetHeadIcon, HeadIconLoaded);

        // A heroId above 0 shows the deployed mark.
        if (petInfo.heroId > 0)
        {
            // 显示出战
            _trEquiped.gameObject.SetActive(true);
        }
 
    }

    void UpdatePet_Locked(int nPetID, PetConfig config)
    {
        _curState = State.Locked;
		_spFrame.spriteName = "Pet_Frame0";

		// 灰色图标
        IconSet.Instance().FindAtlasBySpriteName("Un" + config.petIcon, _spPetHeadIcon, HeadIconLoaded);

        // 碎片进度条
        _pbSuiPian.gameObject.SetActive(true);

        // 当前碎片的数量，已经激活的需要数量
        int nActivedStar;
        int nActivedNum;
        int nHavedPiece;
        nActivedStar = config.petActiveStarLevel;
        nActivedNum = PetInfo.Instance().GetActivePieceCount(nPetID);
        nHavedPiece = TreasureInfo.Instance().GetItemCount(config.petPieceItemID);

        // The cast makes this float division: 12 of 30 pieces gives 0.4 and the text "12/30".
        _pbSuiPian.value = (float) nHavedPiece/nActivedNum;
        _pbLabel.text = nHavedPiece + "/" + nActivedNum;

        // 是否可以解锁
        if ( nHavedPiece >= nActivedNum)
        {
            _curState = State.CanUnlocked;
            Debug.Log("<color=yellow>[ToDo]</color>---可以被激活，这里可能加些特效什么的", this);
        }
    }


    /// <summary>
    /// Called when the icon atlas lookup ends. A null atlas hides the icon; otherwise the atlas and
    /// sprite name go onto _spPetHeadIcon.
    /// </summary>
    void HeadIconLoaded(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        if (atlas == null)
        {
            _spPetHeadIcon.gameObject.SetActive(false);
            return;
        }
        _spPetHeadIcon.gameObject.SetActive(true);
        _spPetHeadIcon.atlas = atlas;
        _spPetHeadIcon.spriteName = spriteName;
    }

    /// <summary>
    /// Qualities 2 to 5 get their own name and outline colours; any other value, including 0 and 1,
    /// gets white with black outline.
    /// </summary>
    void GetNameTextColor(int nQuality, ref Color nameColor, ref Color outLineColor)
    {
        switch (nQuality)
        {
            case 2:
                {
                    nameColor = ColorFactory.GetColor(ColorName.CustomGreen);
                    outLineColor = ColorFactory.GetColor(ColorName.GreenOutLine);
                }
                break;
            case 3:
                {
                    nameColor = ColorFactory.GetColor(ColorName.CustomBlue);
                    outLineColor = ColorFactory.GetColor(ColorName.BlueOutLine);
                }
                break;
            case 4:
                {
                    nameColor = ColorFactory.GetColor(ColorName.CustomPurple);
                    outLineColor = ColorFactory.GetColor(ColorName.PurpleOutLine);
                }
                break;
            case 5:
                {
                    nameColor = ColorFactory.GetColor(ColorName.CustomOrange);
                    outLineColor = ColorFactory.GetColor(ColorName.OrangeOutLine);
                }
                break;
            default:
                {
                    nameColor = ColorFactory.GetColor(ColorName.White);
                    outLineColor = ColorFactory.GetColor(ColorName.Black);
                }
                break;
        }
    }

}
