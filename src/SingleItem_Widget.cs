using UnityEngine;

/// <summary>
/// Slot for one owned widget (accessory), keyed by its instance ID; the label shows its level as a
/// bare number.
/// </summary>
public class SingleItem_Widget : MonoBehaviour
{
	public delegate void CHOOSEITEM(int _widgetUniID);
	public UISprite itemIcon_UIsprite;
	public UISprite itemFrame_UIsprite;
	public UILabel itemCount_UIlabel;
	CHOOSEITEM Choose_Item_Event;
	int widgetUniID;
	int widgetID;

	/// <summary>
	/// widgetUniID must be in widgetInfoDic.
	/// </summary>
	public void InitItem(int _widgetUniID, CHOOSEITEM _chooseItem_event = null)
	{
		widgetUniID = _widgetUniID;
		widgetID = WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetID;
		Choose_Item_Event = _chooseItem_event;

		if (WidgetConfig.dic.ContainsKey(widgetID))
		{
			IconSet.Instance().FindAtlasBySpriteName(WidgetConfig.dic[widgetID].widgetIcon, itemIcon_UIsprite, OnLoadItemAtlas);
			itemFrame_UIsprite.spriteName = "Equipment_Frame" + WidgetConfig.dic[widgetID].widgetQuality;
		}

		itemCount_UIlabel.text = WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel.ToString();
	}

	private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
	{
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}

	public void OnClick()
	{
		if (Choose_Item_Event != null)
		{
			Choose_Item_Event(widgetUniID);
		}
	}
}
