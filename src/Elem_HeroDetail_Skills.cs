/*
 * Calls Init on each normal skill slot with the hero id and the slot's index. The special skill is
 * shown and initialized only when the hero's heroFitSkillId is non-zero.
 */
using UnityEngine;

public class Elem_HeroDetail_Skills : MonoBehaviour
{

	//-------------------------------------------
	//母类当前为 CharacterDetailFrame.cs
	//和所有技能相关，包括技能解锁，技能升级，技能描述部分
	//-------------------------------------------

	public SingleNormalSkill[] normalSkills;
	public SingleSpecialSkill specailSkill;
	int heroID;

	public void Init(int _heroID)
	{
		heroID = _heroID;

		for (int i = 0; i < normalSkills.Length; i++)
		{
			normalSkills[i].Init(heroID, i);
		}

		if (Hero.dic[heroID].heroFitSkillId != 0)
		{
			specailSkill.gameObject.SetActive(true);
			specailSkill.Init(heroID);
		}
		else
		{
			specailSkill.gameObject.SetActive(false);
		}
	}
}
