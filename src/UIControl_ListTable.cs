using UnityEngine;

/// <summary>
/// UIControl_List whose items are laid out by a UITable, for items of different sizes.
/// </summary>
public class UIControl_ListTable : UIControl_List
{
	public UITable comTable;

	protected override Transform GetItemRoot()
	{
		if (comTable == null)
		{
			comTable = GetComponent<UITable>();
		}
		return comTable.transform;
	}

	protected override void RepositionNow()
	{
		GetItemRoot();
		comTable.sorting = UITable.Sorting.Custom;
		comTable.onCustomSort = CompareByItemOrder;
		comTable.Reposition();
	}
}
