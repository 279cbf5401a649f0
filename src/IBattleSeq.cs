/*
 * Contract for a position-indexed sequence of int hero ids, with an Action slot for change
 * callbacks and a params method to request a new order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 英雄云顺序序列化
/// 所有继承该接口的对象，注册顺序变更事件就能得到回调
/// </summary>
public interface IBattleSeq
{
    Action OnChangeSeqResp { get; set; }
    void RegisterSeqChangeEvent(Action onChangeSeq);
    void UnRegisterSeqChangeEvent();
    int SeqCount();
    int GetByIndex(int nIndex);
    int SeqRealCount();
    int this[int index] { get; }
    IEnumerable<int> GetList();
    void Req_ChangeSeq(params int[] nHeroIds);
    bool IsInSeq(int nHeroId);
    bool ChechIsUnLock(int nIndex);
}
