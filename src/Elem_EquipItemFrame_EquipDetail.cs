/*
 * Fills an item detail panel for the item id that ItemDetailManager currently holds. It sets the
 * localized name and description, the owned count from TreasureInfo, and a price row and button
 * caption that depend on whether the manager is in SELL state. The icon is a SingleItem prefab
 * loaded through ResourceManager and kept in myItemIcon; later calls reuse it and only
 * re-initialise it with the current id.
 */
using UnityEngine;

/// <summary>
/// equip detail
/// </summary>
public class Elem_EquipItemFrame_EquipDetail : MonoBehaviour
{
	public Transform itemIconParent;
	public UILabel itemName_UIlabel;
	public UILabel itemCount_UIlabel;
	public UILabel itemDesc_UIlabel;
	public UILabel itemPrice_UIlabel;
	public UILabel btnText_UIlabel;
	public Transform trItemPrice;
	
	/// <summary>
	/// Set only by AfterLoadItemIcon; while it is still null, each InitEquipDetail call requests
	/// the prefab again.
	/// </summary>
	private GameObject myItemIcon;	
	
	public void InitEquipDetail()
	{
        itemName_UIlabel.text     = Localization.Get(ItemConfig.dic[ItemDetailManager.Instance().itemID].itemName);
        itemDesc_UIlabel.text     = Localization.Get(ItemConfig.dic[ItemDetailManager.Instance().itemID].itemDesc);
        itemCount_UIlabel.text    = TreasureInfo.Instance().GetItemCount(ItemDetailManager.Instance().itemID).ToString();
		if(ItemDetailManager.Instance().state == ItemDetailState.SELL)
		{
			trItemPrice.gameObject.SetActive(true);
	        itemPrice_UIlabel.text    = ItemConfig.dic[ItemDetailManager.Instance().itemID].itemPrice.ToString();
			btnText_UIlabel.text  = "出售";
		}
		else
		{
			trItemPrice.gameObject.SetActive(true);
			trItemPrice.gameObject.SetActive(false);
			btnText_UIlabel.text  = "获得途径";
		}
		
		if(myItemIcon == null)
		{
			ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", new ResourceManager.RequestDelegate(AfterLoadItemIcon));
		}
		else
		{
			myItemIcon.GetComponent<SingleItem>().InitItem(ItemDetailManager.Instance().itemID, 1, ItemType.EQUIPMENT, null, false);
		}
	}
	
	private void AfterLoadItemIcon(Object assert, object arg)
	{
         myItemIcon = NGUITools.AddChild(itemIconParent.gameObject, (GameObject)assert);
         myItemIcon.SetActive(true);              
         myItemIcon.GetComponent<SingleItem>().InitItem(ItemDetailManager.Instance().itemID, 1, ItemType.EQUIPMENT, null, false);
	}
}
