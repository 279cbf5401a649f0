/*
 * Shows one weapon in a selection list, along with the hero who has it equipped if there is one,
 * and passes the weapon's unique instance ID to On_Choose_Event when it is clicked.
 */
using UnityEngine;

public class SingleChooseWeapon : MonoBehaviour
{
    public SingleItem_Weapon weaponIcon;
    public UILabel weaponName_UIlabel;
    public UILabel weaponLevel_UIlabel;
    public Transform _trEquipedState;
    public Elem_HeroIcon _equipedOwner;

    public delegate void INTDELEGATE(int _weaponUniID);
    public INTDELEGATE On_Choose_Event;
    
    int weaponUniID;

    /// <summary>
    /// _weaponUniID identifies the owned weapon and keys WeaponInfo, while _weaponID keys
    /// WeaponConfig for the display name. The name colour comes from the instance's rank plus one,
    /// and the previous callback is replaced each time the row is reused.
    /// </summary>
    public void InitSingleWeapon(int _weaponUniID, int _weaponID, int _weaponLevel, INTDELEGATE _on_choose_event = null)
    {
        weaponUniID = _weaponUniID;
        On_Choose_Event = null;
        On_Choose_Event = _on_choose_event;

        weaponIcon.InitItem(_weaponUniID, null);
        weaponName_UIlabel.text = Localization.Get(WeaponConfig.dic[_weaponID].weaponName);
        ToolsUseful.SetQualityColor(WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponRank + 1, weaponName_UIlabel, ToolsUseful.QualityColorType.Pet);
        weaponLevel_UIlabel.text = _weaponLevel.ToString();

        Init_CheckEquiped();
    }

    /// <summary>
    /// 检查一下是否被装备.
    /// </summary>
    void Init_CheckEquiped()
    {
        //1.是否被英雄装备.
        int _weaponOwner = WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponOwner;
        // An owner of 0, or an owner ID not present in the hero data, counts as unequipped and
        // hides the owner badge.
        if(_weaponOwner == 0 || !HeroInfo.Instance().heroProperDic.ContainsKey(_weaponOwner))
        {
            _trEquipedState.gameObject.SetActive(false);
            return;
        }
        
        _trEquipedState.gameObject.SetActive(true);
        //设置icon.
        _equipedOwner.InitData(_weaponOwner, HeroInfo.Instance().heroProperDic[_weaponOwner].rank, HeroInfo.Instance().heroProperDic[_weaponOwner].star);
    }

    public void OnClickChooseWeapon()
    {
        if (On_Choose_Event != null)
        {
            On_Choose_Event(weaponUniID);
        }
    }
}
