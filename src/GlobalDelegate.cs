/*
 * Acts as one lazily created hub of delegate fields, through which game systems publish and
 * subscribe to server, kill, input, loading, endless-mode, item, boss and hurt notifications.
 * Callers reach it through Instacne(), add handlers to the public fields and raise them after a
 * null check, as GlobalData does with Connect2Server_Event and NotNetwork_Event. The fields are
 * plain delegates rather than events, so any holder can invoke or overwrite them.
 */
using DataFormat;
public class GlobalDelegate
{
	#region 实例
	/// <summary>
	/// This is assigned only in Instacne.
	/// </summary>
	private static GlobalDelegate instance = null;
	#endregion
	
	#region 服务器相关
	public delegate void STRINGDELEGATE(string value);
	public STRINGDELEGATE ServerChangedEvent;

	public delegate void BOOLDELEGATE(bool isSuccess);
	public BOOLDELEGATE Connect2Server_Event;
	public BOOLDELEGATE Connect2AccountServer_Event;
	
	public delegate void INT_DELEGATE(int _int);
	public INT_DELEGATE Collect_Reward_Event;

	public INT_DELEGATE Change_Time_Event;
	public INT_DELEGATE Can_Summon_Event;
	#endregion
	
	public VOIDDELEGATE NotNetwork_Event;
	
	public VOIDDELEGATE getAllHero_Event;
	public VOIDDELEGATE getItemInfo_Event;
	public VOIDDELEGATE getDungeon_Event;


	#region 副本通用,当前副本的击杀数或者副本成绩通用方法
	//杀死了一个敌人
	public VOIDDELEGATE Kill_Enemy_Event;
	public INT_DELEGATE Kill_Monster_Event;
	//跑了一段距离
	public VOIDDELEGATE Run_Distance_Event;
	//跑了一段时间
	public VOIDDELEGATE Run_Time_Event;
	//收集到了地上掉落的可互动物体的时候
	public VOIDDELEGATE Collet_Special_Item_Event;
	//压了攻击键
	public VOIDDELEGATE PressFire_Event;
	//放了攻击键
	public VOIDDELEGATE ReleaseFire_Event;
	//压了跳跃键
	public VOIDDELEGATE PressJump_Event;
	//放了跳跃键
	public VOIDDELEGATE ReleaseJump_Event;
	//连击
	public VOIDDELEGATE ShowSuccessiveKillAmount;
	public VOIDDELEGATE On_Click_Back_Event;
	
	#endregion

	//UI_Loading界面加载后触发的事件
	public VOIDDELEGATE On_Loading_Finish_Event;

	//UI_Loading界面加载后触发的事件
	public VOIDDELEGATE On_Loading_Real_Finish_Event;
	
	//Endless模式得分改变
	public VOIDDELEGATE On_Endless_Score_Change_Event;
	
	// Endless模式关卡改变
	public VOIDDELEGATE On_Endless_Level_Change_Event;

	//	Endless模式金币改变
	public VOIDDELEGATE On_Endless_Coin_Change_Event;
	//添加了一个道具
	public CHANGEITEMCOUNT Change_Item_Count_Event;

	//冲刺开始，开始让玩家进行操作
	public VOIDDELEGATE On_StartGame_StartControl;

	//删除了一个道具
	public DELETEITEM Delete_Item_Event;

	//显示BossHP
	public INT_DELEGATE ShowBossHP_Event;

	//Boss血量改变
	public BOSSHPCHANGE BossHPChange_Event;

	//击杀一个Boss
	public VOIDDELEGATE Kill_Boss_Event;

	//Boss特效结束后的事件
	public INT_DELEGATE Boss_Alert_End_Event;
	public INT_INT_DELEGATE Boss_Cast_Skill_Event;

	public AnythingOnHurt AnythingOnHurtEvent;
	/// <summary>
	/// Forwards its five arguments unchanged, and only when AnythingOnHurtEvent has subscribers, so
	/// raising it with no listeners does nothing.
	/// </summary>
	public void AnythingOnHurtAct (RunHealth comHealth, float fHurtOff, float fLeft, float fTotal, int nSkillID)
	{
		if (AnythingOnHurtEvent != null)
			AnythingOnHurtEvent (comHealth, fHurtOff, fLeft, fTotal, nSkillID);
	}

	#region DELEGATE
	public delegate void VOIDDELEGATE ();
	public delegate void CHANGEITEMCOUNT (int itemID);
	public delegate void DELETEITEM (int itemID, ItemType itemType);
	public delegate void FLOAT_DELEGATE (float _float);
	public delegate void INT_INT_DELEGATE (int _int,int _int2);

	//Boss头顶的血条
	public delegate void BOSSHPCHANGE (float current,float total);

	public delegate void AnythingOnHurt (RunHealth comHealth, float fHurtOff, float fLeft, float fTotal, int nSkillID);
	#endregion

	#region 单例模式的构建方法
	/// <summary>
	/// Creates the object on the first call, and every later call returns that same object.
	/// Handlers stored in its fields therefore stay attached until removed.
	/// </summary>
	public static GlobalDelegate Instacne()
	{
		if(instance==null)
			instance = new GlobalDelegate();
		return instance;
	}
	#endregion
}
