/*
 * Recycles skill logic objects, keeping one queue per SkillLogicType. InstanceLogicBase takes an
 * object from the type's queue, or builds a new one when the queue is empty. DestroySkillLogic
 * returns an object to the queue for its own _logicType.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillLogicPool
{
	private Dictionary<SkillLogicType, Queue<SkillLogicBase>> _dictPool = new Dictionary<SkillLogicType, Queue<SkillLogicBase>>();
	public SkillLogicPool()
	{

	}

	//实例化一个B对象，如果池中存在B对象，则出队首的那个B，否则调用默认构造器生成一个B
	public SkillLogicBase InstanceLogicBase(SkillLogicType eType)
	{
		if (!_dictPool.ContainsKey(eType))
		{
			_dictPool.Add(eType, new Queue<SkillLogicBase>());
			// The first request for a type creates that type's queue and builds a fresh object.
			return CreateNewLogic(eType);
		}

		if (_dictPool[eType].Count == 0)
		{
			return CreateNewLogic(eType);
		}
		return _dictPool[eType].Dequeue();
	}
	//回收一个B对象，如果池中已存在这个B对象则忽略，否则放入它
	public void DestroySkillLogic(SkillLogicBase item)
	{
		if (!_dictPool.ContainsKey(item._logicType))
		{
			_dictPool.Add(item._logicType, new Queue<SkillLogicBase>());
		}
		// Contains scans the queue, so returning the same object twice still leaves only one
		// queued copy.
		if (!_dictPool[item._logicType].Contains(item))
			_dictPool[item._logicType].Enqueue(item);
	}

	//清除池中所有的对象
	public void ClearAll()
	{
		// Empties the queues but keeps their keys.
		foreach(KeyValuePair<SkillLogicType, Queue<SkillLogicBase>> item in _dictPool)
			item.Value.Clear();
	}

	private SkillLogicBase CreateNewLogic(SkillLogicType eType)
	{
		switch (eType)
		{
			case SkillLogicType.Normal:
				return new SkillLogic_Normal();
			case SkillLogicType.Bullet:
				return new SkillLogic_Bullet();
			case SkillLogicType.Call:
				return new SkillLogic_Call();
			case SkillLogicType.Combine:
				return new SkillLogic_Combine();
			case SkillLogicType.Seqence:
				return new SkillLogic_Seqence();
			case SkillLogicType.JustEffectHurt:
				return new SkillLogic_JustEffectHurt();
			case SkillLogicType.AttackerFade:
				return new SkillLogic_AttackerFade();
			default:
				// Types not listed here return null to the caller.
				return null;
		}
	}

	public void  DebugLogOut()
	{
		foreach(KeyValuePair<SkillLogicType, Queue<SkillLogicBase>> item in _dictPool)
			Debug.Log(item.Key + ":" + item.Value.Count);
	}
};
