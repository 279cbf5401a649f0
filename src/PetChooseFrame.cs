/*
 * Lets the player pick a pet for a hero. InitFrame stores the hero and the callback, destroys
 * earlier entries, and then either requests the pet list and waits for Pet_GainList_Event or, when
 * the list is already loaded, schedules RealShowWeapon. RealShowWeapon adds one entry per pet to
 * the grid. A click hides the frame and passes the chosen id on, unless that pet already belongs
 * to this hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetChooseFrame : IFrame
{

    public UIGrid petGrid;
    public GameObject singleChoosePet;
    int heroID;
    System.Action<int> On_Click_Event;

    List<GameObject> ItemList = new List<GameObject>();

    public void InitFrame(int _heroID, System.Action<int> _on_click_event = null)
    {
        heroID = _heroID;
        On_Click_Event = null;
        On_Click_Event = _on_click_event;
        for (int i = 0; i < ItemList.Count; i++)
        {
            // Entries from an earlier opening are destroyed so the grid does not show duplicates.
            Destroy(ItemList[i]);
        }
        ItemList.Clear();
        if (!PetInfo.Instance().isGetPetInfo)
        {
            PetInfo.Instance()._event.Pet_GainList_Event -= RealShowWeapon;
            PetInfo.Instance()._event.Pet_GainList_Event += RealShowWeapon;
            PetInfo.Instance().Req_GainPetList();
        }
        else
        {
            // Invoke is by method name after Time.deltaTime seconds, so renaming RealShowWeapon
            // breaks this path.
            Invoke("RealShowWeapon", Time.deltaTime);
        }
    }

    public void RealShowWeapon()
    {
        PetInfo.Instance()._event.Pet_GainList_Event -= RealShowWeapon;
        foreach (var item in PetInfo.Instance().petInfoDic)
        {
            GameObject itemObj = NGUITools.AddChild(petGrid.gameObject, singleChoosePet);
            itemObj.GetComponent<SingleChoosePet>().InitSingleWeapon(item.Value.petID, AfterClickSingleWeapon);
            itemObj.SetActive(true);
            ItemList.Add(itemObj);
        }
        petGrid.Reposition();
    }

    void AfterClickSingleWeapon(int _weaponUniID)
    {
        Hide();
        if (PetInfo.Instance().petInfoDic[_weaponUniID].heroId == heroID)
        {
            return;
        }
        if (On_Click_Event != null)
        {
            On_Click_Event(_weaponUniID);
        }
    }

    public void OnClickCloseBtn()
    {
        Hide();
    }
}
