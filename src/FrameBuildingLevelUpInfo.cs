/*
 * Shows a level-up summary for one of four building kinds. The static ShowLevelUpInfo opens the
 * frame through CommonUIManager and then calls SetData. SetData hides all four detail panels,
 * activates and fills the one that matches the building type, and writes the old and new level
 * numbers.
 */
using UnityEngine;

public class FrameBuildingLevelUpInfo : IFrame
{
	public Elem_BuildLevUpInfoResCreator _resCreator;

	public elem_BuildLevUpInfoStorage _storage;

	public Elem_BuildLevUpSpeed _speed;

	public Elem_BuildingLevelUpInfoMakeItem _makeitem;

	public UILabel previousLevel_UIlabel;

	public UILabel currentLevel_UIlabel;

	public override void OnLoad()
	{
		base.OnLoad();

		Reset();
	}

	#region Public Method

	/// <summary>
	/// nExtraData is read only in the speed case, where it is cast to BuildingUpgradeType; the
	/// other building types ignore it.
	/// </summary>
	public static void ShowLevelUpInfo(sysaria.build_type eType, int nCurLev, int nExtraData = 0)
	{
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEBUILDUPINFO, null, false);
		FrameBuildingLevelUpInfo frame = (FrameBuildingLevelUpInfo)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEBUILDUPINFO);
		frame.SetData(eType, nCurLev, nExtraData);
	}

	#endregion

	public void SetData(sysaria.build_type eType, int nCurLev, int nExtraData = 0)
	{
		// Reset runs first so a panel left active by an earlier call is hidden. A type not handled
		// by the switch leaves all four panels hidden but still sets the level labels.
		Reset();

		switch (eType)
		{
			case sysaria.build_type.BUILDING_TYPE_RES:
				{
					_resCreator.gameObject.SetActive(true);
					_resCreator.SetData(nCurLev);
					break;
				}
			case sysaria.build_type.BUILDING_TYPE_DESPOT:
				{
					_storage.gameObject.SetActive(true);
					_storage.SetData(nCurLev);
					break;
				}
			case sysaria.build_type.BUILDING_TYPE_SPEEDED:
				{
					_speed.gameObject.SetActive(true);
					_speed.SetData(nCurLev, (BuildingUpgradeType)nExtraData);
					break;
				}
			case sysaria.build_type.BUILDING_TYPE_WEAPON:
				{
					_makeitem.gameObject.SetActive(true);
					_makeitem.SetData(nCurLev);
					break;
				}
		}
	

		// The previous level is one below the current one, so nCurLev 5 shows 4 and 5.
		previousLevel_UIlabel.text = ((int)(nCurLev - 1)).ToString(); 
		currentLevel_UIlabel.text = nCurLev.ToString();
	}

	private void Reset()
	{
		_resCreator.gameObject.SetActive(false);
		_storage.gameObject.SetActive(false);
		_speed.gameObject.SetActive(false);
		_makeitem.gameObject.SetActive(false);
	}

	public void OnBnClickClose()
	{
		Hide();
	}

}
