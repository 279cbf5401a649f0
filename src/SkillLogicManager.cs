/// <summary>
/// Lazily created singleton that owns one SkillLogicPool and hands out skill logic objects from it
/// by SkillLogicType. GetLogicBySkillID maps a skill's configured logic ID to that type and returns
/// null for IDs not in SkillsConfig.dic. SkillLogicBase.EndSkill gives objects back to this same
/// pool.
/// </summary>
public class SkillLogicManager
{
	private static SkillLogicManager instance;

	private SkillLogicPool _logicPool;

	public SkillLogicManager()
	{
		SkillLogicManager.instance = null;
		this._logicPool = new SkillLogicPool();
		this.Init();
	}

	public SkillLogicPool LogicPool
	{
		get
		{
			return this._logicPool;
		}
	}

	public static SkillLogicManager Instance()
	{
		if (SkillLogicManager.instance == null)
		{
			SkillLogicManager.instance = new SkillLogicManager();
		}
		return SkillLogicManager.instance;
	}

	private void Init()
	{
	}

	public SkillLogicBase GetLogicByID(SkillLogicType typeID)
	{
		return this._logicPool.InstanceLogicBase(typeID);
	}

	public SkillLogicBase GetLogicBySkillID(int nSkillID)
	{
		if (!SkillsConfig.dic.ContainsKey(nSkillID))
		{
			return null;
		}
		return this.GetLogicByID((SkillLogicType)SkillsConfig.dic[nSkillID].skillLogicId);
	}
}
