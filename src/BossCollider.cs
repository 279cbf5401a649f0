using UnityEngine;

// 懒得克隆FreeCollider了，这个类实现Boss的弱点击中效果
public class BossCollider : MonoBehaviour 
{	
	public RunHealth _myRunHealth;
	
	// Use this for initialization
	void	Start () 
	{
		
	}
	
	// Update is called once per frame
	void	Update () 
	{
	
	}
	
	public void ApplyDamageWithSkill( IAttacker attacker, int nSkillID, int nSkillLev )
	{
		// Set the hit area before passing damage on, so RunHealth sees which weak point took this
		// hit.
		_myRunHealth.curHittedArea = this.transform;
		_myRunHealth.ApplyDamageWithSkill(attacker, nSkillID, nSkillLev);
	}
}
