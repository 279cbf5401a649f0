/*
 * A bag cell for weapons, equipment, materials, soul stones and widgets. What the ID means depends
 * on the type. For WEAPON and WIGEDIT it is a key into WeaponInfo or WidgetInfo, whose entry
 * supplies the config ID. For the other types it is the ItemConfig key itself. InitItem stores the
 * ID and type, sets the icon and frame, then calls SetItemText. SetItemText can be called again on
 * its own to refresh the label from those stored values.
 */
using UnityEngine;

public class SingleItem_Bag : MonoBehaviour {
	public delegate void CHOOSEITEM(int _weaponUniID, ItemType _type);
	public UISprite itemIcon_UIsprite;
	public UISprite itemFrame_UIsprite;
	public UILabel itemCount_UIlabel;
	public UISprite itemType_UIsprite;
	private ItemType mType;
	private int mItemID;

	CHOOSEITEM Choose_Item_Event;

	public int ItemId
	{
		get
		{
			return mItemID;
		}
	}
	
	public void InitItem(int _ItemID, ItemType _type, CHOOSEITEM _chooseItem_event = null)
	{
		mItemID = _ItemID;
		mType = _type;
		Choose_Item_Event = null;
		Choose_Item_Event = _chooseItem_event;

		if(mType == ItemType.WEAPON)
		{
			// The dictionary indexer throws if the ID is not an owned weapon, whereas a missing
			// config entry only skips the icon.
			int weaponID = WeaponInfo.Instance().weaponInfoDic[mItemID].weaponID;
			if(WeaponConfig.dic.ContainsKey(weaponID))
			{
				IconSet.Instance().FindAtlasBySpriteName(WeaponConfig.dic[weaponID].weaponIcon, itemIcon_UIsprite, OnLoadItemAtlas);
				itemFrame_UIsprite.spriteName = "Equipment_Frame" + WeaponConfig.dic[weaponID].weaponQuality.ToString();
			}
		}
		else if(mType == ItemType.EQUIPMENT || mType == ItemType.MATERIAL || mType == ItemType.SOULSTONE)
		{
			if(ItemConfig.dic.ContainsKey(mItemID))
			{
				IconSet.Instance().FindAtlasBySpriteName(ItemConfig.dic[mItemID].itemIcon, itemIcon_UIsprite, OnLoadItemAtlas);
				itemFrame_UIsprite.spriteName = "Equipment_Frame" + ItemConfig.dic[mItemID].itemQuality.ToString();
			}
		}
		else if(mType == ItemType.WIGEDIT)
		{
			// Unlike the weapon branch, this branch does not check WidgetConfig before indexing
			// it.
			int widgetID = WidgetInfo.Instance().widgetInfoDic[mItemID].widgetID;
			IconSet.Instance().FindAtlasBySpriteName(WidgetConfig.dic[widgetID].widgetIcon, itemIcon_UIsprite, OnLoadItemAtlas);
			itemFrame_UIsprite.spriteName = "Equipment_Frame" + WidgetConfig.dic[widgetID].widgetQuality.ToString();
		}
		
		//update type icon
		if(itemType_UIsprite != null && ItemConfig.dic.ContainsKey(_ItemID))
		{
			DecorateSingleItem_CheckCount.Decorate_UpdateIconType(itemType_UIsprite, ItemConfig.dic[_ItemID].itemType);
		}
		else if(itemType_UIsprite != null)
		{
			itemType_UIsprite.gameObject.SetActive(false);
		}

		SetItemText();
	}

	/// <summary>
	/// A weapon or widget at level 7 shows "Lv.7", and the other three types show the owned count.
	/// Any other type leaves the label unchanged.
	/// </summary>
	public void  SetItemText()
	{
		if(mType == ItemType.WEAPON)
		{
			itemCount_UIlabel.text = "Lv." + WeaponInfo.Instance().weaponInfoDic[mItemID].weaponLevel;
		}
		else if(mType == ItemType.EQUIPMENT || mType == ItemType.MATERIAL || mType == ItemType.SOULSTONE)
		{
			itemCount_UIlabel.text = TreasureInfo.Instance().GetItemCount(mItemID).ToString();
		}
		else if(mType == ItemType.WIGEDIT)
		{
			itemCount_UIlabel.text = "Lv." + WidgetInfo.Instance().widgetInfoDic[mItemID].widgetLevel;
		}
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
			Choose_Item_Event(mItemID, mType);
		}
	}
}
