/*
 * Carries one buff's context into the shared logic objects by ref: attacker, hitter, buff id,
 * level, and a string-keyed Hashtable. Change writes into that table and ReChange reads from it.
 */
using UnityEngine;
using System.Collections;

/*************************************************
 * Buff逻辑所需数据
*************************************************
 */
public class BuffLogicData  
{
    #region 字段
    public GameObject _goAttacker;
    public GameObject _goHitter;
    public int _nBuffID;
    public int _nLev = 1;                           //等级


    private Hashtable _tableValues = new Hashtable();

    #endregion
    /// <summary>
    /// 获得备用的数据
    /// </summary>
    public object GetBackUpValue(string strKey, object defaultValue = null)
    {
        // Absent keys give defaultValue (null unless given), so callers that unbox to a value type
        // need the key to exist.
        if (_tableValues.Contains(strKey))
        {
            return _tableValues[strKey];
        }
        return defaultValue;
    }
    /// <summary>
    /// 放入备用数据
    /// </summary>
    public void SetBackUpValue(string strKey, object value)
    {
        // Overwrites an existing key instead of adding it again.
        if (_tableValues.Contains(strKey))
        {
            _tableValues[strKey] = value;
        }
        else
        {
            _tableValues.Add(strKey, value);
        }
    }
    /// <summary>
    /// 清除所有备用的数据
    /// </summary>
    public void ClearBackUpData()
    {
        _tableValues.Clear();
    }

    
}
