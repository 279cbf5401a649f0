/*
 * A list-row cell that shows one item either as a full item view (icon, quality frame, count,
 * name, type icon) or as one of three placeholder views: no equipment, can equip or cannot equip.
 * InitItem fills the item view from ItemConfig, while the three Set...Equipment methods show the
 * placeholder root instead. Every init method stores the ID, count and click callback, and
 * OnClickItem reports them back. The callback that fires on a click is the one from the latest
 * init call. The count label is blank for counts of one or less unless a caller asks otherwise.
 */
using UnityEngine;


public class SingleItem : UIControl_ListItemBase 
{	
	/// <summary>
	/// Callback signature for clicks; a count omitted by the caller is 1.
	/// </summary>
	public delegate void CHOOSEITEM(int itemID, ItemType itemType, int count = 1);
	public Transform trAllItemInfo;
	public Transform trAllUnEquipInfo;
	public Transform canEquip;
	public Transform canNotEquip;
	public Transform noEquip;
	public UISprite canEquip_UIsprite;
	public UISprite itemIcon_UIsprite;
	public UISprite itemFrame_UIsprite;
	public UILabel itemCount_UIlabel;
	public UISprite itemType_UISprite;
	public UILabel itemName_UIlabel;
	protected CHOOSEITEM Choose_Item_Event;
	
	int itemID ;
	public int ItemID{get{return itemID;}}
	
	public int itemCount ;
	protected ItemType itemType;

	/// <summary>
	/// When true, OnEnable leaves the count label alone, so a count of 1 shown through
	/// bAlwayShowItemCount is not blanked when the object is re-enabled.
	/// </summary>
	public bool isRequireShow1 = false;
	
	/// <summary>
	/// Re-applies the count rule on each enable: itemCount 1 or 0 gives an empty label, 5 gives
	/// "5".
	/// </summary>
	protected virtual void OnEnable()
	{
		if(!isRequireShow1)
		{
			if(itemCount <= 1)
			{
				itemCount_UIlabel.text = string.Empty;
			}
			else
			{
				itemCount_UIlabel.text = itemCount.ToString();
			}
		}
		
	}

	/// <summary>
	/// The icon, frame and count widgets are used without null checks, but the two root transforms
	/// and the name label are optional. An ID missing from ItemConfig hides only the icon, so the
	/// frame, count and type icon keep their earlier contents.
	/// </summary>
	public virtual void InitItem(int _itemID, int _itemCount, ItemType _itemType, CHOOSEITEM _chooseItem_event = null, bool bAlwayShowItemCount = false)
	{
		if(trAllItemInfo != null)
			trAllItemInfo.gameObject.SetActive(true);
		if(trAllUnEquipInfo != null)
			trAllUnEquipInfo.gameObject.SetActive(false);
		
		itemID = _itemID;
		itemCount = _itemCount;
		itemType = _itemType;
		Choose_Item_Event = null;
		Choose_Item_Event = _chooseItem_event;
		
		if(itemName_UIlabel != null)
		{
			ToolsUseful.SetItemName(itemID, itemName_UIlabel);
		}
		
		if(ItemConfig.dic.ContainsKey(_itemID))
		{
			itemIcon_UIsprite.gameObject.SetActive(true);
			// IconSet receives OnLoadItemAtlas as the callback, and that callback assigns the
			// atlas and sprite to the icon.
			IconSet.Instance().FindAtlasBySpriteName(ItemConfig.dic[_itemID].itemIcon, itemIcon_UIsprite, OnLoadItemAtlas);
			// Quality 3, for example, selects the sprite "Equipment_Frame3".
			itemFrame_UIsprite.spriteName = "Equipment_Frame" + ItemConfig.dic[_itemID].itemQuality;
			
			// With bAlwayShowItemCount true, a count of 1 shows "1" and 0 shows "0".
			if(itemCount <= 1 && !bAlwayShowItemCount)
			{
				itemCount_UIlabel.text = string.Empty;
			}
			else
			{
				itemCount_UIlabel.text = itemCount.ToString();
			}
			
			// The type icon follows the config's itemType, not the _itemType argument, which is
			// the value OnClickItem reports.
			DecorateSingleItem_CheckCount.Decorate_UpdateIconType(itemType_UISprite, ItemConfig.dic[_itemID].itemType);
		}
		else
		{
			itemIcon_UIsprite.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Looks up the type in TreasureInfo, then uses the full overload.
	/// </summary>
	public virtual void InitItem(int _itemID, int _itemCount, CHOOSEITEM _chooseItem_event = null, bool bAlwaysShowItemCount = false)
	{
		ItemType typeValue = TreasureInfo.Instance().FindItemTypeByID(_itemID);
		
		InitItem(_itemID, _itemCount, typeValue, _chooseItem_event, bAlwaysShowItemCount);
	}
	
	/// <summary>
	/// Ignores any earlier bAlwayShowItemCount request, so setting the count to 1 blanks the label.
	/// </summary>
	public virtual void ReSetItemCount(int _itemCount)
	{
		Debug.Log("reset item count!");
		itemCount = _itemCount;
		if(itemCount <= 1)
		{
			itemCount_UIlabel.text = string.Empty;
		}
		else
		{
			itemCount_UIlabel.text = itemCount.ToString();
		}
	}
	
	public virtual void SetItemCountColor(Color _color)
	{
		itemCount_UIlabel.color = _color;
	}
	
	/// <summary>
	/// Unlike InitItem, these three methods need both root transforms assigned. They leave itemType
	/// unchanged, so a click reports the type from the last InitItem.
	/// </summary>
	public virtual void SetUnEquipment(int _itemID, int _itemCount, CHOOSEITEM _chooseItem_event = null)
	{
		itemID = _itemID;
		itemCount = _itemCount;
		Choose_Item_Event = null;
		Choose_Item_Event = _chooseItem_event;
		
		trAllItemInfo.gameObject.SetActive(false);
		trAllUnEquipInfo.gameObject.SetActive(true);
		if(noEquip != null)
			noEquip.gameObject.SetActive(true);
		if(canEquip != null)
			canEquip.gameObject.SetActive(false);
		if(canNotEquip != null)
			canNotEquip.gameObject.SetActive(false);
	}
	
	public virtual void SetCannotEquipment(int _itemID, int _itemCount, CHOOSEITEM _chooseItem_event = null)
	{
		itemID = _itemID;
		itemCount = _itemCount;
		Choose_Item_Event = null;
		Choose_Item_Event = _chooseItem_event;
		
		trAllItemInfo.gameObject.SetActive(false);
		trAllUnEquipInfo.gameObject.SetActive(true);
		if(noEquip != null)
			noEquip.gameObject.SetActive(false);
		if(canEquip != null)
			canEquip.gameObject.SetActive(false);
		if(canNotEquip != null)
			canNotEquip.gameObject.SetActive(true);
	}
	
	public virtual void SetCanEquipment(int _itemID, int _itemCount, CHOOSEITEM _chooseItem_event = null)
	{
		itemID = _itemID;
		itemCount = _itemCount;
		Choose_Item_Event = null;
		Choose_Item_Event = _chooseItem_event;
		
		trAllItemInfo.gameObject.SetActive(false);
		trAllUnEquipInfo.gameObject.SetActive(true);
		if(noEquip != null)
			noEquip.gameObject.SetActive(false);
		if(canEquip != null)
			canEquip.gameObject.SetActive(true);
		if(canNotEquip != null)
			canNotEquip.gameObject.SetActive(false);
	}
	
	protected virtual void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
	{
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}
		
	/// <summary>
	/// Does nothing when no callback was supplied.
	/// </summary>
	public virtual void OnClickItem()
	{
		if(Choose_Item_Event != null)
		{
			Choose_Item_Event(itemID, itemType, itemCount);
		}
	}
}
