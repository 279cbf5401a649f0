/*
 * List item that carries a reference to a nested UIControl_List.
 */
using UnityEngine;

public class Elem_ListIsAItem : UIControl_ListItemBase
{
	public UIControl_List _list;
}
