/*
 * Shows one hero's detail screen, with six tab panels plus a display panel, and lets the player
 * step through every owned hero with the left and right arrows. Init builds an ordered list of
 * hero IDs from HeroInfo's property dictionary and finds the current hero's position in it. It
 * then sets the arrow visibility and refreshes only the panel for the active state, along with the
 * display. The arrows move curIndex and repeat that refresh through openByIndex. Each refresh
 * raises OnChangeViewHero. The back, on-stage and off-stage buttons hide this frame and
 * reinitialize the character interface frame with its own battle sequence type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class CharacterDetailFrame : IFrame
{
    public enum HeroDetailState
    {
        None,
        General,
        Weapon,
        Widget,
        Skill,
        Rankup,
        Starup
    }

    /// <summary>
    /// Wraps a single hero-changed callback, raised with the new hero ID each time the viewed hero
    /// changes.
    /// </summary>
    public class CharacterDetailFrameEvent
    {
        public delegate void OnChangeViewHero(int nHeroId);

        private CharacterDetailFrame.CharacterDetailFrameEvent.OnChangeViewHero m_eOnChangeViewHero;

        public event CharacterDetailFrame.CharacterDetailFrameEvent.OnChangeViewHero _eventOnChangeViewHero
        {
            // The add and remove accessors are synchronized and combine or remove delegates on the
            // private field, so subscribers accumulate until they remove themselves.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_eOnChangeViewHero = (CharacterDetailFrame.CharacterDetailFrameEvent.OnChangeViewHero)Delegate.Combine(this.m_eOnChangeViewHero, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_eOnChangeViewHero = (CharacterDetailFrame.CharacterDetailFrameEvent.OnChangeViewHero)Delegate.Remove(this.m_eOnChangeViewHero, value);
            }
        }

        /// <summary>
        /// Takes no action when nothing is subscribed.
        /// </summary>
        public void OnChangeViewHeroEvent(int nHeroId)
        {
            if (this.m_eOnChangeViewHero != null)
            {
                this.m_eOnChangeViewHero(nHeroId);
            }
        }
    }

    public Elem_HeroDetail_General general;

    public Elem_HeroDetail_Weapon weapon;

    public Elem_HeroDetail_Widget widget;

    public Elem_HeroDetail_Skills skills;

    public Elem_HeroDetail_Rankup rankup;

    public Elem_HeroDetail_Starup starup;

    public Elem_HeroDetail_Display display;

    public Transform trLeftBtn;

    public Transform trRightBtn;

    /// <summary>
    /// Selected tab; it is not reset by Init, so reopening the frame refreshes the last tab used,
    /// and None refreshes no tab panel at all.
    /// </summary>
    public CharacterDetailFrame.HeroDetailState state;

    private int heroID;

    /// <summary>
    /// Position of heroID in heroIDList; the arrow handlers keep it between 0 and Count-1 by hiding
    /// the arrow at each end.
    /// </summary>
    private int curIndex;

    public CharacterDetailFrame.CharacterDetailFrameEvent _event = new CharacterDetailFrame.CharacterDetailFrameEvent();

    private BattleSeqType _eSeqType = BattleSeqType.PlayerBattleSeq;

    /// <summary>
    /// Hero IDs in the enumeration order of heroProperDic, rebuilt on each Init call.
    /// </summary>
    private List<int> heroIDList = new List<int>();

    public BattleSeqType battleSeqType
    {
        get
        {
            return this._eSeqType;
        }
    }

    public int HeroID
    {
        get
        {
            return this.heroID;
        }
    }

    /// <summary>
    /// Shifts the frame 1 unit along z and activates all six tab panels, so each can be initialized
    /// later whatever tab is chosen.
    /// </summary>
    public override void OnLoad()
    {
        base.transform.Translate(0f, 0f, 1f);
        base.OnLoad();
        this.general.gameObject.SetActive(true);
        this.weapon.gameObject.SetActive(true);
        this.widget.gameObject.SetActive(true);
        this.skills.gameObject.SetActive(true);
        this.rankup.gameObject.SetActive(true);
        this.starup.gameObject.SetActive(true);
    }

    /// <summary>
    /// Also clears any queued attribute-change messages, so they do not show after the frame
    /// closes.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        MessageBox.instance.ClearStackMessage(MessageBoxType.AttrNumChange);
    }

    /// <summary>
    /// Selects the hero and battle sequence, then refreshes everything that depends on them.
    /// </summary>
    public void Init(int _heroID, BattleSeqType eType = BattleSeqType.PlayerBattleSeq)
    {
        this.heroID = _heroID;
        this._eSeqType = eType;
        this.heroIDList.Clear();
        using (Dictionary<int, DataFormat.HeroProperty>.Enumerator enumerator = HeroInfo.Instance().heroProperDic.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, DataFormat.HeroProperty> current = enumerator.Current;
                this.heroIDList.Add(current.Key);
            }
        }
        // FindIndex returns -1 when the hero is not a key, and -1 hides the left arrow.
        this.curIndex = this.heroIDList.FindIndex((int value) => value == this.heroID);
        // With 4 heroes, index 0 hides only the left arrow, index 3 hides only the right, and
        // index 1 or 2 shows both.
        if (this.curIndex <= 0)
        {
            this.trLeftBtn.gameObject.SetActive(false);
        }
        else
        {
            this.trLeftBtn.gameObject.SetActive(true);
        }
        if (this.curIndex >= this.heroIDList.Count - 1)
        {
            this.trRightBtn.gameObject.SetActive(false);
        }
        else
        {
            this.trRightBtn.gameObject.SetActive(true);
        }
        // Only the active tab is initialized; the others refresh when their tab is clicked.
        switch (this.state)
        {
            case CharacterDetailFrame.HeroDetailState.General:
                this.general.Init(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Weapon:
                this.weapon.InitWeaponDetail(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Widget:
                this.widget.InitwidgetDetail(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Skill:
                this.skills.Init(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Rankup:
                this.rankup.Init(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Starup:
                this.starup.Init(this.heroID);
                break;
        }
        this.display.Init(this.heroID, this._eSeqType);
        this._event.OnChangeViewHeroEvent(this.heroID);
    }

    /// <summary>
    /// Toggle handler: calls that uncheck are ignored, and reselecting the current tab skips a
    /// redundant Init. The other five tab handlers follow the same pattern.
    /// </summary>
    public void OnClickGeneral(bool isCheck)
    {
        if (!isCheck)
        {
            return;
        }
        if (this.state == CharacterDetailFrame.HeroDetailState.General)
        {
            return;
        }
        this.general.Init(this.heroID);
        this.state = CharacterDetailFrame.HeroDetailState.General;
    }

    public void OnClickWeapon(bool isCheck)
    {
        if (!isCheck)
        {
            return;
        }
        if (this.state == CharacterDetailFrame.HeroDetailState.Weapon)
        {
            return;
        }
        this.weapon.InitWeaponDetail(this.heroID);
        this.state = CharacterDetailFrame.HeroDetailState.Weapon;
    }

    public void OnClickWidget(bool isCheck)
    {
        if (!isCheck)
        {
            return;
        }
        if (this.state == CharacterDetailFrame.HeroDetailState.Widget)
        {
            return;
        }
        this.widget.InitwidgetDetail(this.heroID);
        this.state = CharacterDetailFrame.HeroDetailState.Widget;
    }

    public void OnClickSkills(bool isCheck)
    {
        if (!isCheck)
        {
            return;
        }
        if (this.state == CharacterDetailFrame.HeroDetailState.Skill)
        {
            return;
        }
        this.skills.Init(this.heroID);
        this.state = CharacterDetailFrame.HeroDetailState.Skill;
    }

    public void OnClickRankup(bool isCheck)
    {
        if (!isCheck)
        {
            return;
        }
        if (this.state == CharacterDetailFrame.HeroDetailState.Rankup)
        {
            return;
        }
        this.rankup.Init(this.heroID);
        this.state = CharacterDetailFrame.HeroDetailState.Rankup;
    }

    public void OnClickStarup(bool isCheck)
    {
        if (!isCheck)
        {
            return;
        }
        if (this.state == CharacterDetailFrame.HeroDetailState.Starup)
        {
            return;
        }
        this.starup.Init(this.heroID);
        this.state = CharacterDetailFrame.HeroDetailState.Starup;
    }

    /// <summary>
    /// Steps back one hero, recomputes both arrows with the same rule as Init, then loads that
    /// hero.
    /// </summary>
    public void OnClickShowLeftBtn()
    {
        this.curIndex--;
        if (this.curIndex <= 0)
        {
            this.trLeftBtn.gameObject.SetActive(false);
        }
        else
        {
            this.trLeftBtn.gameObject.SetActive(true);
        }
        if (this.curIndex >= this.heroIDList.Count - 1)
        {
            this.trRightBtn.gameObject.SetActive(false);
        }
        else
        {
            this.trRightBtn.gameObject.SetActive(true);
        }
        this.openByIndex();
    }

    /// <summary>
    /// Steps forward one hero; because the right arrow is hidden at the last index, curIndex stays
    /// within the list.
    /// </summary>
    public void OnClickRightBtn()
    {
        this.curIndex++;
        if (this.curIndex <= 0)
        {
            this.trLeftBtn.gameObject.SetActive(false);
        }
        else
        {
            this.trLeftBtn.gameObject.SetActive(true);
        }
        if (this.curIndex >= this.heroIDList.Count - 1)
        {
            this.trRightBtn.gameObject.SetActive(false);
        }
        else
        {
            this.trRightBtn.gameObject.SetActive(true);
        }
        this.openByIndex();
    }

    /// <summary>
    /// Reads the hero at curIndex, so the index must already be in range, then refreshes the active
    /// tab and the display and raises the change event.
    /// </summary>
    private void openByIndex()
    {
        this.heroID = this.heroIDList[this.curIndex];
        switch (this.state)
        {
            case CharacterDetailFrame.HeroDetailState.General:
                this.general.Init(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Weapon:
                this.weapon.InitWeaponDetail(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Widget:
                this.widget.InitwidgetDetail(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Skill:
                this.skills.Init(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Rankup:
                this.rankup.Init(this.heroID);
                break;
            case CharacterDetailFrame.HeroDetailState.Starup:
                this.starup.Init(this.heroID);
                break;
        }
        this.display.Init(this.heroID, this._eSeqType);
        this._event.OnChangeViewHeroEvent(this.heroID);
    }

    /// <summary>
    /// Returns to the character interface frame and reinitializes it with its own battle sequence
    /// type rather than this frame's.
    /// </summary>
    public void OnClickBackBtn()
    {
        this.Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERINTERFACE, null, false);
        CharacterInterfaceFrame characterInterfaceFrame = (CharacterInterfaceFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
        characterInterfaceFrame.lastFrame_Id = CommonUIManager.Instance.commonFrame.enterMenuFrameID;
        characterInterfaceFrame.Init(characterInterfaceFrame.battleSeqType);
        characterInterfaceFrame.SetBackBtn();
    }

    public void OnClickOnStageBtn()
    {
        // The choosing flags are set before the interface frame is shown and initialized, and the
        // arrows are shown afterwards.
        HeroInfo.Instance().isChooseingHeroTeam = true;
        HeroInfo.Instance().chooseingHeroID = this.heroID;
        this.Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERINTERFACE, null, false);
        CharacterInterfaceFrame characterInterfaceFrame = (CharacterInterfaceFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
        characterInterfaceFrame.lastFrame_Id = CommonUIManager.Instance.commonFrame.enterMenuFrameID;
        characterInterfaceFrame.Init(characterInterfaceFrame.battleSeqType);
        characterInterfaceFrame.SetBackBtn();
        characterInterfaceFrame.ShowArrows();
    }

    public void OnClickUnStageBtn()
    {
        // Refuses when the sequence holds exactly one real hero and that hero is the one shown, so
        // the team is never left empty.
        if (BattleSeqMgr.Instance[this._eSeqType].SeqRealCount() == 1 && BattleSeqMgr.Instance[this._eSeqType].IsInSeq(this.heroID))
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_duiwubunengweikong"), 2f);
            return;
        }
        // Only the player battle sequence and the defense sequence remove the hero; for any other
        // type nothing is removed, but the frame still returns.
        switch (this._eSeqType)
        {
            case BattleSeqType.PlayerBattleSeq:
                HeroInfo.Instance().Seq_SetHeroLevelTeam(this.heroID);
                break;
            case BattleSeqType.PlayerDefSeq:
                ArenaManager.Instance.Req_SetHeroLevelTeam(this.heroID);
                break;
        }
        this.OnClickBackBtn();
    }
}
