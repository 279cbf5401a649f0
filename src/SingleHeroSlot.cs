/*
 * One position in the battle team. Init asks the IBattleSeq whether this slot index is unlocked,
 * then shows a lock, an empty placeholder (heroID 0), or the assigned hero's portrait, rank,
 * stars, name and level. Clicks during team choosing and drops of hero icons become
 * choose_event(heroId, index) requests to place a hero in this slot. A plain click on a filled
 * slot at other times reports the hero id through onClickEvent. Locked slots show a tooltip
 * instead.
 */
using UnityEngine;

public class SingleHeroSlot : MonoBehaviour
{
    public UISprite heroIcon_UIsprite;
    public UISprite heroFrame_UIsprite;
    public Elem_UpgradeStarsList _starLst;
    public UILabel _lbName;
    public UILabel _lbLv;

    public Transform trLock;
    public Transform trAppear;
    public Transform trNotAppear;

    public int heroID;

    int index;
    IBattleSeq _battleSeq;

    public bool isLock;

    System.Action<int, int> choose_event;
    System.Action<int> onClickEvent;

    /// <summary>
    /// All three state markers start hidden, and Init shows at most one of them.
    /// </summary>
    void Awake()
    {
        trLock.gameObject.SetActive(false);
        trAppear.gameObject.SetActive(false);
        trNotAppear.gameObject.SetActive(false);
    }

    public void Init(IBattleSeq battleSeq, int _heroID, int _index, System.Action<int, int> _choose_event, System.Action<int> _onClickEvent)
    {
        _battleSeq = battleSeq;
        heroID = _heroID;
        index = _index;

        choose_event = null;
        choose_event = _choose_event;
        onClickEvent = _onClickEvent;

        trLock.gameObject.SetActive(false);
        trAppear.gameObject.SetActive(false);
        trNotAppear.gameObject.SetActive(false);

        // isLock is set here and later read by OnBnClickSlot and OnDrop to choose between showing
        // the tooltip and assigning a hero.
        if (!_battleSeq.ChechIsUnLock(index))
        {
            trLock.gameObject.SetActive(true);
            isLock = true;
        }
        else
        {
            isLock = false;

            if (heroID == 0)
            {
                // An empty slot shows the unsummoned icon of fixed entry 101 in Hero.dic as its
                // placeholder.
                IconSet.Instance().FindAtlasBySpriteName("unsummon_" + Hero.dic[101].heroIcon, heroIcon_UIsprite, OnLoadItemAtlas);
                heroFrame_UIsprite.spriteName = "Pet_Frame" + 0;

                trNotAppear.gameObject.SetActive(true);
            }
            else
            {
                SetDetail();
            }

        }
    }

    void SetDetail()
    {
        // The hero must be in heroProperDic. Unlike the roster entry, the name comes from that
        // entry rather than from Hero.dic.
        IconSet.Instance().FindAtlasBySpriteName("summon_" + Hero.dic[heroID].heroIcon, heroIcon_UIsprite, OnLoadItemAtlas);
        heroFrame_UIsprite.spriteName = "Pet_Frame" + ToolsUseful.TranslateHeroRankTo5Type(HeroInfo.Instance().heroProperDic[heroID].rank);

        trAppear.gameObject.SetActive(true);
        _starLst.RegenerateStarList(HeroInfo.Instance().heroProperDic[heroID].star);

        _lbName.text = string.Empty + Localization.Get(HeroInfo.Instance().heroProperDic[heroID].heroName);

        int curRank = HeroInfo.Instance().heroProperDic[heroID].rank;
        // Ranks 3, 5 and 8 add +1 to the name, ranks 6 and 9 add +2, and rank 10 adds +3.
        switch (curRank)
        {
            case 3:
            case 5:
            case 8:
                _lbName.text += " +1";
                break;
            case 6:
            case 9:
                _lbName.text += " +2";
                break;
            case 10:
                _lbName.text += " +3";
                break;
        }

        ToolsUseful.SetQualityColor(HeroInfo.Instance().heroProperDic[heroID].rank, _lbName, ToolsUseful.QualityColorType.Hero);
        _lbLv.text = "Lv." + HeroInfo.Instance().heroProperDic[heroID].level;

    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public void OnBnClickSlot()
    {
        if (!isLock)
        {
            // In team-choosing mode, a click places the hero currently being chosen into this
            // slot. Choosing the hero already in the slot is ignored.
            if (HeroInfo.Instance().isChooseingHeroTeam)
            {
                if (HeroInfo.Instance().chooseingHeroID == heroID)
                {
                    return;
                }

                if (null != choose_event)
                {
                    choose_event(HeroInfo.Instance().chooseingHeroID, index);
                }
            }
            else
            {
                // Empty slots ignore the click. A filled slot invokes onClickEvent directly, so
                // Init must be given a non-null one.
                if( heroID != 0 )
                {
                	onClickEvent( heroID );
                }

            }
        }
        else
        {
            Vector3 mouseClickPos = Input.mousePosition;
            // When touches are present, the first touch position replaces the mouse position for
            // placing the tooltip.
            if (Input.touches.Length > 0) mouseClickPos = Input.touches[0].position;
            // The tooltip text is formatted with the defineNum value at this slot's index, taken
            // from entry 21 of GameDefine.dic.
            ToolTipManager.instance.ShowToolTips(string.Format(Localization.Get("ToolTip_Text_HeroSlot"), GameDefine.dic[21].defineNum[index]), mouseClickPos);
        }
    }

    /// <summary>
    /// NGUI sends OnDrop when a dragged object is released over this slot. Only objects carrying
    /// DragDropItem_HeroIcon count, and dropping the hero already in the slot does nothing.
    /// </summary>
    void OnDrop(GameObject go)
    {
        if (!isLock)
        {
            int dropedHeroID = 0;
            DragDropItem_HeroIcon item = go.GetComponent<DragDropItem_HeroIcon>();
            if (null != item)
            {
                dropedHeroID = item.heroID;
                if (dropedHeroID == heroID)
                {
                    return;
                }

                if(null != choose_event )
                {
                    choose_event( dropedHeroID, index );
                }


            }
        }
    }

    void Update_Lock(bool bLock)
    {
    }

}
