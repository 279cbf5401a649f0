/*
 * Puts a weapon model on a role from config. Init clears the current children and then either
 * loads the hero's default weapon prefab or switches to the weapon recorded for the hero. Drop
 * goes back to the default, and Switch loads a configured weapon prefab. _nCurEmbellishID holds
 * the equipped weapon ID, with 0 meaning the default.
 */
using UnityEngine;



using System;






public class WeaponCtrler : RoleEmbellishBase
{
    /// <summary>
    /// 通过人物ID，配置表获得武器并切换武器到指定角色
    /// 如果角色无武器会尝试通过人物ID读取人物默认武器
    /// </summary>
    public override void Init(int nHeroID, HeroInfoBase heroInfo, Action<GameObject> afterLoad = null)
    {

        foreach (Transform child in gameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        int _nWeaponID = 0;
        if (heroInfo != null && heroInfo.heroProperDic.ContainsKey(nHeroID))
            _nWeaponID = heroInfo.heroProperDic[nHeroID].weaponID;
        // A null heroInfo, an unknown hero and a recorded weapon ID of 0 all lead to the default
        // prefab from Hero.dic.
        if (_nWeaponID == 0)
        {
            _nCurEmbellishID = 0;
            Hero _hero = Hero.dic[nHeroID];
            TranslateEmbellishPrefab(_hero.heroWeaponPrefab, "Prefabs/Weapon", afterLoad);
        }
        else
        {
            // Cleared first so that Switch's same-ID check cannot skip loading after the children
            // were destroyed.
            _nCurEmbellishID = 0;
            Switch(_nWeaponID,afterLoad);
        }
    }


    /// <summary>
    /// 丢弃武器，丢弃后将立即读取人物默认武器
    /// </summary>
    public override bool Drop(int nHeroID, Action<GameObject> afterLoad = null)
    {
        _nCurEmbellishID = 0;
        foreach (Transform child in gameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        // The ID was just cleared, so the hero's default weapon is loaded.
        if (_nCurEmbellishID == 0)
        {
            Hero _hero = Hero.dic[nHeroID];
            TranslateEmbellishPrefab(_hero.heroWeaponPrefab, "Prefabs/Weapon", afterLoad);
        }
        return false;
    }

    /// <summary>
    /// 切换配饰
    /// </summary>
    public override void Switch(int nEmbellishID, Action<GameObject> afterLoad = null)
    {
        // Unknown IDs and the weapon already equipped are ignored.
        if (!WeaponConfig.dic.ContainsKey(nEmbellishID) || _nCurEmbellishID == nEmbellishID)
            return;
        this._nCurEmbellishID = nEmbellishID;
        WeaponConfig _config = WeaponConfig.dic[nEmbellishID];
        TranslateEmbellishPrefab(_config.weaponPrefabName, "Prefabs/Weapon", afterLoad);
    }
}
