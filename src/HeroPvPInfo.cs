/*
 * Provides a hero property variant whose pet, pet-boosted power and pet attribute enhancement are
 * looked up by hero ID in PvPManager's shared pet info rather than in the base record. Its weapon
 * and widget IDs live in this class's own fields. SetPetItem registers a supplied pet into that
 * shared pet info. HeroPvpInfo adds nothing to HeroInfoBase.
 */
using System.Collections.Generic;
using sysaria;
using DataFormat;


public class HeroPvPProperty : HeroProperty
{
    private int _nWeaponId_NotMyHero;
    private int _nWidgetID_NotMyHero;


    public HeroPvPProperty(int _id, int _heroid, int _herotype, int _star, int _rank,
                           int _exp, int _level, int _suit_1, int _suit_2, int _suit_3, int _suit_4, int _suit_5, int _suit_6,
                           bool _isfight, int _weaponUniID, int _widgetUniID, user_pet_info_item petItem, List<user_hero_skill_itemdata> lstSkillInfo)
        : base(_id, _heroid, _herotype, _star, _rank, _exp, _level, _suit_1, _suit_2, _suit_3, _suit_4,
                _suit_5, _suit_6, _isfight, _weaponUniID, _widgetUniID, petItem, lstSkillInfo)
    { }

    /// <summary>
    /// A pet UID of 0 means no pet, and power_Display is returned as is. Otherwise that pet's power
    /// is added, so 1200 plus a pet of 300 gives 1500.
    /// </summary>
    public override int GeneratePower()
    {
        int nRet = power_Display;

        int nPetUID = PvPManager.Instance.PetInfo.GetEquipedPetId((int)this.heroId);
        if (nPetUID != 0)
        {
            nRet += PvPManager.Instance.PetInfo.petInfoDic[nPetUID].power;
        }

        return nRet;
    }

    public override float GeneratePetEnhanceValue(BuffLogic_AttrChangeType eType, float fBaseValue)
    {
        int nPetUID = PvPManager.Instance.PetInfo.GetEquipedPetId((int)this.heroId);
        if (nPetUID != 0)
        {
            float fPercent = 0;
            float fAbsAdd = 0;

            // Only when the pet reports an enhancement for eType is the base scaled by fPercent
            // and then increased by fAbsAdd. For example, base 100 with 1.1 and 5 gives 115.
            // Otherwise the base value is returned unchanged.
            if (PvPManager.Instance.PetInfo.petInfoDic[nPetUID].GetEnhanceHeroAttrValueBySpecialSkill(eType, ref fAbsAdd, ref fPercent))
            {
                fBaseValue = fBaseValue * fPercent + fAbsAdd;
            }
        }

        return fBaseValue;
    }


    public override int petID { get { return PvPManager.Instance.PetInfo.GetEquipedPetId((int)this.heroId); } }
    /// <summary>
    /// Weapon and widget IDs are read and written through this class's private fields.
    /// </summary>
    public override int weaponID { get { return _nWeaponId_NotMyHero; } set { _nWeaponId_NotMyHero = value; } }
    public override int widgetID { get { return _nWidgetID_NotMyHero; } set { _nWidgetID_NotMyHero = value; } }

    public override void SetPetItem(user_pet_info_item petItem)
    {
        // A null petItem registers nothing. Otherwise each field is cast to int and passed to
        // AddPet, with the owning hero ID last.
        if (petItem != null)
        {
            PvPManager.Instance.PetInfo.AddPet((int)petItem.petid, (int)petItem.rank, (int)petItem.star, (int)petItem.level, (int)petItem.suit_1,
                                   (int)petItem.suit_2, (int)petItem.suit_3, (int)petItem.suit_4, (int)petItem.heroid);
        }
    }
}

public class HeroPvpInfo : HeroInfoBase
{
}
