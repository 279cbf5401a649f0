/*
 * Base for popup list widgets: keeps the chosen id, a map from item id to spawned GameObject plus
 * an id list, and a callback fired when the choice changes. Subclasses override the show, hide,
 * hover, click and add hooks, which do nothing here.
 */
using UnityEngine;
using System.Collections.Generic;

public class BasePopList : MonoBehaviour 
{
	public Transform trDefault;//the button's child's transform;
    public UISprite backGround_UIsprite;
    public UIGrid popItemGrid_UIgrid;
	
	protected GameObject presentItem;
	protected Dictionary<int,GameObject> popItemsDic= new Dictionary<int, GameObject>();
	protected List<int> popItemsIDList = new List<int>();// use to find by the index
	
	protected int currentChoosenID;

    public delegate void INTDELEGATE(int _resourceID);
	public INTDELEGATE Choose_Event;
		
	protected virtual void Start ()
	{
	}
	
	/// <summary>
	/// Sets the chosen id without firing the callback, and replaces any earlier callback rather
	/// than adding to it.
	/// </summary>
	public virtual void InitPopList(int _itemID,INTDELEGATE _choose_event = null)
	{
		currentChoosenID = _itemID;
		
		Choose_Event = null;
		Choose_Event = _choose_event;
	}
	
	public virtual void OnClickPopList()	{	}//when open the popList,use it
	
	
	public virtual void Show()	{	}
	
	public virtual void Hide()	{	}
	
	public virtual void OnHoverItem(int _itemID)	{	}
	
	public virtual void OnClickItem(int _itemID)	{	}
	
	public virtual void ChangePresentItemContent(int _itemID)
	{
		// Only a change of id fires Choose_Event; choosing the id already chosen does nothing.
		if(currentChoosenID != _itemID)
		{
			currentChoosenID = _itemID;
			
			if(Choose_Event != null)
				Choose_Event(_itemID);
		}
	}
	
	public virtual void ChangeCurrentItemContent(int _itemID)	{	}
	
	public virtual void AddItem(int _itemID)	{	}
	
	public virtual void DeleteItem(int _ItemID)
	{
		if(popItemsDic.ContainsKey(_ItemID))
		{
			Destroy(popItemsDic[_ItemID]);
			popItemsDic.Remove(_ItemID);
		}
	}
}
