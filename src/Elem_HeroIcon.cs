/*
 * Fills a hero list item from a hero id, rank and star count. IconSet resolves the icon sprite
 * asynchronously, the frame sprite name comes from the rank, and the level label appears only
 * through the four-argument overload.
 */
using UnityEngine;

public class Elem_HeroIcon : UIControl_ListItemBase
{
    public void InitData(int nHeroId, int nHeroRank, int nStarNum)
    {
        IconSet.Instance().FindAtlasBySpriteName("summon_" + Hero.dic[nHeroId].heroIcon, _spHeroIcon, OnLoadItemAtlas);
        _spHeroFrame.spriteName = "Pet_Frame" + ToolsUseful.TranslateHeroRankTo5Type(nHeroRank);

        if (_lstStar != null)
        {
            _lstStar.RegenerateStarList(nStarNum);
        }

        if (_lbLv != null)
        {
            _lbLv.enabled = false;
        }
    }

    public void InitData(int nHeroId, int nHeroRank, int nStarNum, int nLv)
    {
        // Runs first because the base overload hides the level label, which is then re-enabled;
        // for example, nLv 12 shows "Lv.12".
        InitData(nHeroId, nHeroRank, nStarNum);

        if (_lbLv != null)
        {
            _lbLv.enabled = true;
            _lbLv.text = "Lv." + nLv.ToString();
        }
    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public UISprite _spHeroFrame;
    public UISprite _spHeroIcon;
    public UILabel _lbLv;

    public Elem_UpgradeStarsList _lstStar;
}
