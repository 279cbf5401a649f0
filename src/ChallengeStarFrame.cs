/*
 * Panel for the star challenges of one stage. SetStageInfo stores the stage id and fills the
 * reward, recommended power, requirement and cost labels from CopyConfig and CopyInfo. The start
 * button checks energy crystals and attempts left, then records the target star in CopyInfo. It
 * then opens hero choice at once, or first fetches all heroes from the server. OnGetAllHero parses
 * that reply into WeaponInfo and HeroInfo, sets isGetHeroInfo and raises getAllHero_Event, which
 * OnShowChooseHero handles by showing the character choose frame.
 */
using UnityEngine;
using ClientProvider;
using System.IO;
using sysaria;
public class ChallengeStarFrame : IFrame
{

    int stageID;
    int subStageID;

    /// <summary>
    /// Holds two entries: entry 0 shows award index 1 and entry 1 shows award index 2 of the stage
    /// config arrays.
    /// </summary>
    public DropItem[] dropItems;
    public Transform[] trObtainedMark;
    public UILabel[] recommandPower_UIlabel;
    public UILabel[] requireCondition_UIlabel;

    public UILabel challengeCost_UIlabel;

    public Transform trBestScore;
    public UILabel bestScore_UIlabel;


    public void OnClickBackBtn()
    {
        Hide();
        CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
            
    }

    public void SetStageInfo(int _stageID)
    {
        stageID = _stageID;
        InitChallengeStar();
    }

    public void InitChallengeStar()
    {
        // The config arrays are read only at indices 1 and 2, one per star label.
        recommandPower_UIlabel[0].text = CopyConfig.dic[stageID].copyFightPower[1].ToString();
        recommandPower_UIlabel[1].text = CopyConfig.dic[stageID].copyFightPower[2].ToString();

        requireCondition_UIlabel[0].text = CopyConfig.dic[stageID].copyLevelPoint[1].ToString();
        requireCondition_UIlabel[1].text = CopyConfig.dic[stageID].copyLevelPoint[2].ToString();

        int item_id = CopyConfig.dic[stageID].copyLevelAwardId[1];
        if (ItemConfig.dic.ContainsKey(item_id))
        {
            // The frame sprite name is built from the item quality; for example, quality 3 gives
            // Equipment_Frame3.
            dropItems[0].itemFrame_UIsprite.spriteName = "Equipment_Frame" + ItemConfig.dic[item_id].itemQuality.ToString();
            IconSet.Instance().FindAtlasBySpriteName(ItemConfig.dic[CopyConfig.dic[stageID].copyLevelAwardId[1]].itemIcon, dropItems[0].itemIcon_UIsprite, OnShowIcons);
        }
        else
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到道具ID： " + item_id);
        }

        int count = CopyConfig.dic[stageID].copyLevelAwardNum[1];
        // A count of 0 or 1 leaves the label blank, so only stacks of two or more show a number.
        dropItems[0].itemCount_UILabel.text = count <= 1 ? string.Empty : count.ToString();

        item_id = CopyConfig.dic[stageID].copyLevelAwardId[2];

        if (ItemConfig.dic.ContainsKey(item_id))
        {
            dropItems[1].itemFrame_UIsprite.spriteName = "Equipment_Frame" + ItemConfig.dic[item_id].itemQuality.ToString();
            IconSet.Instance().FindAtlasBySpriteName(ItemConfig.dic[CopyConfig.dic[stageID].copyLevelAwardId[2]].itemIcon, dropItems[1].itemIcon_UIsprite, OnShowIcons);
        }
        else
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到道具ID： " + item_id);
        }

        count = CopyConfig.dic[stageID].copyLevelAwardNum[2];
        dropItems[1].itemCount_UILabel.text = count <= 1 ? string.Empty : count.ToString();


        // The star count decides the marks and the cost. Three stars shows both marks, the best
        // record from copyStarDic[3] and cost index 2. Two stars shows the first mark and cost
        // index 2. Anything else shows no marks.
        if (CopyInfo.Instance().copyInfoDic[stageID].stars == 3)
        {
            trBestScore.gameObject.SetActive(true);
            bestScore_UIlabel.text = CopyInfo.Instance().copyInfoDic[stageID].copyStarDic[3].bestRecord.ToString();

            trObtainedMark[0].gameObject.SetActive(true);
            trObtainedMark[1].gameObject.SetActive(true);

            challengeCost_UIlabel.text = CopyConfig.dic[stageID].copyNeedGamePoint[2].ToString();
        }
        else if (CopyInfo.Instance().copyInfoDic[stageID].stars == 2)
        {
            trObtainedMark[0].gameObject.SetActive(true);
            trObtainedMark[1].gameObject.SetActive(false);

            trBestScore.gameObject.SetActive(false);

            challengeCost_UIlabel.text = CopyConfig.dic[stageID].copyNeedGamePoint[2].ToString();

        }
        else
        {
            trObtainedMark[0].gameObject.SetActive(false);
            trObtainedMark[1].gameObject.SetActive(false);

            trBestScore.gameObject.SetActive(false);

            // Fewer than two stars (0 or 1) use index "stars" here, the same index that
            // OnClickShowChooseHero charges.
            challengeCost_UIlabel.text = CopyConfig.dic[stageID].copyNeedGamePoint[CopyInfo.Instance().copyInfoDic[stageID].stars].ToString();
        }
    }

    /// <summary>
    /// Shared by both reward icons; it sets whichever sprite it is handed, so each callback updates
    /// its own icon.
    /// </summary>
    void OnShowIcons(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public void OnClickShowChooseHero()
    {
        // Below 3 stars the cost index equals the current stars and the next star becomes the
        // target. For example, 1 star checks copyNeedGamePoint[1] and sets currentDungeonStar to
        // 2. At 3 stars it replays star 3 with cost index 2.
        if (CopyInfo.Instance().copyInfoDic[stageID].stars < 3)
        {
            if (BankInfo.Instance().EnergyCrystal.value < CopyConfig.dic[stageID].copyNeedGamePoint[CopyInfo.Instance().copyInfoDic[stageID].stars])
            {
                MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2f);
                return;
            }

            CopyInfo.Instance().currentDungeonStar = CopyInfo.Instance().copyInfoDic[stageID].stars + 1;
        }
        else
        {
            if (BankInfo.Instance().EnergyCrystal.value < CopyConfig.dic[stageID].copyNeedGamePoint[2])
            {
                MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2f);
                return;
            }
            CopyInfo.Instance().currentDungeonStar = 3;
        }

        // Attempts are checked after energy, so when both fail only the energy message shows.
        // currentDungeonStar is already set by this point.
        if (CopyInfo.Instance().copyInfoDic[stageID].currentTimes <= 0)
        {
            MessageBox.instance.ShowMessage(Localization.Get("shengyucishubuzu"), 2);
            return;
        }

        // Once hero data has been fetched, the stage id is stored and the choose process starts
        // with no server round trip.
        if (PublicHolder.Instance.GlobalData.isGetHeroInfo == true)
        {
            CopyInfo.Instance().currentDungeonID = stageID;
            CharacterChooseFrameManager.Instance().EnterngeonProcess();
            Hide();
            AfterClickChooseHero();
            return;
        }

        // Removing before adding keeps a single subscription even if the button is pressed again
        // before the reply arrives.
        GlobalDelegate.Instacne().getAllHero_Event -= OnShowChooseHero;
        GlobalDelegate.Instacne().getAllHero_Event += OnShowChooseHero;


        GetAllHero();
    }


    void OnShowChooseHero()
    {
        // Unsubscribes itself, so each request runs this handler once.
        GlobalDelegate.Instacne().getAllHero_Event -= OnShowChooseHero;
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARCHOOSEFRAME, AfterClickChooseHero, false);
    }

    void AfterClickChooseHero()
    {
        // The menu button is hidden when this panel was reached from the pet piece route or the
        // item detail frame.
        if (CommonUIManager.Instance.commonFrame.lastFrameID == ID_FRAME.ID_PETPIECEROUTE || CommonUIManager.Instance.commonFrame.lastFrameID == ID_FRAME.ID_ITEMDETAIL)
        {
            CommonUIManager.Instance.commonFrame.HideMenuBtn();
        }
        IFrame _stageDetailFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGEDETAIL);
        if (null != _stageDetailFrame)
        {
            _stageDetailFrame.Hide();
        }
        Hide();
    }

    public void GetAllHero()
    {
        // Remove-then-add keeps a single network handler across repeated requests.
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event -= OnGetAllHero;
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event += OnGetAllHero;
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        ClientAssistant.Instance().GetAllHero((uint)(PlayerInfo.Instance().playerId), true);
    }

    void OnGetAllHero(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event -= OnGetAllHero;
        // The wait circle is hidden before the success check, so a failed request clears it too.
        // On failure nothing else changes and getAllHero_Event is not raised.
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (isSuccess == false)
        {
            return;
        }

        MemoryStream ms = new MemoryStream(_buffer);
        getallhero_resp resp = ProtoBuf.Serializer.Deserialize<getallhero_resp>(ms);
        foreach (var item in resp.herolist)
        {
            // The hero's weapon id is the first weapon's id, or 0 when it has none; every weapon
            // is still added to WeaponInfo.
            int weaponId = 0;
            if (item.weaponvect.Count > 0)
            {
                for (int i = 0; i < item.weaponvect.Count; i++)
                {
                    WeaponInfo.Instance().AddWeapon((int)item.weaponvect[i].id, (int)item.weaponvect[i].equipid, (int)item.weaponvect[i].level, (int)item.heroid);
                }

                weaponId = (int)item.weaponvect[0].id;

            }
            DataFormat.HeroProperty _h1 = new DataFormat.HeroProperty((int)item.id, (int)item.heroid, (int)item.herotype, (int)item.star, (int)item.rank, (int)item.exp, (int)item.level, (int)item.suit_1, (int)item.suit_2, (int)item.suit_3, (int)item.suit_4, (int)item.suit_5, (int)item.suit_6, item.isfight == 1 ? true : false, weaponId, 1, item.petitem, item.skillvect);//新读入的英雄，幸运值都为1

            // Keyed by heroid, so a hero already present is replaced, not duplicated.
            HeroInfo.Instance().heroProperDic[(int)item.heroid] = _h1;

            Debug.Log("the hero id is " + item.id);
            Debug.Log("the suit 1 is  " + item.suit_1);
        }
        // After this flag is set, later start presses skip the fetch and enter hero choice
        // directly.
        PublicHolder.Instance.GlobalData.isGetHeroInfo = true;
        if (GlobalDelegate.Instacne().getAllHero_Event != null)
        {
            GlobalDelegate.Instacne().getAllHero_Event();
        }
       

    }
}
