/*
 * Random shop cell: Init fills the item name, icon, count, price and sold stamp, and stores the
 * grid serial as item data. A click uses that serial to fetch the entry and open its detail.
 */
using UnityEngine;
using sysaria;

public class Elem_RandomShopItem : UIControl_ListItemBase
{
	public ObjeStampAnim _trBuyed;
	public UILabel _lbItemName;
	public SingleItem _item;
	public Elem_ResLine _resLine;

	public void Init(int nGridSn, int nItemId, int nItemCount, int nResType, int nResCount, bool bBuyed)
	{
		// An unknown item id leaves the whole cell unchanged, including its stored grid serial.
		if (!ItemConfig.dic.ContainsKey(nItemId))
		{
			return;
		}
		SetItemData(nGridSn);
		ToolsUseful.SetItemName(nItemId, _lbItemName);
		_item.InitItem(nItemId, nItemCount);
		_resLine.InitSet((BankItemID)nResType, nResCount);
		SetBuyed(bBuyed);
	}

	public void SetBuyed(bool bBuyed, bool bPlayAnim = false)
	{
		if (bBuyed)
		{
			// The stamp animation runs only when asked, as after a purchase; Init passes false, so
			// a refresh shows the stamp without animating.
			if (bPlayAnim)
			{
				_trBuyed.Run();
			}
		}
		_trBuyed.gameObject.SetActive(bBuyed);
	}

	public void OnBnClickItem()
	{
		sysaria.rand_shop_view_info_item data = RandomShopManager.Instance.GetItemByGridSn(GetItemData());
		// A missing entry or type 1 shows a message instead of the detail frame.
		if (data == null || data.type == 1)
		{
			MessageBox.instance.ShowMessage(Localization.Get("gaidaojuyishouchu"), 2f);
			return;
		}

		FrameShopItemDetail.ShowShopItemDetail(data);
	}
}
