/*
 * Fills the equipment detail panel from ItemConfig: name, description, the owned count from
 * equipmentDic, icon, one name and value label pair per property, and a name coloured by quality.
 */
using UnityEngine;

public class Elem_BagFrameEquipDetail : MonoBehaviour {

	public SingleItem equipIcon;
	public UILabel itemCount_UIlabel;
	public UILabel itemName_UIlabel;
	public UILabel[] EquipmentProperties_UIlabel;
	public UILabel[] EquipmentPropertiesValue_UIlabel;
	public UILabel itemDec_UIlabel;
	public UILabel itemSellPrice_UIlabel;
	
	public void InitEquipDetail(int _equipID)
	{
		itemName_UIlabel.text = Localization.Get(ItemConfig.dic[_equipID].itemName);
		itemDec_UIlabel.text = Localization.Get(ItemConfig.dic[_equipID].itemDesc);
		itemCount_UIlabel.text = string.Format(Localization.Get("Bag_Text_Owe_Count"), TreasureInfo.Instance().equipmentDic[_equipID]);
        equipIcon.InitItem(_equipID, 1 , null);
		
		// Label slots are filled from the item's parallel itemPropertyAddition and
		// itemPropertyValue arrays. Example: 4 slots and 2 properties show slots 0 and 1 and hide
		// slots 2 and 3, and properties beyond the slot count are not shown. The value label array
		// is indexed with the same i, so it needs at least as many entries as the name labels.
		for(int i = 0; i < EquipmentProperties_UIlabel.Length;++i)
		{
			if(i < ItemConfig.dic[_equipID].itemPropertyAddition.Length)
			{
				EquipmentProperties_UIlabel[i].gameObject.SetActive(true);
				EquipmentPropertiesValue_UIlabel[i].gameObject.SetActive(true);

				// Each property id is looked up in PropertyDefine and its text is localised.
				EquipmentProperties_UIlabel[i].text = Localization.Get(PropertyDefine.dic[ItemConfig.dic[_equipID].itemPropertyAddition[i]].propertyDefine);
				EquipmentPropertiesValue_UIlabel[i].text = ItemConfig.dic[_equipID].itemPropertyValue[i].ToString();
			}
			else
			{
				EquipmentProperties_UIlabel[i].gameObject.SetActive(false);
				EquipmentPropertiesValue_UIlabel[i].gameObject.SetActive(false);
			}
		}
		
		itemSellPrice_UIlabel.text = ItemConfig.dic[_equipID].itemPrice.ToString();

        // Same quality-to-colour table as the consumable panels; an unknown quality gets white
        // text with a grey outline.
        int itemColor = ItemConfig.dic[_equipID].itemQuality;
        if (4 == itemColor)
        {
            itemName_UIlabel.color = new Color(255.0f / 255.0f, 140.0f / 255.0f, 0.0f / 255.0f);
            itemName_UIlabel.effectColor = new Color(100.0f / 255.0f, 30.0f / 255.0f, 0.0f / 255.0f);
        }
        else if (3 == itemColor)
        {
            itemName_UIlabel.color = new Color(255.0f / 255.0f, 120.0f / 255.0f, 255.0f / 255.0f);
            itemName_UIlabel.effectColor = new Color(100.0f / 255.0f, 0.0f / 255.0f, 100.0f / 255.0f);
        }
        else if (2 == itemColor)
        {
            itemName_UIlabel.color = new Color(0.0f / 255.0f, 160.0f / 255.0f, 255.0f / 255.0f);
            itemName_UIlabel.effectColor = new Color(0.0f / 255.0f, 40.0f / 255.0f, 120.0f / 255.0f);
        }
        else if (1 == itemColor)
        {
            itemName_UIlabel.color = new Color(100.0f / 255.0f, 250.0f / 255.0f, 0.0f / 255.0f);
            itemName_UIlabel.effectColor = new Color(20.0f / 255.0f, 80.0f / 255.0f, 0.0f / 255.0f);
        }
        else
        {
            itemName_UIlabel.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
            itemName_UIlabel.effectColor = new Color(60.0f / 255.0f, 60.0f / 255.0f, 60.0f / 255.0f);
        }
	}

}
