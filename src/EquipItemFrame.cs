/*
 * Shows an equipment item's details and an equip button. InitFrame stores the item id, the level
 * to check against and an optional equip callback. ShowEquipDetail then fills the name, quality
 * colours, description, owned count, properties and price from ItemConfig and TreasureInfo. The
 * level decides the layout: 0 shows only the level requirement, a level below the item's limit
 * shows the requirement and disables equipping, and any other level enables the equip button and
 * shows bind info. OnClickEquipBtn hides the frame and invokes the stored callback only when the
 * last check allowed equipping.
 */
using UnityEngine;
using sysaria;

public class EquipItemFrame : IFrame {
	

	/// <summary>
	/// Item icon instance, created on first display by OnLoadItemIcon and reused for later items.
	/// </summary>
	GameObject myItemIcon;
	public Transform trMyItemIconParent;
	public UILabel itemCount_UIlabel;
	public UILabel itemName_UIlabel;
	public UILabel[] EquipmentProperties_UIlabel;
	public UILabel[] EquipmentPropertiesValue_UIlabel;
	public UILabel itemDec_UIlabel;
	public UILabel itemSellPrice_UIlabel;
	public Transform trRequireLevel;
	public UILabel requireLevel_UIlabel;
	public UILabel btnText_UIlabel;
	public UISprite btnSprite_UIsprite;
	public Color normalBtnTextColor;
	
	[HideInInspector]
	public Transform _trBind;
	[HideInInspector]
	public UILabel _lbBindInfo;

    [HideInInspector]
    public UILabel _lbNormalLevelReq;
	
	/// <summary>
	/// Set only by the level-checked branches of ShowEquipDetail; OnClickEquipBtn does nothing
	/// while it is false.
	/// </summary>
	private bool canClickEquip = false;
	
	public void InitFrame(int _itemID, int _level, VOIDDELEGATE _equip_item_event = null, bool bOnlyShowLvReq = false)
    {
		mLevel = _level;
		mItemId = _itemID;
		// The callback is replaced on every call, so only the latest caller's action runs.
		Equip_Item_Event = null;
		Equip_Item_Event = _equip_item_event;
        ShowEquipDetail(bOnlyShowLvReq);
    }
	
	public void ShowEquipDetail(bool bOnlyShowLvReq = false)
	{
		itemName_UIlabel.text = Localization.Get( ItemConfig.dic[mItemId].itemName );
		
		Color qualityEquipC = Color.white;
        Color qualityEffectEquipC = Color.white;
        ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[mItemId].itemQuality, out qualityEquipC, out qualityEffectEquipC);
        itemName_UIlabel.color = qualityEquipC;
        itemName_UIlabel.effectColor = qualityEffectEquipC;
		
		itemDec_UIlabel.text = Localization.Get(ItemConfig.dic[mItemId].itemDesc);
		
		// The owned count comes from TreasureInfo.equipmentDic; items not in it show 0.
		if (TreasureInfo.Instance().equipmentDic.ContainsKey(mItemId))
        {
            itemCount_UIlabel.text = TreasureInfo.Instance().equipmentDic[mItemId].ToString();
        }
        else
        {
            itemCount_UIlabel.text = "0";
        }

        // The icon prefab loads asynchronously on first use, and OnLoadItemIcon reads mItemId when
        // the load finishes; later calls reinitialise the existing instance directly.
        if (null == myItemIcon)
        {
            ResourceManager.MyResMgr.AddRequest( "SingleItem", "UI", OnLoadItemIcon , null );
        }
        else
        {
            myItemIcon.GetComponent<SingleItem>().InitItem(mItemId, 1, ItemType.EQUIPMENT);
        }
		
		int i;
		int nPropertyId;
		// Walks every label slot rather than the config. Slot i shows the i-th property addition
		// and its value when the property id exists in PropertyDefine. With four slots and two
		// additions, slots 0 and 1 are filled and slots 2 and 3 are hidden. An unknown property id
		// logs a warning and hides its slot. EquipmentPropertiesValue_UIlabel needs at least as
		// many entries as EquipmentProperties_UIlabel.
		for ( i = 0; i < EquipmentProperties_UIlabel.Length; i ++ )
		{
			if ( i < ItemConfig.dic[mItemId].itemPropertyAddition.Length )
			{
				nPropertyId = ItemConfig.dic[mItemId].itemPropertyAddition[i];
				if ( PropertyDefine.dic.ContainsKey( nPropertyId ) )
				{
					EquipmentProperties_UIlabel[i].gameObject.SetActive( true );
					EquipmentPropertiesValue_UIlabel[i].gameObject.SetActive( true );
					EquipmentProperties_UIlabel[i].text 		= Localization.Get( PropertyDefine.dic[ nPropertyId ].propertyDefine );
					EquipmentPropertiesValue_UIlabel[i].text 	= ItemConfig.dic[mItemId].itemPropertyValue[i].ToString();
				}
				else
				{
					Debug.LogWarning("<color=orange>[Warning]</color>---PropertyDefine中找不到属性:" + nPropertyId );
					EquipmentProperties_UIlabel[i].gameObject.SetActive( false );
					EquipmentPropertiesValue_UIlabel[i].gameObject.SetActive( false );
				}
			}
			else
			{
				EquipmentProperties_UIlabel[i].gameObject.SetActive( false );
				EquipmentPropertiesValue_UIlabel[i].gameObject.SetActive( false );
			}
		}
		
		itemSellPrice_UIlabel.text = ItemConfig.dic[mItemId].itemPrice.ToString();
        
        // A level of 0 takes the final branch: only the plain requirement label is shown, and
        // canClickEquip keeps its previous value.
        if (mLevel != 0)
        {
            // Example: level 10 against a limit of 15 shows 15 as the required level, hides the
            // button sprite and blocks equipping.
            if (mLevel < ItemConfig.dic[mItemId].itemLimitLevel)
            {
				_trBind.gameObject.SetActive ( false );
                trRequireLevel.gameObject.SetActive(true);
                _lbNormalLevelReq.gameObject.SetActive( false );
                requireLevel_UIlabel.text = ItemConfig.dic[mItemId].itemLimitLevel.ToString();
                btnText_UIlabel.text = Localization.Get(("Require_Level"));				
				btnText_UIlabel.effectColor = Color.grey;
                btnSprite_UIsprite.spriteName = "Button02";
                canClickEquip = false;
				btnSprite_UIsprite.gameObject.SetActive(false);
            }
			else
			{
                _lbNormalLevelReq.text = ItemConfig.dic[mItemId].itemLimitLevel.ToString();
				// Bind text is set for item types 1 and 5 only; other types keep whatever text the
				// label already had.
				if ( ItemConfig.dic[mItemId].itemType == 1 ){
					_lbBindInfo.text = Localization.Get("Equip_Hero_Will_Bind");
				}
				else if ( ItemConfig.dic[mItemId].itemType == 5 ){
					_lbBindInfo.text = Localization.Get("Equip_Pet_Will_Bind");
				}
                // bOnlyShowLvReq swaps the bind panel for the plain level requirement label, while
                // the equip button stays enabled.
                if( bOnlyShowLvReq )
                {
                    _lbNormalLevelReq.gameObject.SetActive( true );
                    _trBind.gameObject.SetActive( false );
                }
                else
                {
                    _lbNormalLevelReq.gameObject.SetActive( false );
                    _trBind.gameObject.SetActive( true );
                }					
                trRequireLevel.gameObject.SetActive(false);
                btnText_UIlabel.text = Localization.Get(("Bag_Text_Equip"));
                btnText_UIlabel.effectColor = normalBtnTextColor;
                btnSprite_UIsprite.spriteName = "Button04";
                canClickEquip = true;
				btnSprite_UIsprite.gameObject.SetActive(true);
			}
        }
        else
        {
            _lbNormalLevelReq.gameObject.SetActive( true );
			_lbNormalLevelReq.text = ItemConfig.dic[mItemId].itemLimitLevel.ToString();
            trRequireLevel.gameObject.SetActive(false);
			_trBind.gameObject.SetActive( false );
        }
	}
	
	void OnLoadItemIcon( UnityEngine.Object assert , object arg  )
    {
        myItemIcon = NGUITools.AddChild(trMyItemIconParent.gameObject,(GameObject)assert);
        // Uses the current mItemId, so if InitFrame ran again during the load, the newest item is
        // shown.
        myItemIcon.GetComponent<SingleItem>().InitItem(mItemId, 1, null, false);
        myItemIcon.SetActive(true);
    }
	
	public void OnClickCloseBtn()
    {
		Hide();
    }
	
	public void OnClickEquipBtn()
	{
		if ( false == canClickEquip ) {
			return ;
		}
		// The frame hides before the callback runs; with a null callback it just closes.
		Hide();						
		if ( null != Equip_Item_Event )
		{
			Equip_Item_Event();
		}
	}
	
	/// <summary>
	/// Set by InitFrame and read by ShowEquipDetail; an mLevel of 0 means no level check.
	/// </summary>
	private int mLevel;
	private int mItemId;
	
	public delegate void VOIDDELEGATE();
	public VOIDDELEGATE Equip_Item_Event = null;
}
