/*
 * Lists one recharge entry per Money config and orders them with silver entries first, each group
 * by ascending MoneyId. UpdateProduct refreshes the first entry whose item data equals the given
 * id.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_VIPFramePurchase : MonoBehaviour {

	public UIControl_List		_lstItems;
	public RechargeInterface	_prefatItem;

	public void InitPurchase()
	{
		this._lstItems.ResetContent();
		foreach(KeyValuePair<int, Money> item in Money.dic)
		{
			RechargeInterface schemeItem = _lstItems.CreateAndAddItem(this._prefatItem, null) as RechargeInterface;
			schemeItem.Init(item.Key);
			schemeItem.SetItemData(item.Key);

		}
		this._lstItems.ReSortCustom(SortAlgorithm);
	}

	public void UpdateProduct(int nMoneyId)
	{
		for(int i = 0;i < _lstItems.ElemCount();i++)
		{
			if(this._lstItems.GetItemAt(i).GetItemData() == nMoneyId)
			{
				(this._lstItems.GetItemAt(i) as RechargeInterface).Init(nMoneyId);
				break;
			}
		}
	}

	/// <summary>
	/// The comparator returns a negative value when tr1 goes first; e.g. a silver id 5, a silver id
	/// 2 and a non-silver id 1 sort as 2, 5, 1. Equal ids still return -1, never 0.
	/// </summary>
	int SortAlgorithm(Transform tr1, Transform tr2)
	{
		RechargeInterface stConfi1 = tr1.GetComponent<RechargeInterface>();
		RechargeInterface stConfi2 = tr2.GetComponent<RechargeInterface>();

		//钻石最后显示
		if(stConfi1.moneyType == eMoneyType.Silver)
		{
			if(stConfi2.moneyType == eMoneyType.Silver)
			{
				return (stConfi1.MoneyId <= stConfi2.MoneyId) ? -1 : 1;
			}else
			{
				//钻石放后面
				return -1;
			}
		}
		else
		{
			if(stConfi2.moneyType == eMoneyType.Silver)
			{
				return 1;
			}
			return (stConfi1.MoneyId <= stConfi2.MoneyId) ? -1 : 1;
		}
	}
}
