/*
 * An icon cell for one owned weapon, keyed by its unique ID. InitItem resolves the config weapon
 * ID through WeaponInfo, sets the icon and quality frame, and writes the level. A click reports
 * the unique ID, not the config ID.
 */
using UnityEngine;

public class SingleItem_Weapon : MonoBehaviour
{
	public delegate void CHOOSEITEM(int _weaponUniID);
	public UISprite itemIcon_UIsprite;
	public UISprite itemFrame_UIsprite;
	public UILabel itemCount_UIlabel;
	CHOOSEITEM Choose_Item_Event;
	int weaponUniID;
	int weaponID;
	
	public void InitItem(int _weaponUniID, CHOOSEITEM _chooseItem_event = null)
	{
		weaponUniID = _weaponUniID;
		// Throws if the unique ID is not in weaponInfoDic.
		weaponID = WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponID;
		Choose_Item_Event = null;
		Choose_Item_Event = _chooseItem_event;
		
		//set weapon icon
		if(WeaponConfig.dic.ContainsKey(weaponID))
		{
			IconSet.Instance().FindAtlasBySpriteName(WeaponConfig.dic[weaponID].weaponIcon, itemIcon_UIsprite, OnLoadItemAtlas);
			itemFrame_UIsprite.spriteName = "Equipment_Frame" + (WeaponConfig.dic[weaponID].weaponQuality);
		}
		
		SetWeaponLevel();
	}
	
	/// <summary>
	/// Writes the bare number with no "Lv." prefix. It can be called again after InitItem to
	/// refresh the level.
	/// </summary>
	public void SetWeaponLevel()
	{
		itemCount_UIlabel.text = WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel.ToString();
	}
	
	private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
	{
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}
		
	public void OnClickWeaponItem()
	{
		if(Choose_Item_Event != null)
		{
			Choose_Item_Event(weaponUniID);
		}
	}
}
