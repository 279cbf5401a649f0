/*
 * Keeps per-hero property records keyed by hero ID, plus a fixed three-slot team of hero IDs in
 * which 0 marks an empty slot. GetEquipAttrAddtion reads a hero's record and the item config to
 * total one attribute bonus. The team methods place or swap heroes, load the team from a list, and
 * test membership or emptiness. ClearInfo empties both the records and the team.
 */
using System;
using System.Collections.Generic;
using DataFormat;

public class HeroInfoBase
{
    public Dictionary<int, HeroProperty> heroProperDic = new Dictionary<int, HeroProperty>();
    public int[] heroTeamIDList = new int[3];

    /// <summary>
    /// Walks the hero's suit item IDs and skips those that are not positive. For each remaining
    /// item, it adds every itemPropertyValue whose matching itemPropertyAddition entry equals
    /// nAttrType. For example, two items listing type 3 with values 10 and 5 give 15. A hero ID or
    /// item ID missing from its dictionary throws KeyNotFoundException.
    /// </summary>
    public virtual float GetEquipAttrAddtion(int _heroID, int nAttrType)
    {
        float ret = 0;
        for (int i = 0; i < heroProperDic[_heroID].heroSuitList.Length; i++)
        {
            if (heroProperDic[_heroID].heroSuitList[i] > 0)
            {
                for (int j = 0; j < ItemConfig.dic[heroProperDic[_heroID].heroSuitList[i]].itemPropertyAddition.Length; j++)
                {
                    if (ItemConfig.dic[heroProperDic[_heroID].heroSuitList[i]].itemPropertyAddition[j] == nAttrType)
                    {
                        ret += ItemConfig.dic[heroProperDic[_heroID].heroSuitList[i]].itemPropertyValue[j];
                    }
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns the slot's old occupant (if nonzero), then the new hero, then whatever was moved
    /// into the hero's former slot. For example, with team [5,7,0], SetHeroTeam(7,0) yields team
    /// [7,5,0] and returns [5,7,5]. If the slot was empty, the hero's old slot gets 0 and the list
    /// ends with 0.
    /// </summary>
    public virtual List<int> SetHeroTeam(int _heroID, int _index)
    {
        int oriID = -1;
        int oriIndex = 0;
        List<int> lstRet = new List<int>();
        if (heroTeamIDList[_index] != 0)
        {
            lstRet.Add(heroTeamIDList[_index]);
        }
        lstRet.Add(_heroID);
        for (int i = 0; i < heroTeamIDList.Length; i++)
        {
            if (heroTeamIDList[i] == _heroID)
            {
                oriID = heroTeamIDList[_index];
                oriIndex = i;
                break;
            }
        }
        heroTeamIDList[_index] = _heroID;
        if (oriID >= 0)
        {
            lstRet.Add(oriID);
            heroTeamIDList[oriIndex] = oriID;
        }
        return lstRet;
    }

    /// <summary>
    /// 通过下发的消息设置阵容中的英雄
    /// </summary>
    /// <param name="lstTeam"></param>
    public virtual void SetHeroTeam(List<int> lstTeam)
    {
        // Copies up to three IDs in order and ignores any extra entries; slots beyond
        // lstTeam.Count are zeroed.
        for (int i = 0; i < heroTeamIDList.Length; i++)
        {
            if (i < lstTeam.Count)
                heroTeamIDList[i] = lstTeam[i];
            else
                heroTeamIDList[i] = 0;
        }
    }

    public virtual bool isHeroInTeam(int _heroID)
    {
        for (int i = 0; i < heroTeamIDList.Length; i++)
        {
            if (_heroID == heroTeamIDList[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The team counts as empty only when every slot holds 0.
    /// </summary>
    public virtual bool isHeroTeamIsEmpty()
    {
        foreach (int i in heroTeamIDList)
        {
            if (i != 0)
            {
                return false;
            }
        }
        return true;
    }

    public virtual void ClearInfo()
    {
        heroProperDic.Clear();
        for (int i = 0; i < heroTeamIDList.Length; i++)
        {
            heroTeamIDList[i] = 0;
        }
    }
}
