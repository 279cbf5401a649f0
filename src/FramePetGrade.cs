/*
 * Shows one owned pet at a time in three tabbed panels (_zonglan, _jinjie, _juexing) plus an
 * exhibit view, and pages through all owned pets. InitUpdatePet builds _petList from PetInfo's pet
 * dictionary keys and opens the requested pet's position. OpenPageByIndex then sets _curPet,
 * refreshes the panel for the current _state, the exhibit, the prev/next buttons and the tab
 * labels, and finally raises the nested event with the shown pet id. The toggle handlers set
 * _state, so the chosen tab stays selected while paging. The equip buttons pick a hero by its
 * position in HeroInfo's dictionary and send PetInfo.Req_HoldOff for the current pet.
 */
using System;
using System.Collections.Generic;

public class FramePetGrade : IFrame
{
    /// <summary>
    /// Holds a single event. OnChangeViewPetEvent raises it with the pet id and does nothing when
    /// no handler is attached. OpenPageByIndex raises it after every successful page change.
    /// </summary>
    public class FramePetGradeEvent
    {
        public delegate void OnChangeViewPet(int nPetId);
        public event OnChangeViewPet _eventOnChangeViewPet;

        public void OnChangeViewPetEvent(int nPetId)
        {
            if (_eventOnChangeViewPet != null)
                _eventOnChangeViewPet(nPetId);
        }
    }

    private enum State
    {
        ZongLan,
        JinJie,
        JueXing,
    }

    /// <summary>
    /// Starts as ZongLan, the enum's default value. Only the toggle handlers change it, and only
    /// when called with true. OpenPageByIndex and UpdateTabs read it.
    /// </summary>
    private State _state;
    public Elem_PetExhibition _exhibit;
    public Elem_PetZongLan _zonglan;
    public Elem_PetJinJie _jinjie;
    public Elem_PetJueXing _juexing;
    public UIButton _btnPre;
    public UIButton _btnNext;

    public UILabel _lbToggleZongLan;
    public UILabel _lbToggleJinJie;
    public UILabel _lbToggleJueXing;

    public FramePetGradeEvent _event = new FramePetGradeEvent();

    /// <summary>
    /// Pet ids in the enumeration order of PetInfo.petInfoDic keys. InitUpdatePet rebuilds it, and
    /// _nCurShowIndex indexes into it.
    /// </summary>
    private List<int> _petList = new List<int>();

    private SinglePetInfo _curPet;
    /// <summary>
    /// OpenPageByIndex writes this only after the index passes its checks, so a rejected index
    /// keeps the previous value.
    /// </summary>
    private int _nCurShowIndex = 0;

    /// <summary>
    /// Activates all three panel objects, whatever their state in the scene. Nothing in this class
    /// deactivates them.
    /// </summary>
    void Awake()
    {
        _juexing.gameObject.SetActive(true);
        _jinjie.gameObject.SetActive(true);
        _zonglan.gameObject.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
    }

    public override void OnLoad()
    {
        transform.Translate(0, 0, 1f);
        base.OnLoad();
    }

    protected override void OnActive(bool active)
    {
        base.OnActive(active);
    }

    public override void Hide()
    {
        base.Hide();
        MessageBox.instance.ClearStackMessage(MessageBoxType.AttrNumChange);
    }

    /// <summary>
    /// Each of the three toggle handlers runs on both check and uncheck. Only a checked call
    /// refreshes its panel with _curPet and sets _state. An unchecked call only repaints the labels
    /// from whatever _state already holds. OpenPageByIndex calls the handler for the current _state
    /// with true, to refresh that panel for a newly shown pet.
    /// </summary>
    public void OnToggleZongLan( bool bCheked )
    {
        if( bCheked )
        {
            _zonglan.UpdatePet( _curPet );
            _state = State.ZongLan;
        }
        UpdateTabs();
    }

    public void onToggleJinJie( bool bChecked )
    {
        if( bChecked )
        {
            _jinjie.UpdatePet( _curPet );
            _state = State.JinJie;
        }
        UpdateTabs();
    }

    public void OnToggleJueXing( bool bChecked )
    {
        if( bChecked )
        {
            _juexing.UpdatePet( _curPet );
            _state = State.JueXing;
        }
        UpdateTabs();
    }

    /// <summary>
    /// Prev and next pass the index minus or plus one. OpenPageByIndex ignores out-of-range values,
    /// so the first and last pages stay put even if the hidden buttons were triggered.
    /// </summary>
    public void OnBnClickPrePage()
    {
        OpenPageByIndex(_nCurShowIndex - 1);
    }

    public void OnBnClickNextPage()
    {
        OpenPageByIndex(_nCurShowIndex + 1);
    }

    /// <summary>
    /// Hides this frame and shows the pet list frame again.
    /// </summary>
    public void OnBnClickClose()
    {
        Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPETLIST, null, false);
    }

    /// <summary>
    /// Each of the three Equip buttons collects hero ids in the enumeration order of heroProperDic
    /// and takes the first, second or third one. With too few heroes it logs a warning and returns.
    /// For example, with two heroes OnBnClickEquip2 needs a count of at least 3, so it stops there.
    /// </summary>
    public void OnBnClickEquip0()
    {
        List<int> lstAllHero = new List<int>();
        foreach (KeyValuePair<int, DataFormat.HeroProperty> kv in HeroInfo.Instance().heroProperDic)
        {
            lstAllHero.Add(kv.Key);
        }
        if (lstAllHero.Count == 0)
        {
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---没有此英雄！！！！！！！！");
            return;
        }
        OnBnClickEquip(lstAllHero[0]);
    }

    public void OnBnClickEquip1()
    {
        List<int> lstAllHero = new List<int>();
        foreach (KeyValuePair<int, DataFormat.HeroProperty> kv in HeroInfo.Instance().heroProperDic)
        {
            lstAllHero.Add(kv.Key);
        }
        if (lstAllHero.Count < 2)
        {
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---没有此英雄！！！！！！！！");
            return;
        }
        OnBnClickEquip(lstAllHero[1]);
    }

    public void OnBnClickEquip2()
    {
        List<int> lstAllHero = new List<int>();
        foreach (KeyValuePair<int, DataFormat.HeroProperty> kv in HeroInfo.Instance().heroProperDic)
        {
            lstAllHero.Add(kv.Key);
        }
        if (lstAllHero.Count < 3)
        {
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---没有此英雄！！！！！！！！");
            return;
        }
        OnBnClickEquip(lstAllHero[2]);
    }

    /// <summary>
    /// Requires _curPet to have been set by OpenPageByIndex. If the pet's heroId already equals the
    /// chosen hero, it only logs. Otherwise it sends Req_HoldOff with the pet id and the hero id,
    /// then logs.
    /// </summary>
    void OnBnClickEquip(int nHeroId)
    {
        if (_curPet.heroId == nHeroId)
        {
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---" + nHeroId + "本来就穿着这个宠物");
            return;
        }
        PetInfo.Instance().Req_HoldOff(_curPet.petID, nHeroId);
        UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---" + nHeroId + "将要装备宠物：" + _curPet.petID);
    }

    /// <summary>
    /// Does nothing when the pet isn't owned, so the old list and index remain. For example, with
    /// keys [5, 9, 12] and nPetId 9, the list becomes [5, 9, 12] and the index becomes 1.
    /// </summary>
    public void InitUpdatePet( int nPetId )
    {
        if( !PetInfo.Instance().petInfoDic.ContainsKey( nPetId ) )
            return;

        _petList.Clear();

        foreach( int nId in PetInfo.Instance().petInfoDic.Keys )
        {
            _petList.Add( nId );
            if( nId == nPetId )
                _nCurShowIndex = _petList.Count - 1;
        }

        OpenPageByIndex( _nCurShowIndex );
    }

    public void OnClickBackBtn()
    {
        Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPETLIST, null, false);

        FramePetList framePetList = (FramePetList)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETLIST);
        framePetList.lastFrame_Id = CommonUIManager.Instance.commonFrame.enterMenuFrameID;
        framePetList.Init();
        framePetList.SetBackBtn();
    }

    /// <summary>
    /// Returns 0 when the list is empty or the index points past its end.
    /// </summary>
    public int GetCurShowPetId()
    {
        if( _petList.Count == 0 || _petList.Count <= _nCurShowIndex )
            return 0;
        return _petList[ _nCurShowIndex ];
    }

    /// <summary>
    /// Rejects an index outside the list or an id no longer in petInfoDic, without changing any
    /// state. _curPet must be assigned before the toggle call, because the handlers pass it to the
    /// panel. The index must be updated before the button checks and GetCurShowPetId read it. For
    /// example, with 3 pets at index 2, prev is shown and next is hidden, since 2 + 1 &gt;= 3. With
    /// a single pet, both buttons are hidden.
    /// </summary>
    void OpenPageByIndex(int nIndex)
    {
        if (nIndex < 0 || nIndex >= _petList.Count)
            return;
        if (!PetInfo.Instance().petInfoDic.ContainsKey(_petList[nIndex]))
            return;

        _curPet = PetInfo.Instance().petInfoDic[_petList[nIndex]];
        switch( _state )
        {
            case State.ZongLan:
                OnToggleZongLan( true );
                break;
            case State.JinJie:
                onToggleJinJie( true );
                break;
            case State.JueXing:
                OnToggleJueXing( true );
                break;
        }
        _exhibit.UpdatePet(_curPet);

        _nCurShowIndex = nIndex;

        _btnPre.gameObject.SetActive( true );
        _btnNext.gameObject.SetActive( true );
        if( _nCurShowIndex == 0 )
            _btnPre.gameObject.SetActive( false );
        if( _nCurShowIndex + 1 >= _petList.Count )
            _btnNext.gameObject.SetActive( false );

        UpdateTabs();

        _event.OnChangeViewPetEvent(GetCurShowPetId());
    }

    /// <summary>
    /// A checked tab gets white text with no effect. An unchecked tab gets HunShiBlue text with a
    /// black shadow.
    /// </summary>
    private void SetToggleLabelColor( bool bCheck, UILabel lbToggle )
    {
        if( bCheck )
        {
            lbToggle.effectStyle = UILabel.Effect.None;
            lbToggle.color = ColorFactory.GetColor( ColorName.White );
        }
        else
        {
            lbToggle.effectStyle = UILabel.Effect.Shadow;
            lbToggle.color = ColorFactory.GetColor( ColorName.HunShiBlue );
            lbToggle.effectColor = ColorFactory.GetColor( ColorName.Black );
        }
    }

    /// <summary>
    /// Marks exactly one label as selected, chosen by _state, and shows the other two as
    /// unselected.
    /// </summary>
    private void UpdateTabs()
    {
        switch( _state )
        {
            case State.ZongLan:
                SetToggleLabelColor( true, _lbToggleZongLan );
                SetToggleLabelColor( false, _lbToggleJinJie );
                SetToggleLabelColor( false, _lbToggleJueXing );
                break;
            case State.JinJie:
                SetToggleLabelColor( false, _lbToggleZongLan );
                SetToggleLabelColor( true, _lbToggleJinJie );
                SetToggleLabelColor( false, _lbToggleJueXing );
                break;
            case State.JueXing:
                SetToggleLabelColor( false, _lbToggleZongLan );
                SetToggleLabelColor( false, _lbToggleJinJie );
                SetToggleLabelColor( true, _lbToggleJueXing );
                break;
        }
    }
}
