/*
 * A row for one bank resource that shows its icon, localized name and formatted value. Hover and
 * click forward the resource ID to the delegates given to InitSingleResource. OnDestroy clears
 * both delegates.
 */
using UnityEngine;

public class SingleResource : MonoBehaviour 
{
	public delegate void INTDELEGATE(int _resourceID); 
	
	public UISprite resourceIcon_UIsprite;
	public UILabel resourceName_UIlabel;
	public UILabel resourceValue_UIlabel;
	private int resourceID;
	
	public INTDELEGATE Hover_Event;	
	public INTDELEGATE Click_Event;

	void OnDestroy()
	{
		Click_Event = null;
		Hover_Event = null;
	}

	public void InitSingleResource(int _resourceID,  INTDELEGATE _click_event, INTDELEGATE _hover_event)
	{
		resourceID = _resourceID;
		Click_Event= null;
		Click_Event = _click_event;
		Hover_Event = null;
		Hover_Event = _hover_event;
		
		// The icon is set only here, so calling ChangeResourceContent with another ID updates the
		// texts but not the icon.
		resourceIcon_UIsprite.spriteName = BankInfo.GetResIconName((BankItemID)_resourceID);
		
		ChangeResourceContent(_resourceID);
	}
	
	/// <summary>
	/// Nothing here restores the earlier colors or effects.
	/// </summary>
	public void SetAsCurrentSelect()
	{
		resourceName_UIlabel.color = Color.white;
		resourceName_UIlabel.effectStyle = UILabel.Effect.None;
		
		resourceValue_UIlabel.color = Color.white;
		resourceValue_UIlabel.effectStyle = UILabel.Effect.None;
	}
	
	public void ChangeResourceContent(int _resourceID)
	{
		resourceID = _resourceID;
		resourceValue_UIlabel.text = ToolsUseful.TranslateIntToString(BankInfo.Instance().GetReourceValueByID(resourceID));
		// Throws if the ID has no CollectResource entry.
		resourceName_UIlabel.text = Localization.Get(CollectResource.dic[resourceID].resourceName);
	}
	
	public void OnHoverSingleResource()
	{
		if(Hover_Event != null)
		{
			Hover_Event(resourceID);
		}
	}
	
	public void OnClickSingleResource()
	{
		if(Click_Event != null)
		{
			Click_Event(resourceID);
		}
	}
	
}
