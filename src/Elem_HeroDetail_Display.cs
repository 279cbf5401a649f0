/*
 * Displays one hero's detail panel. Init records the hero id and team context, fills in the name,
 * type icon, stars and 3D exhibit, then shows one of two button groups depending on whether the
 * hero is in the relevant team. While enabled, the panel listens to pet, widget, weapon and hero
 * rank, level and star events. The rank, level and star handlers ignore other hero ids and play a
 * one-shot particle at their anchor. OnDisable unsubscribes and destroys whatever sits under the
 * three effect anchors, so leftover particles do not outlive the panel.
 */
using UnityEngine;

public class Elem_HeroDetail_Display : MonoBehaviour 
{
    public UILabel heroName_UIlabel;
    public Elem_UpgradeStarsList lstStar;
    public Transform trUnStageBtns;
    public Transform trOnStageBtns;
    public UISprite spType;
    public ExhibitRoleAI exhibit;

    public Transform _effectPos_LvUp;
    public Transform _effectPos_RankUp;
    public Transform _effectPos_StarUp;


    private int _nHeroId;
    private BattleSeqType _eSeqType = BattleSeqType.PlayerBattleSeq;

    /// <summary>
    /// seqType picks which team's membership is checked and defaults to the player battle team.
    /// Init must run before any event arrives, since every handler reads _nHeroId.
    /// </summary>
    public void Init(int _heroID, BattleSeqType seqType = BattleSeqType.PlayerBattleSeq)
    {
        _nHeroId = _heroID;
        _eSeqType = seqType;

        // An unknown id stops here after the warning, so the labels, stars, exhibit and buttons
        // keep whatever they showed before.
        if (!HeroInfo.Instance().heroProperDic.ContainsKey(_nHeroId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + _heroID + "没有！~~~~");
            return;
        }

        Update_Name();
        Update_Type();
        lstStar.RegenerateStarList(HeroInfo.Instance().heroProperDic[_heroID].star);
        exhibit.InitEx(_heroID, HeroInfo.Instance(), PetInfo.Instance());

        bool isIn = false;
        // None leaves isIn false, so the off-stage button group is shown.
        switch(_eSeqType)
        {
            case BattleSeqType.None:
                break;
            case BattleSeqType.PlayerBattleSeq:
                isIn = HeroInfo.Instance().isHeroInTeam(_heroID);
                break;
            case BattleSeqType.PlayerDefSeq:
                isIn = ArenaManager.Instance.isHeroInTeam(_heroID);
                break;

        }

        if (isIn)
        {
            trOnStageBtns.gameObject.SetActive(true);
            trUnStageBtns.gameObject.SetActive(false);
        }
        else
        {
            trOnStageBtns.gameObject.SetActive(false);
            trUnStageBtns.gameObject.SetActive(true);
        }
    }

    #region 更新显示
    //更新武将类型图标
    void Update_Type()
    {
        spType.spriteName = "Type" + HeroInfo.Instance().heroProperDic[_nHeroId].heroType;
    }

    //更新武将名字
    public void Update_Name()
    {
        heroName_UIlabel.text = Localization.Get(Hero.dic[_nHeroId].heroName);
        int nRank = HeroInfo.Instance().heroProperDic[_nHeroId].rank;
        // Ranks 3, 5 and 8 append " +1", ranks 6 and 9 append " +2", rank 10 appends " +3", and
        // any other rank leaves the name bare; for example, rank 9 shows the localized name
        // followed by " +2".
        switch (nRank)
        {
            default:
                break;
            case 3:
            case 5:
            case 8:
                heroName_UIlabel.text += " +1"; break;
            case 6:
            case 9:
                heroName_UIlabel.text += " +2"; break;
            case 10:
                heroName_UIlabel.text += " +3"; break;
        }
        ToolsUseful.SetQualityColor(HeroInfo.Instance().heroProperDic[_nHeroId].rank, heroName_UIlabel, ToolsUseful.QualityColorType.Hero);
    }

    #endregion

    #region 注册回调与释放
    private void OnEnable()
    {
        // Each subscription here is paired with a removal in OnDisable. An event added here
        // without its removal would leave this handler attached to the singleton after the panel
        // is disabled.
        PetInfo.Instance()._event.Pet_Changed_Owner += OnPetChangedOwner;
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet += OnWidgetChanged;
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet += OnWeaponChanged;
        HeroInfo.Instance()._event.Hero_Rank_Up_Network_Event += OnRankUp;
        HeroInfo.Instance()._event.Hero_Level_Up_Network_Event += OnLevelUp;
        HeroInfo.Instance()._event.Hero_Star_Up_Network_Event += OnStarUp;
    }

    private void OnDisable()
    {
        PetInfo.Instance()._event.Pet_Changed_Owner -= OnPetChangedOwner;
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= OnWidgetChanged;
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= OnWeaponChanged;
        HeroInfo.Instance()._event.Hero_Rank_Up_Network_Event -= OnRankUp;
        HeroInfo.Instance()._event.Hero_Level_Up_Network_Event -= OnLevelUp;
        HeroInfo.Instance()._event.Hero_Star_Up_Network_Event -= OnStarUp;


        ToolsUseful.DestroyChildren(_effectPos_LvUp, null);
        ToolsUseful.DestroyChildren(_effectPos_RankUp, null);
        ToolsUseful.DestroyChildren(_effectPos_StarUp, null);
    }
    #endregion

    #region 回调接收处
    /// <summary>
    /// A change of owner for any pet refreshes the exhibit, whichever hero that pet belongs to.
    /// </summary>
    private void OnPetChangedOwner(int nPetId)
    {
        exhibit.UpdatePet();
    }

    private void OnRankUp(int nHeroId)
    {
        if (nHeroId != _nHeroId)
            return;
        OneShotParticleParam _param = new OneShotParticleParam("Particle/UI", "Advanced");
        _param._vecPos = _effectPos_RankUp.position;
        _param._bindPos = _effectPos_RankUp;
        _param._effectComplete = null;
        OneShotEffectMgr.Instance().OneShotParticleEffect(_param);
    }

    private void OnLevelUp(int nHeroId)
    {
        if (nHeroId != _nHeroId)
            return;
        OneShotParticleParam _param = new OneShotParticleParam("Particle/UI", "LevelUp");
        _param._vecPos = _effectPos_LvUp.position;
        _param._bindPos = _effectPos_LvUp;
        _param._effectComplete = null;
        OneShotEffectMgr.Instance().OneShotParticleEffect(_param);
    }

    private void OnStarUp(int nHeroId)
    {
        if (nHeroId != _nHeroId)
            return;
        // The star list is rebuilt before the effect plays, so the new star count appears
        // alongside it.
        lstStar.RegenerateStarList(HeroInfo.Instance().heroProperDic[nHeroId].star);
        OneShotParticleParam _param = new OneShotParticleParam("Particle/UI", "Wake");
        _param._vecPos = _effectPos_StarUp.position;
        _param._bindPos = _effectPos_StarUp;
        _param._effectComplete = null;
        OneShotEffectMgr.Instance().OneShotParticleEffect(_param);
    }

    /// <summary>
    /// The hero id argument is not compared, so an equip event for any hero reloads this hero's
    /// widget from its stored data.
    /// </summary>
    private void OnWidgetChanged(int nHeroId)
    {
        exhibit.SwitchEmbellish(EmbellishType.Widget, HeroInfo.Instance().heroProperDic[_nHeroId].widgetID);
    }

    private void OnWeaponChanged()
    {
        exhibit.SwitchEmbellish(EmbellishType.Weapon, HeroInfo.Instance().heroProperDic[_nHeroId].weaponID);
    }
    #endregion
} 
