/*
 * Runs one skill button in the battle screen. InitData binds the button to a hero and a skill from
 * SkillsConfig, loads the icon and listens to that hero's MP changes. Start listens to the global
 * action start and update events. Events for this skill's action id show a cooldown overlay with
 * its fill fraction and the seconds left. MP changes darken the icon while MP is below the skill
 * cost. A skill is fully disabled, with its collider off, when it is a dead teammate's slot-2
 * skill or the fit skill shared with a dead partner.
 */
using UnityEngine;
using DataFormat;

public class BattleSkillIconItem : MonoBehaviour
{
    public UISprite _cdCD;
    public UILabel _cdNum;
    public UISprite _cdIcon; //技能Icon
    public UISprite _cdIconBlack; //技能Icon黑色区域
    public UISprite _cdDisable; //技能不可用

    /// <summary>
    /// Stays 0 until InitData runs. InitData and OnDestroy use it to find the hero whose MP event
    /// must be unsubscribed.
    /// </summary>
    private int _nHeroId;
    private int _nSkillCost;
    private int _nSkillID;
    /// <summary>
    /// Both action handlers ignore every event whose action id differs from this one.
    /// </summary>
    private int _nSkillActionID;

    /// <summary>
    /// Set only by EnableSkill. While it is false, MP changes no longer touch the dark overlay, so
    /// a disabled skill stays dark at any MP.
    /// </summary>
    private bool _bSkillIsEnable = true;
    void Awake()
    {
        // Starts the button with no cooldown overlay and enabled, before any InitData call.
        Reset();
    }

    void Start()
    {
        ActionManager.Instance._event._eventOnActionStart += _event__eventOnActionStart;
        ActionManager.Instance._event._eventOnActionUpdate += _event__eventOnActionUpdate;
    }

    public void InitData(int nHeroId, int nSkillID)
    {
        // Unsubscribe from the previous hero's MP event before rebinding, so one button never
        // listens to two heroes or twice to one. A hero id of 0 means nothing was bound yet.
        if (_nHeroId != 0)
        {
            RunPlayerController heroPlayer = GameManager.Instance.playerTeam.GetHeroPlayer(_nHeroId);
            if (heroPlayer != null)
            {
                heroPlayer._event._eventOnChangedMP -= _event__eventOnChangedMP;
            }
        }

        _nHeroId = nHeroId;
        _nSkillID = nSkillID;

        Reset();

        // A skill id missing from SkillsConfig hides the whole button, and no MP handler is added
        // for the new hero.
        if (!SkillsConfig.dic.ContainsKey(_nSkillID))
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        _nSkillActionID = SkillsConfig.dic[_nSkillID].skillActionId;
        // The cost is truncated to an int, so a consume of 30.7 becomes 30.
        _nSkillCost = (int)SkillsConfig.dic[_nSkillID].skillConsume;

        // The check for dead teammates runs from SkillIconLoaded after the atlas callback, not
        // directly here.
        IconSet.Instance().FindAtlasBySpriteName(SkillsConfig.dic[_nSkillID].skillIcon, _cdIcon, SkillIconLoaded);

        RunPlayerController rpc = GameManager.Instance.playerTeam.GetHeroPlayer(_nHeroId);
        if (rpc != null)
        {
            rpc._event._eventOnChangedMP += _event__eventOnChangedMP;
        }
    }

    void SkillIconLoaded(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        // With no atlas the icon is hidden and Update_CheckEnable is skipped, so the skill stays
        // enabled.
        if (atlas == null)
        {
            _cdIcon.gameObject.SetActive(false);
            return;
        }

        _cdIcon.gameObject.SetActive(true);
        _cdIcon.atlas = atlas;
        _cdIcon.spriteName = spriteName;

        Update_CheckEnable();
    }

    public void Reset()
    {
        _cdCD.fillAmount = 0.0f;
        _cdCD.gameObject.SetActive(false);

        EnableSkill(true);
    }

    /// <summary>
    /// Walks every hero in the global team list except this button's own hero. For each teammate
    /// found dead, it disables this skill if it is that teammate's skill in slot 2 of skillIDs. It
    /// also disables it if that teammate is this hero's fit partner and this is the fit skill. It
    /// only ever disables; Reset is what enables again.
    /// </summary>
    void Update_CheckEnable()
    {
        int heroId = 0;
        for (int i = 0; i < GlobalData.instance.HeroIDList.Count; i++)
        {
            heroId = GlobalData.instance.HeroIDList[i];
            if (heroId == _nHeroId)
            {
                continue;
            }

            RunPlayerController rpc = GameManager.Instance.playerTeam.GetHeroPlayer(heroId);
            if (rpc != null && rpc.IsDeath)   //角色没死不显示，中途加入的角色没加入编队不显示
            {
                if (_nSkillID == HeroInfo.Instance().heroProperDic[heroId].skillIDs[2])
                {
                    EnableSkill(false);
                }

                if (Hero.dic[_nHeroId].heroFitHeroId == heroId && _nSkillID == Hero.dic[_nHeroId].heroFitSkillId)
                {
                    EnableSkill(false);
                }
            }
        }
    }

    void _event__eventOnChangedMP(float fChangeOff, float fLeft, float fTotal)
    {
        CheckEnergyCanCast(fLeft);
    }

    void _event__eventOnActionStart(int nActID)
    {
        if (nActID != _nSkillActionID)
        {
            return;
        }

        StartCD();
    }

    void _event__eventOnActionUpdate(int nActID)
    {
        if (nActID != _nSkillActionID)
        {
            return;
        }

        // When the cooldown is finished the overlay hides. Otherwise it is shown if needed and
        // refreshed on every update event.
        if (ActionManager.Instance.IsCooldownFinished(nActID))
        {
            EndCD();
        }
        else
        {
            if (!_cdCD.gameObject.activeSelf)
            {
                _cdCD.gameObject.SetActive(true);
            }

            _cdCD.fillAmount = ActionManager.Instance.GetLeftPercent(nActID);
            // The milliseconds left are shown as seconds by dividing by 1000.
            _cdNum.text = string.Empty + ActionManager.Instance.GetCDLeftMS(nActID) / 1000;
        }
    }

    void StartCD()
    {
        _cdCD.gameObject.SetActive(true);
        // Starts full and with no number; the first update event for this action replaces both
        // with real values.
        _cdCD.fillAmount = 1.0f;
        _cdNum.text = string.Empty;
    }

    void EndCD()
    {
        _cdCD.fillAmount = 0.0f;
        _cdCD.gameObject.SetActive(false);
    }

    void EnableSkill(bool bEnable)
    {
        _bSkillIsEnable = bEnable;
        // With the collider off the button gets no clicks. The dark and disabled overlays show
        // exactly when the skill is disabled.
        collider.enabled = bEnable;
        _cdIconBlack.enabled = !bEnable;
        _cdDisable.enabled = !bEnable;
    }

    void CheckEnergyCanCast(float fCurEnergy)
    {
        if (!_bSkillIsEnable)
        {
            return; ;
        }

        // For example, a cost of 30 with 25 MP left darkens the icon, and 30 or more MP clears it.
        bool bCanCast = fCurEnergy >= _nSkillCost;

        _cdIconBlack.enabled = !bCanCast;
    }

    void OnDestroy()
    {
        // Removes both action handlers added in Start and the MP handler of the current hero, if
        // that hero is still found.
        ActionManager.Instance._event._eventOnActionStart -= _event__eventOnActionStart;
        ActionManager.Instance._event._eventOnActionUpdate -= _event__eventOnActionUpdate;

        RunPlayerController rpc = GameManager.Instance.playerTeam.GetHeroPlayer(_nHeroId);
        if (rpc != null)
        {
            rpc._event._eventOnChangedMP -= _event__eventOnChangedMP;
        }
    }

    public void OnSkillClick()
    {
        // Counts every press, including the ones ignored by the check below.
        GameManager.self.skillNums++;
        // The skill is cast by the team's current player, not by the hero looked up through
        // _nHeroId.
        if (PublicHolder.Instance.GlobalData.isBtnNotWork || GameManager.Instance.playerTeam.curPlayer.IsDeath)
            return;
        else

        GameManager.Instance.playerTeam.curPlayer.shootController.CastSkill(_nSkillID); 
    }
}
