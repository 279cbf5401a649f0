using UnityEngine;

/// <summary>
/// Base of the items a UIControl_List creates. The item data is an int the owner chooses (an ID,
/// a sort key...), used to find the item again.
/// </summary>
public class UIControl_ListItemBase : MonoBehaviour
{
	private int _nItemData;

	public void SetItemData(int nData)
	{
		_nItemData = nData;
	}

	public int GetItemData()
	{
		return _nItemData;
	}

	/// <summary>
	/// Size of the item's widgets; items with a layout of their own override these.
	/// </summary>
	public virtual float GetWidth()
	{
		return NGUIMath.CalculateRelativeWidgetBounds(transform).size.x;
	}

	public virtual float GetHeight()
	{
		return NGUIMath.CalculateRelativeWidgetBounds(transform).size.y;
	}

	/// <summary>
	/// Lets callers that expect the created item's Transform cast the item to it.
	/// </summary>
	public static explicit operator Transform(UIControl_ListItemBase item)
	{
		return item != null ? item.transform : null;
	}
}
