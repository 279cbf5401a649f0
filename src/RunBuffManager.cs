/*
 * Holds the active buffs of one GameObject keyed by buff ID, builds them through a small reuse
 * pool, ticks them each frame and removes those that report they are finished. A repeated ID is
 * not added again; its existing buff is covered with the new level instead. Removal plays the
 * disappear step, drops the entry, raises the remove event and returns the object to the pool.
 * RunBuffEvent lets other code observe add, cover and remove, and PausedUpdate stops ticking while
 * hiding effect objects.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RunBuffManager : MonoBehaviour
{
    // 默认给你返回 可以
    // 可以添加buff
    public Func<bool> _funcCheckCanAddBuff;

    public RunBuffEvent _event = new RunBuffEvent();	// 本地的事件处理

    Dictionary<int, BuffBase> _dictBuffs = new Dictionary<int, BuffBase>(); // int为BuffID

    /// <summary>
    /// Buffs that finish during Update are collected here first, because removing from _dictBuffs
    /// while enumerating its values would throw.
    /// </summary>
    List<BuffBase> _lstWillDelete = new List<BuffBase>();

    public Dictionary<int, BuffBase> DictBuffs
    {
        get { return _dictBuffs; }
    }

    bool _bPauseUpdate;

    public bool PausedUpdate
    {
        get { return _bPauseUpdate; }
        set
        {
            // Pausing hides each buff's effect object and unpausing shows it again; null effect
            // objects are skipped.
            _bPauseUpdate = value;

            foreach (var item in DictBuffs)
            {
                if (item.Value.effectObj != null)
                {
                    item.Value.effectObj.SetActive(!value);
                }
            }
        }
    }

    /// <summary>
    /// 添加信息（供逻辑使用）
    /// </summary>
    /// <param name="nBuffID">buff</param>
    public void AddBuff(int nBuffID, GameObject goAttacker = null, int nLev = 1)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---" + name + "AddBUff:" + nBuffID + " attacker:" + goAttacker);

        // A registered check that returns false rejects the add before any lookup; with none
        // registered every add goes ahead.
        if (_funcCheckCanAddBuff != null)
        {
            if (!_funcCheckCanAddBuff())
                return;
        }

        // A null result is the only route to Dictionary.Add, so the add below never meets a
        // duplicate key.
        BuffBase bb = GetBuff(nBuffID);
        if (bb == null)
        {
            // 磁铁
            if (_dictBuffs.ContainsKey(10021) && nBuffID == 100006)
            {
                // While buff 10021 is active, a new 100006 is refused outright and no event is
                // raised.
                Debug.LogWarning("<color=red>[这里是为了出版本搞的关于永久性磁铁与普通磁铁冲突问题，出完版本再想法解决]</color>");
                return;
            }

            // 从对象池中重新获得 flyBB
            bb = Pool_CreateNewBuff(nBuffID, goAttacker, this.gameObject, nLev);

            // add it in dictionary
            _dictBuffs.Add(nBuffID, bb);

            // performence
            bb.AppearProcess();

            // 队伍事件
            _event.OnAddBuffEvent(bb);
        }
        else // recrrent the buff
        {
            bb.CoverProcess(nLev);

            // 队伍事件
            _event.OnCoverBuffEvent(bb);
        }

    }

    /// <summary>
    /// 去掉BUff
    /// </summary>
    /// <param name="buff"></param>
    public void RemoveBuff(BuffBase buff)
    {
        // play the disappear performance
        buff.DisappearProcess(false);

        // buff的消失事件
        _dictBuffs.Remove(buff.config.buffId);

        // The dictionary key comes from buff.config.buffId, so it must equal the ID used when the
        // buff was added.
        _event.OnRemoveBuffEvent(buff);

        // The object goes back to the pool only after listeners have run, so they still see it
        // before Pool_CreateNewBuff can reuse it.
        Pool_DeleteBuff(buff);
    }

    /// <summary>
    /// 去掉buff
    /// </summary>
    public void RemoveBuff(int nBuffID)
    {
        BuffBase bb = GetBuff(nBuffID);
        if (bb != null)
        {
            RemoveBuff(bb);
        }
    }

    /// <summary>
    /// 获得buff
    /// </summary>
    /// <returns></returns>
    public BuffBase GetBuff(int nBuffID)
    {
        if (_dictBuffs.ContainsKey(nBuffID))
        {
            return _dictBuffs[nBuffID];
        }

        return null;
    }

    /// <summary>
    /// 清理buff
    /// </summary>
    public void ClearBuff()
    {
        // Keys are copied first because RemoveBuff changes the dictionary during the loop.
        List<int> lst = new List<int>(_dictBuffs.Keys);
        for (int i = 0; i < lst.Count; i++)
        {
            RemoveBuff(lst[i]);
        }
    }

    void Update()
    {
        if (_bPauseUpdate)
            return;

        foreach (BuffBase bb in _dictBuffs.Values)
        {
            // A true result from UpdateProcess marks the buff as finished.
            if (bb.UpdateProcess(Time.deltaTime))
            {
                _lstWillDelete.Add(bb);
            }
        }

        for (int i = 0; i < _lstWillDelete.Count; i++)
        {
            RemoveBuff(_lstWillDelete[i]);
        }

        // Clearing leaves the list empty for the next frame, so no buff is removed twice.
        _lstWillDelete.Clear();
    }

    #region 对象池

    List<BuffBase> _lstBuffPool = new List<BuffBase>();

    /// <summary>
    /// 创建一个对象
    /// </summary>
    /// <param name="nBuffID"></param>
    /// <param name="goAttacker"></param>
    /// <param name="goHitter"></param>
    /// <returns></returns>
    BuffBase Pool_CreateNewBuff(int nBuffID, GameObject goAttacker, GameObject goHitter, int nLev)
    {


        BuffBase bb = null;

        // With an empty pool a fresh BuffBase is built; otherwise the first pooled object is reset
        // through ReEnable with the new ID, attacker, target and level, then taken out of the
        // list.
        if (_lstBuffPool.Count == 0)
        {
            bb = new BuffBase(nBuffID, goAttacker, goHitter, nLev);
            Debug.Log("Create From Pool New !!!!!!!!!!!!!!!");
        }
        else
        {
            bb = _lstBuffPool[0];

            bb.ReEnable(nBuffID, goAttacker, goHitter, nLev);

            _lstBuffPool.RemoveAt(0);
        }

        return bb;
    }

    void Pool_DeleteBuff(BuffBase bb)
    {
        // Removed buffs are appended at the end, and Pool_CreateNewBuff takes them from the front.
        _lstBuffPool.Add(bb);
    }

    #endregion

    /// <summary>
    /// Each raise method checks for subscribers first, so raising with none attached does nothing.
    /// </summary>
    public class RunBuffEvent
    {
        // 加
        public delegate void OnAddBuff(BuffBase buff);
        public event OnAddBuff _eventOnAddBuff;

        // 覆盖
        public delegate void OnCoverBuff(BuffBase buff);
        public event OnCoverBuff _eventOnCoverBuff;

        // 删除
        public delegate void OnRemoveBuff(BuffBase buff);
        public event OnRemoveBuff _eventOnRemoveBuff;

        public void OnAddBuffEvent(BuffBase buff)
        {
            if (_eventOnAddBuff != null)
            {
                _eventOnAddBuff(buff);
            }
        }

        public void OnCoverBuffEvent(BuffBase buff)
        {
            if (_eventOnCoverBuff != null)
            {
                _eventOnCoverBuff(buff);
            }
        }

        public void OnRemoveBuffEvent(BuffBase buff)
        {
            if (_eventOnRemoveBuff != null)
            {
                _eventOnRemoveBuff(buff);
            }
        }
    }
}//end of class BuffManager
