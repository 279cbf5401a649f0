/*
 * Lists one hero's weapons from WeaponInfo.SortWeapon and equips the one picked. InitFrame
 * destroys the previous items and delays RealShowWeapon. Picking the weapon the hero already owns
 * only closes the frame; any other pick sends an equip request, and AfterNetworkBack then hides
 * the frame and runs the caller's callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseWeaponFrame : IFrame
{
    public delegate void VOIDDELEGATE();

    public UIGrid weaponGrid;
    public GameObject singleChooseWeapon;
    int heroID;
    List<GameObject> weaponItemList = new List<GameObject>();

    public VOIDDELEGATE On_Click_Event;

    public void InitFrame(int _heroID, VOIDDELEGATE _on_click_event = null)
    {
        heroID = _heroID;
        On_Click_Event = null;
        On_Click_Event = _on_click_event;
        for (int i = 0; i < weaponItemList.Count; i++)
        {
            // Unity's Destroy takes effect at the end of the frame, so rebuilding after about one
            // frame's time keeps the old items out of the grid's Reposition.
            Destroy(weaponItemList[i]);
        }
        weaponItemList.Clear();

        Invoke("RealShowWeapon", Time.deltaTime);
    }

    public void RealShowWeapon()
    {
        List<SingleWeaponInfo> lstWeapons = WeaponInfo.Instance().SortWeapon(heroID, true);
        for (int i = 0; i < lstWeapons.Count; i++)
        {
            GameObject weaponItem = NGUITools.AddChild(weaponGrid.gameObject, singleChooseWeapon);
            weaponItem.GetComponent<SingleChooseWeapon>().InitSingleWeapon(lstWeapons[i].weaponUniID, lstWeapons[i].weaponID, lstWeapons[i].weaponLevel, AfterClickSingleWeapon);
            weaponItem.SetActive(true);
            weaponItemList.Add(weaponItem);
        }
        weaponGrid.Reposition();
    }

    void AfterClickSingleWeapon(int _weaponUniID)
    {
        //如果点击自己的武器，直接退出
        if (WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponOwner == heroID)
        {
            Hide();
            return;
        }

        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= AfterNetworkBack;
        // Removing the handler before adding it keeps one subscription; AfterNetworkBack
        // unsubscribes itself when the reply arrives.
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet += AfterNetworkBack;
        WeaponInfo.Instance().WeaponEquipReq(_weaponUniID, heroID, sysaria.puton_off_enum.PUT_ON_TYPE);
    }

    void AfterNetworkBack()
    {
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= AfterNetworkBack;
        Hide();
        if (On_Click_Event != null)
        {
            On_Click_Event();
        }
    }

    public void OnClickCloseBtn()
    {
        Hide();
    }
}
