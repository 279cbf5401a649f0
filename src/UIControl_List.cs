using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List of items made from item prefabs under a grid. The items keep the order they were added
/// in (or the order of the last ReSortCustom), and the grid lays them out in that order.
/// </summary>
public class UIControl_List : MonoBehaviour
{
	public UIGrid comGrid;

	private List<UIControl_ListItemBase> _lstItems = new List<UIControl_ListItemBase>();

	public List<UIControl_ListItemBase> Items
	{
		get { return _lstItems; }
	}

	public int ElemCount()
	{
		return _lstItems.Count;
	}

	public UIControl_ListItemBase GetItemAt(int nIndex)
	{
		return _lstItems[nIndex];
	}

	/// <summary>
	/// Adds a copy of the prefab at the end of the list. The callback runs on the new item before
	/// this returns, so it may use the caller's loop variables.
	/// </summary>
	public UIControl_ListItemBase CreateAndAddItem(UIControl_ListItemBase prefab, System.Action<UIControl_ListItemBase> actionOnCreate = null)
	{
		GameObject go = NGUITools.AddChild(GetItemRoot().gameObject, prefab.gameObject);
		go.SetActive(true);
		UIControl_ListItemBase item = go.GetComponent<UIControl_ListItemBase>();
		_lstItems.Add(item);

		if (actionOnCreate != null)
		{
			actionOnCreate(item);
		}

		RepositionNow();
		return item;
	}

	public void RemoveItemAt(int nIndex)
	{
		UIControl_ListItemBase item = _lstItems[nIndex];
		_lstItems.RemoveAt(nIndex);
		DestroyItem(item);
		RepositionNow();
	}

	/// <summary>
	/// Destroys every item the list created.
	/// </summary>
	public void ResetContent()
	{
		for (int i = 0; i < _lstItems.Count; i++)
		{
			DestroyItem(_lstItems[i]);
		}
		_lstItems.Clear();
		RepositionNow();
	}

	/// <summary>
	/// Lays the items out again in their current order.
	/// </summary>
	public void ReSort()
	{
		RepositionNow();
	}

	/// <summary>
	/// Orders the items by the comparison of their transforms (equal items keep their order), then
	/// lays them out.
	/// </summary>
	public void ReSortCustom(System.Comparison<Transform> comparison)
	{
		List<UIControl_ListItemBase> lstOld = new List<UIControl_ListItemBase>(_lstItems);
		_lstItems.Sort((item1, item2) =>
		{
			int nRes = comparison(item1.transform, item2.transform);
			return nRes != 0 ? nRes : lstOld.IndexOf(item1).CompareTo(lstOld.IndexOf(item2));
		});
		RepositionNow();
	}

	protected virtual Transform GetItemRoot()
	{
		if (comGrid == null)
		{
			comGrid = GetComponent<UIGrid>();
		}
		return comGrid.transform;
	}

	protected virtual void RepositionNow()
	{
		GetItemRoot();
		// The grid follows the list's order; transforms that are not items go first.
		comGrid.sorting = UIGrid.Sorting.Custom;
		comGrid.onCustomSort = CompareByItemOrder;
		comGrid.Reposition();
	}

	protected int CompareByItemOrder(Transform tr1, Transform tr2)
	{
		return IndexOfTransform(tr1).CompareTo(IndexOfTransform(tr2));
	}

	private int IndexOfTransform(Transform tr)
	{
		for (int i = 0; i < _lstItems.Count; i++)
		{
			if (_lstItems[i] != null && _lstItems[i].transform == tr)
			{
				return i;
			}
		}
		return -1;
	}

	private void DestroyItem(UIControl_ListItemBase item)
	{
		if (item == null)
		{
			return;
		}
		// Taken out of the grid at once: Destroy only happens at the end of the frame.
		GameObject go = item.gameObject;
		go.SetActive(false);
		go.transform.parent = null;
		Destroy(go);
	}
}
