/*
 * Fills one pet entry in a choice list and reports the pet id to an optional callback when
 * clicked. Static data such as icon and name comes from PetConfig, and per-player data such as
 * rank, level, stars and owner comes from PetInfo. InitSingleWeapon must run first. It also shows
 * which owned hero, if any, has the pet equipped.
 */
using UnityEngine;

public class SingleChoosePet : MonoBehaviour
{
    public UISprite petIcon_UIsprite;
    public UISprite petFrame_UIsprite;
    public UILabel petName_UIlabel;
    public UILabel petLevel_UIlabel;
    public UITable starTable;
    public Transform[] trStars;

    public Transform _trEquipedState;
    public Elem_HeroIcon _equipedOwner;

    private int petID;
    System.Action<int> On_Choose_Event;
    public void InitSingleWeapon(int _petID, System.Action<int> _on_choose_event = null)
    {
        petID = _petID;

        On_Choose_Event = null;
        On_Choose_Event = _on_choose_event;

        IconSet.Instance().FindAtlasBySpriteName(PetConfig.dic[petID].petIcon, petIcon_UIsprite, OnLoadItemAtlas);
        // The frame sprite and the name colour both follow petRank; for example, rank 3 selects
        // the sprite named Pet_Frame3.
        petFrame_UIsprite.spriteName = "Pet_Frame" + PetInfo.Instance().petInfoDic[petID].petRank.ToString();
        petName_UIlabel.text = Localization.Get(PetConfig.dic[petID].petName);
        petLevel_UIlabel.text = "Lv." + PetInfo.Instance().petInfoDic[petID].petLevel;
        ToolsUseful.SetQualityColor(PetInfo.Instance().petInfoDic[petID].petRank, petName_UIlabel, ToolsUseful.QualityColorType.Pet);

        // Stars with an index below petStar are shown and the rest are hidden. A petStar above
        // trStars.Length simply shows every star.
        for (int i = 0; i < trStars.Length; i++)
        {
            if (i < PetInfo.Instance().petInfoDic[petID].petStar)
            {
                trStars[i].gameObject.SetActive(true);
            }
            else
            {
                trStars[i].gameObject.SetActive(false);
            }
        }

        Init_CheckEquiped();

        // Tells the UITable to lay out the stars again now that their active states have changed.
        starTable.repositionNow = true;


    }

    void Init_CheckEquiped()
    {
        int equipedHeroID = PetInfo.Instance().petInfoDic[petID].heroId;

        // A heroId of 0, or a hero the player does not have in heroProperDic, hides the equipped
        // marker and leaves _equipedOwner untouched.
        if (equipedHeroID == 0 ||
            !HeroInfo.Instance().heroProperDic.ContainsKey(equipedHeroID))
        {
            _trEquipedState.gameObject.SetActive(false);
            return;
        }
        _trEquipedState.gameObject.SetActive(true);
        _equipedOwner.InitData(equipedHeroID, HeroInfo.Instance().heroProperDic[equipedHeroID].rank,HeroInfo.Instance().heroProperDic[equipedHeroID].star);
    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }


    public void OnClickChooseWeapon()
    {
        // The callback is optional; without one the click does nothing.
        if (null != On_Choose_Event)
        {
            On_Choose_Event(petID);
        }
    }
}
