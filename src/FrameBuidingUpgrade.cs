/*
 * Building upgrade panel driven by Building_Upgrade events. OnLoad subscribes, requests the data
 * and hides the frame. The data reply or any later activation runs InitUpdate, which shows the
 * frame and refreshes each row. An upgrade reply shows the level-up popup and then refreshes.
 */
using UnityEngine;

public class FrameBuidingUpgrade : IFrame {
	
	public UILabel _lbTitle;
	public Elem_BuildingUpgradeItem[] _items;
	
	public override void OnLoad()
	{
		base.OnLoad ();
		
		Building_Upgrade.Instance._event._eventOnUpgrade += _event__eventOnUpgrade;
		Building_Upgrade.Instance._event._eventGetData += _event__eventGetData;
		
		Building_Upgrade.Instance.Req_GetData();
		this.gameObject.SetActive( false );
	}
	
	protected override void OnActive (bool active)
	{
		base.OnActive (active);
		if ( active )
		{
			InitUpdate();
		}
	}
	
	void OnDestroy()
	{
		Building_Upgrade.Instance._event._eventOnUpgrade -= _event__eventOnUpgrade;
		Building_Upgrade.Instance._event._eventGetData -= _event__eventGetData;
	}
	
	/// <summary>
	/// 初始化显示
	/// </summary>
	void InitUpdate()
	{
		gameObject.SetActive( true );
		InitBuildingTitle();
		Refresh();
	}
	
	void InitBuildingTitle()
	{
		_lbTitle.text = Localization.Get( "shijianjiasujianzhumingcheng" );
	}
	
	void Refresh()
	{
		string str = Localization.Get( "shengjijianzhumingcheng" );
		_lbTitle.text = str;
		// One row per BuildingUpgradeType value, in the order Enum.GetValues returns them
		// (ascending by value), each receiving that type's current level; _items needs at least
		// that many entries.
		System.Array arrType = System.Enum.GetValues( typeof( BuildingUpgradeType ) );
		for( int i = 0; i < arrType.Length; i ++ )
		{
			_items[ i ].SetData( (BuildingUpgradeType)arrType.GetValue(i), Building_Upgrade.Instance.GetCurLev( (BuildingUpgradeType)arrType.GetValue(i) ) );
		}
	}
	
	/// <summary>
	/// 关闭界面
	/// </summary>
	public void OnBnClickClose()
	{
		Hide();
	}
	
	void _event__eventGetData ()
	{
		InitUpdate();
	}
	
	/// <summary>
	/// 升级后显示
	/// </summary>
	/// <param name="nCurLev">current level.</param>
	void _event__eventOnUpgrade(BuildingUpgradeType eType, int nCurLev )
	{
		FrameBuildingLevelUpInfo.ShowLevelUpInfo( sysaria.build_type.BUILDING_TYPE_SPEEDED, nCurLev, (int)eType );
		Refresh();
	}
	
	
}
