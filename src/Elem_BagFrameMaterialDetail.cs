/*
 * Fills the detail panel for one soul stone: icon, localized name and description, configured sell
 * price and the owned count from soulStoneDic, then colors the name by itemQuality.
 */
using UnityEngine;


public class Elem_BagFrameMaterialDetail : MonoBehaviour {
	public SingleItem_Bag itemIcon;
	public UILabel itemName_UIlabel;
	public UILabel itemCount_UIlabel;
	public UILabel itemDes_UIlabel;
	public UILabel itemSellPrice_UIlabel;


	public void ShowDetail(int _itemID)
	{
		itemIcon.InitItem(_itemID,ItemType.CONSUME,null);
		itemName_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemName);
		itemDes_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemDesc);
		itemSellPrice_UIlabel.text = ItemConfig.dic[_itemID].itemPrice.ToString();
		// The localized format string receives the owned count as its first argument.
		itemCount_UIlabel.text =  string.Format(Localization.Get("Bag_Text_Owe_Count"),TreasureInfo.Instance().soulStoneDic[_itemID]);
		int itemQuality = ItemConfig.dic[_itemID].itemQuality;
		// Qualities 1 to 4 each pick a fixed text and effect color pair; any other value, such as
		// 0 or 5, takes the last branch.
		if(itemQuality == 4)
		{
			itemName_UIlabel.color = new Color(1f,140f/255f,0);
			itemName_UIlabel.effectColor = new Color((float)100/255,(float)30/255,0); 
			
		}
		else if(itemQuality == 3)
		{
			itemName_UIlabel.color = new Color(1f,120f/255f,1f);
			itemName_UIlabel.effectColor = new Color((float)100/255,0,(float)100/255); 
		}
		else if(itemQuality == 2)
		{
			itemName_UIlabel.color = new Color(0,(float)160/255,1f);
			itemName_UIlabel.effectColor = new Color(0,(float)40/255,(float)120/255); 
		}
		else if(itemQuality == 1)
		{
			itemName_UIlabel.color = new Color((float)100/255,(float)250/255,0);
			itemName_UIlabel.effectColor = new Color((float)20/255,(float)80/255,0); 
		}
		else 
		{
			itemName_UIlabel.color = new Color(1f,1f,1f);
			itemName_UIlabel.effectColor = new Color((float)60/255,(float)60/255,(float)60/255); 
		}
	}
}
