/*
 * Builds a mail's reward list. Ids below the BankItemID count become resource rows in the outer
 * list, with id 0 skipped. All other ids become item icons inside one nested grid entry. The final
 * sort places that grid entry after the resource rows.
 */
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 649
public class Elem_MailAwardList : MonoBehaviour
{
	private UIControl_List _comList;

	public Elem_ResLine _prefabRes;
	public Elem_ListIsAItem _prefabListItem;
	public SingleItem _prefabItem;

	private void Awake()
	{
		_comList = GetComponent<UIControl_List>();
	}
	
	/// 初始化邮件物品列表
	public void Init(IList<int> itemIds, IList<int> itemNums)
	{
		_comList.ResetContent();

		Elem_ListIsAItem listItem = _comList.CreateAndAddItem(_prefabListItem, null) as Elem_ListIsAItem;
		UIControl_List list = listItem._list;
		list.ResetContent();

		for (int i = 0; i < itemIds.Count; ++i)
		{
			if (itemIds[i] < ToolsUseful.GetEnumLength(typeof (BankItemID)))
			{
				if (itemIds[i] == 0)
				{
					continue;
				}

				_comList.CreateAndAddItem(_prefabRes, item =>
				{
					Elem_ResLine res = (Elem_ResLine)item;

					res.InitSet((BankItemID)itemIds[i], itemNums[i]);
				});
			}
			else
			{
				list.CreateAndAddItem(_prefabItem, singleItem =>
				{
					SingleItem item = (SingleItem)singleItem;
					item.InitItem(itemIds[i], itemNums[i]);
				});
			}
		}

		// Returning 1 when the first transform holds the grid and -1 when the second does pushes
		// the grid entry toward the end. Any other pair compares as equal.
		_comList.ReSortCustom((tr1, tr2) =>
		{
			if (tr1.GetComponent<Elem_ListIsAItem>() != null)
			{
				return 1;
			}
			
			if (tr2.GetComponent<Elem_ListIsAItem>() != null)
			{
				return -1;
			}

			return 0;
		});
	}
}
