/*
 * List entry for one hero in the roster. SetDetail picks between an owned layout (level, rank
 * frame, stars, on-stage marker from the IBattleSeq) and a locked layout that shows soul-stone
 * progress toward unlocking. Ownership means presence in HeroInfo.heroProperDic, which also
 * decides whether dragging is enabled. Init stores the battle sequence, hero id and click callback
 * and sets _bIsInit; after that, each OnEnable refreshes the entry so it reflects changes made
 * while it was hidden. The public isSummmoned and isPieceSufficent flags are recomputed on every
 * refresh.
 */
using UnityEngine;

public class SingleHero : UIControl_ListItemBase
{

    public UILabel heroName_UIlabel;

    public Transform trLocked;
    public Transform trUnlocked;

    public UILabel currentPiece_UIlabel;
    public UIProgressBar pieceBar;

    public UISprite heroIcon;
    public UISprite heroFrame;

    public UILabel heroLevel_UIlabel;

    public Transform trOnStage;


    public Elem_UpgradeStarsList lstStar;

    public Transform trIsSelect;

    [HideInInspector]
    public int heroID;

    System.Action<SingleHero> On_Click_Event;


    [HideInInspector]
    public bool canClick = true;

    [HideInInspector]
    public bool isSummmoned;

    [HideInInspector]
    public bool isPieceSufficent;

    IBattleSeq _battleSeq;

    bool _bIsInit = false;

    /// <summary>
    /// Skipped before Init, because heroID and _battleSeq are not set yet.
    /// </summary>
    void OnEnable()
    {
        if (_bIsInit)
        {
            SetDetail();
        }
    }

    public void Init(IBattleSeq battleSeq, int _heroID, System.Action<SingleHero> _On_Click_Event = null)
    {
        _battleSeq = battleSeq;

        heroID = _heroID;
        canClick = true;

        On_Click_Event = null;
        On_Click_Event = _On_Click_Event;

        _bIsInit = true;

        SetDetail();
    }

    public void SetDetail()
    {
        Update_Name();

        trIsSelect.gameObject.SetActive(false);

        if (HeroInfo.Instance().heroProperDic.ContainsKey(heroID))
        {
            isSummmoned = true;

            //移动层的组件会干扰铺场行为
            GetComponent<DragDropItem_Hero>().enabled = true;

            trLocked.gameObject.SetActive(false);
            trUnlocked.gameObject.SetActive(true);

            heroLevel_UIlabel.text = "Lv." + HeroInfo.Instance().heroProperDic[heroID].level;

            IconSet.Instance().FindAtlasBySpriteName("summon_" + Hero.dic[heroID].heroIcon, heroIcon, OnLoadItemAtlas);
            // The hero rank is first mapped onto the five frame styles, and the frame sprite is
            // named after that style number.
            heroFrame.spriteName = "Pet_Frame" + ToolsUseful.TranslateHeroRankTo5Type(HeroInfo.Instance().heroProperDic[heroID].rank);

            lstStar.RegenerateStarList(HeroInfo.Instance().heroProperDic[heroID].star);

            // Only owned heroes query the battle sequence; in the locked branch trOnStage keeps
            // whatever state it had.
            Updatge_OnStage();
        }
        else
        {
            isSummmoned = false;

            //移动层的组件会干扰铺场行为
            GetComponent<DragDropItem_Hero>().enabled = false;

            trLocked.gameObject.SetActive(true);
            trUnlocked.gameObject.SetActive(false);

            IconSet.Instance().FindAtlasBySpriteName("unsummon_" + Hero.dic[heroID].heroIcon, heroIcon, OnLoadItemAtlas);
            // Locked heroes always use frame style 0.
            heroFrame.spriteName = "Pet_Frame" + 0;


            int PieceID = Hero.dic[heroID].PieceItemID;
            int needCount = HeroInfo.Instance().GetUnLockNeedPieceCount(heroID);
            // With 7 of 10 pieces, the label reads 7/10 and the bar is set to 0.7. Holding at
            // least needCount pieces sets isPieceSufficent.
            if (TreasureInfo.Instance().soulStoneDic.ContainsKey(PieceID))
            {
                int heroCount = TreasureInfo.Instance().soulStoneDic[PieceID];
                if (heroCount >= needCount) isPieceSufficent = true;
                else isPieceSufficent = false;
                currentPiece_UIlabel.text = heroCount + "/" + needCount;
                pieceBar.value = (float)((float)heroCount / (float)needCount);
            }
            else
            {
                // A piece id with no entry in soulStoneDic counts as zero pieces held.
                currentPiece_UIlabel.text = 0 + "/" + needCount;
                pieceBar.value = 0;
                isPieceSufficent = false;
            }
        }
    }

    public void Updatge_OnStage()
    {
        if (_battleSeq.IsInSeq(heroID))
        {
            trOnStage.gameObject.SetActive(true);
        }
        else
        {
            trOnStage.gameObject.SetActive(false);
        }
    }




    public void OnClickEvent()
    {
        if (null != On_Click_Event)
        {
            // Passes this component itself, so the handler can read heroID and the public flags.
            On_Click_Event(GetComponent<SingleHero>());
        }
    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }


    void Update_Name()
    {
        heroName_UIlabel.text = Localization.Get(Hero.dic[heroID].heroName);
        // Unowned heroes keep rank 1, which sets the name colour and adds no suffix.
        int curRank = 1;
        if (HeroInfo.Instance().heroProperDic.ContainsKey(heroID))
        {
            curRank = HeroInfo.Instance().heroProperDic[heroID].rank;
            // Some ranks add a suffix to the name; for example, rank 6 gives a name ending in +2,
            // and ranks not listed add nothing.
            switch (curRank)
            {
                case 3:
                case 5:
                case 8:
                    heroName_UIlabel.text += " +1";
                    break;
                case 6:
                case 9:
                    heroName_UIlabel.text += " +2";
                    break;
                case 10:
                    heroName_UIlabel.text += " +3";
                    break;
            }
        }

        ToolsUseful.SetQualityColor(curRank, heroName_UIlabel, ToolsUseful.QualityColorType.Hero);
    }
}
