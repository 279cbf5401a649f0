/*
 * Adapts the hero team list held by HeroInfo to IBattleSeq. Reads go straight to heroTeamIDList,
 * where 0 marks an empty slot. Change requests go to Seq_BattleArraySet. RegisterSeqChangeEvent
 * keeps one callback and forwards the Hero_Battal_Array_Set_Event response to it through
 * OnBattleArraySet.
 */
using System;
using System.Collections.Generic;

public class PlayerBattleSeq : IBattleSeq
{
    private System.Action _onChangeSeqResp;

    #region IBattleSeq 成员

    public int SeqCount()
    {
        return HeroInfo.Instance().heroTeamIDList.Length;
    }

    public int GetByIndex(int nIndex)
    {
        return HeroInfo.Instance().heroTeamIDList[nIndex];
    }

    public void Req_ChangeSeq(params int[] nHeroIds)
    {
        // Always sends three slots, padding missing ids with 0 and ignoring any beyond the third:
        // passing (5, 7) sends (5, 7, 0).
        HeroInfo.Instance().Seq_BattleArraySet(nHeroIds.Length <= 0 ? 0 : nHeroIds[0], nHeroIds.Length <= 1 ? 0 : nHeroIds[1], nHeroIds.Length <= 2 ? 0 : nHeroIds[2]);
    }

    public bool IsInSeq(int nHeroId)
    {
        return HeroInfo.Instance().isHeroInTeam(nHeroId);
    }

    public IEnumerable<int> GetList()
    {
        return HeroInfo.Instance().heroTeamIDList;
    }

    public System.Action OnChangeSeqResp
    {
        get
        {
            return _onChangeSeqResp;
        }
        set
        {
            _onChangeSeqResp = value;
        }
    }

    public void RegisterSeqChangeEvent(System.Action onChangeSeq)
    {
        // Only one callback is kept, so a later registration replaces the earlier one; the removal
        // before adding avoids a double subscription.
        OnChangeSeqResp = onChangeSeq;
        HeroInfo.Instance()._event.Hero_Battal_Array_Set_Event -= OnBattleArraySet;
        HeroInfo.Instance()._event.Hero_Battal_Array_Set_Event += OnBattleArraySet;
    }

    public void UnRegisterSeqChangeEvent()
    {
        HeroInfo.Instance()._event.Hero_Battal_Array_Set_Event -= OnBattleArraySet;
    }

    private void OnBattleArraySet()
    {
        if(OnChangeSeqResp != null)
        {
            OnChangeSeqResp();
        }
    }
    
    public bool ChechIsUnLock(int nIndex)
    {
        // A slot is unlocked when the player's level reaches its threshold in GameDefine entry 21:
        // a threshold of 10 unlocks at level 10.
        return GameDefine.dic[21].defineNum[nIndex] <= PlayerInfo.Instance().playerLevel;
    }
    #endregion

    #region IVArrayList<int> 成员

    public int this[int nIndex]
    {
        get
        {
            // Indexes at or past the count return 0, the empty-slot value, instead of throwing.
            if (nIndex >= this.SeqCount()) return 0;
            else return GetByIndex(nIndex);
        }
    }

    #endregion

    #region IBattleSeq 成员

    public int SeqRealCount()
    {
        int nCount = 0;
        // Counts only non-zero ids, so {3, 0, 8} gives 2.
        for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
        {
            if (HeroInfo.Instance().heroTeamIDList[i] != 0)
                nCount++;
        }
        return nCount;
    }

    #endregion
}
