/*
 * Fills the detail panel for a consumable piece: icon, localised name and description, sell price,
 * the owned count read from consumeDic when the item is chosen, and a name colour keyed to
 * quality.
 */
using UnityEngine;

public class Elem_BagFrameConsume_Piece : MonoBehaviour {

    public SingleItem_Bag itemIcon;
    public UILabel itemName_UIlabel;
    public UILabel itemCount_UIlabel;
    public UILabel itemDes_UIlabel;
    public UILabel itemSellPrice_UIlabel;
    
    public void ShowDetail(int _itemID)
    {
        // The icon gets no choose callback.
        itemIcon.InitItem(_itemID, ItemType.CONSUME, null);
        itemName_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemName);
        itemDes_UIlabel.text = Localization.Get(ItemConfig.dic[_itemID].itemDesc);
        itemSellPrice_UIlabel.text = ItemConfig.dic[_itemID].itemPrice.ToString();
		itemCount_UIlabel.text = string.Format(Localization.Get("Bag_Text_Owe_Count"), TreasureInfo.Instance().consumeDic[_itemID]);

        // Qualities 1 to 4 each get a text and outline colour, written as 0-255 channels divided
        // by 255; any other value falls back to white text with a grey outline.
        int itemColor = ItemConfig.dic[_itemID].itemQuality;
        if (4 == itemColor)
        {
            itemName_UIlabel.color = new Color(255.0f/ 255.0f, 140.0f / 255.0f, 0.0f / 255.0f);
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
