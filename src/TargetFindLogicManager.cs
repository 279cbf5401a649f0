/*
 * Lazily created registry that builds one finder per TargetFindType and hands it out by numeric
 * ID. Every caller receives the same shared instance, so a mask and limit set through Init carry
 * over to the next caller.
 */
using System.Collections.Generic;

// 目标搜索逻辑
/* 使用目标查找逻辑时，每次只能查找一个类别下有限数量的对象
 * 比如：查找一个敌我家族的有限数量个人
 * 
 * 
 * */



public class TargetFindLogicManager
{
	private static TargetFindLogicManager instance;

	private Dictionary<int,TargetFindLogicBase> _dictLogics;

	public TargetFindLogicManager()
	{
		instance = null;
		_dictLogics = new Dictionary<int, TargetFindLogicBase>();
		Init();
	}

	public static TargetFindLogicManager Instance()
	{
		if(instance == null)
		{
			instance = new TargetFindLogicManager();
		}
		return instance;
	}

	private void Init()
	{

		// Each type is added once; adding a second finder under an existing ID would make
		// Dictionary.Add throw.
		_dictLogics.Add((int)TargetFindType.Type_Self,new TFLogic_Self());
		_dictLogics.Add((int)TargetFindType.Type_Single,new TFLogic_Single());
		_dictLogics.Add((int)TargetFindType.Type_Sector,new TFLogic_Sector());
		_dictLogics.Add((int)TargetFindType.Type_Sphere,new TFLogic_Sphere());
		_dictLogics.Add((int)TargetFindType.Type_Rectangle,new TFLogic_Rectangle());
		_dictLogics.Add((int)TargetFindType.Type_LineRectangle,new TFLogic_LineRectangle());
		_dictLogics.Add((int)TargetFindType.Type_TraceMaster,new TFLogic_Master());
		
		
	}

	// 通过ID值查找逻辑非常方便
	public TargetFindLogicBase GetLogicByID(int logicID)
	{
		// Unregistered IDs return null instead of throwing.
		if(_dictLogics.ContainsKey(logicID))
			return _dictLogics[logicID];

		return null;
	}
}
