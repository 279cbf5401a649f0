/*
 * Lazily created singleton that maps each logic id to one shared IBuffLogic instance. All buffs
 * with the same logic id get that same object, so per-buff state must stay in BuffLogicData.
 * Unknown ids return null.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffLogicManager 
{
    public BuffLogicManager()
    {
        // instance is assigned by Instance() after this constructor returns; calling new directly
        // does not set the singleton.
        instance = null;
        m_BuffLogics = new Dictionary<int, IBuffLogic>();
        Init();
    }

	#region 字段
	static private BuffLogicManager instance;
	private Dictionary<int, IBuffLogic> m_BuffLogics;
	#endregion

	#region 公开方法
	static public BuffLogicManager Instance()
	{
		if( instance == null )
		{
			instance = new BuffLogicManager();
		}
		return instance;
	}
    private void Init()
    {
        // Dictionary.Add throws on a duplicate key, so each logic id can be registered only once.
        m_BuffLogics.Add((int)BuffLogicID.AttrChange, new BuffLogic_AttrChange());
        m_BuffLogics.Add((int)BuffLogicID.HurtDerate, new BuffLogic_HurtDerate());
        m_BuffLogics.Add((int)BuffLogicID.BloodSucke, new BuffLogic_BloodSucke());
        m_BuffLogics.Add((int)BuffLogicID.TriggerSkill, new BuffLogic_TriggerSkill());
        m_BuffLogics.Add((int)BuffLogicID.TransparentEffect, new BuffLogic_TransparentEffect());
        m_BuffLogics.Add((int)BuffLogicID.Magnet, new BuffLogic_Magnet());     //磁铁

    }

	public IBuffLogic GetLogicByID( int logicID )
	{
		if( m_BuffLogics.ContainsKey(logicID) )
		{
            return m_BuffLogics[logicID];
		}
		return null;
	}
    #endregion
}
