/*
 * Adapts the arena defence lineup held by ArenaManager.LstDefArray to IBattleSeq. Reads index that
 * list directly, where 0 marks an empty slot, and changes go to Req_ChangeDefSeq. A registered
 * callback is invoked when _eventOnChangeDefSeq fires, and every slot counts as unlocked.
 */
using System;
using System.Collections.Generic;

public class PlayerDefSeq : IBattleSeq
{
    private System.Action _onChangeSeqResp;

    #region IBattleSeq 成员

    public int SeqCount()
    {
        return ArenaManager.Instance.LstDefArray.Count;
    }

    public int GetByIndex(int nIndex)
    {
        return ArenaManager.Instance.LstDefArray[nIndex];
    }

    public void Req_ChangeSeq(params int[] nHeroIds)
    {
        // Always sends three ids, padding with 0 and dropping extras: passing only (12) sends (12,
        // 0, 0).
        ArenaManager.Instance.Req_ChangeDefSeq(nHeroIds.Length <= 0 ? 0 : nHeroIds[0], nHeroIds.Length <= 1 ? 0 : nHeroIds[1], nHeroIds.Length <= 2 ? 0 : nHeroIds[2]);
    }

    public bool IsInSeq(int nHeroId)
    {
        return ArenaManager.Instance.IsInDefArray(nHeroId);
    }

    public IEnumerable<int> GetList()
    {
        return ArenaManager.Instance.LstDefArray;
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
        // Stores a single callback, replacing any earlier one; removing before adding keeps one
        // subscription.
        OnChangeSeqResp = onChangeSeq;
        ArenaManager.Instance._event._eventOnChangeDefSeq -= OnBattleArraySet;
        ArenaManager.Instance._event._eventOnChangeDefSeq += OnBattleArraySet;
    }

    public void UnRegisterSeqChangeEvent()
    {
        ArenaManager.Instance._event._eventOnChangeDefSeq -= OnBattleArraySet;
    }

    private void OnBattleArraySet()
    {
        if (OnChangeSeqResp != null)
        {
            OnChangeSeqResp();
        }
    }
    
    public bool ChechIsUnLock(int nIndex)
    {
        // The defence lineup has no level gate, so every index reports unlocked.
        return true;
    }

    #endregion

    #region IVArrayList<int> 成员

    public int this[int nIndex]
    {
        get
        {
            // Indexes at or beyond the list count yield 0 rather than an exception.
            if (nIndex >= this.SeqCount()) return 0;
            else return GetByIndex(nIndex);
        }
    }

    #endregion

    #region IBattleSeq 成员

    public int SeqRealCount()
    {
        int nCount = 0 ;
        // Empty slots hold 0 and are skipped: {0, 4, 9} gives 2.
        for (int i = 0; i < ArenaManager.Instance.LstDefArray.Count; i++)
        {
            if (ArenaManager.Instance.LstDefArray[i] != 0)
                nCount++;
        }
        return nCount;
    }

    #endregion
}
