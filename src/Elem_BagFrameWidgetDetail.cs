/*
 * Fills the widget detail panel from the stored widget and its WidgetConfig entry: icon, localized
 * name colored by rank, level, description, attribute lines and the sell price. Attribute values
 * grow linearly with level. Most are shown as truncated integers, but two property IDs on widgets
 * outside type 6 show the exact value with a percent sign.
 */
using UnityEngine;

public class Elem_BagFrameWidgetDetail : MonoBehaviour {
	public SingleItem_Widget weaponIcon;
	public UILabel widgetName_UIlabel;
	public UILabel widgetLevel_UIlabel;
	public UILabel[] widgetAttrText;
	public UILabel[] widgetAttrValue;
	public UILabel widgetDes_UIlabel;
	public UILabel widgetSellPrice_UIlabel;
	
	public void ShowWidgetDetail(int _widgetUniID)
	{
		int widgetID = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetID;
		int level = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetLevel;
		int rank = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetRank;
		
		weaponIcon.InitItem(_widgetUniID,null);
		widgetName_UIlabel.text = Localization.Get(WidgetConfig.dic[widgetID].widgetName);
		
		
		// Ranks 1 to 4 choose fixed text and effect colors; any other rank takes the last branch.
		if(rank == 4)
		{
			widgetName_UIlabel.color = new Color(1,139f/255f,0);
			widgetName_UIlabel.effectColor = new Color((float)100/255,(float)30/255,0); 
			
		}
		else if(rank == 3)
		{
			widgetName_UIlabel.color = new Color(1f,120f/255f,1f);
			widgetName_UIlabel.effectColor = new Color((float)100/255,0,(float)100/255); 
		}
		else if(rank == 2)
		{
			widgetName_UIlabel.color = new Color(0,(float)160/255,1);
			widgetName_UIlabel.effectColor = new Color(0,(float)40/255,(float)120/255); 
		}
		else if(rank == 1)
		{
			widgetName_UIlabel.color = new Color((float)100/255,1,0);
			widgetName_UIlabel.effectColor = new Color((float)20/255,(float)80/255,0); 
		}
		else 
		{
			widgetName_UIlabel.color = new Color(1,1,1);
			widgetName_UIlabel.effectColor = new Color((float)60/255,(float)60/255,(float)60/255); 
		}
		
		
		widgetLevel_UIlabel.text = level.ToString();
		widgetDes_UIlabel.text = Localization.Get(WidgetConfig.dic[widgetID].widgetDesc);
		// Every label is blanked first so attributes from a previously shown widget do not linger;
		// the loop below needs both arrays at least as long as widgetPropertyAddition.
		for(int i = 0;i < widgetAttrText.Length;i++) widgetAttrText[i].text = "";
		for(int i = 0;i < widgetAttrValue.Length;i++) widgetAttrValue[i].text = "";
		for(int i = 0;i < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length;i++)
		{

			// The default text truncates, so 12.5 shows as +12.
			widgetAttrValue[i].text = "+" +((int) CalcAttriValue(i,widgetID,level)).ToString();

			if(WidgetConfig.dic[widgetID].widgetType == 6)
			{
				widgetAttrText[i].text = Localization.Get(PropertyDefine.dic[WidgetConfig.dic[widgetID].widgetPropertyAddition[i]].propertyDefine) ;
			}
			else
			{
				widgetAttrText[i].text = Localization.Get(PropertyDefine.dic[WidgetConfig.dic[widgetID].widgetPropertyAddition[i]].propertyDefine) ;
				// Overwrites the integer text with the untruncated value and a percent sign, so
				// 12.5 shows as +12.5%.
				if(WidgetConfig.dic[widgetID].widgetPropertyAddition[i] == 10 
		   	        ||WidgetConfig.dic[widgetID].widgetPropertyAddition[i] == 11)
				{
					widgetAttrValue[i].text = "+" + CalcAttriValue(i,widgetID,level) + "%";
				}
			}
		}
		
		widgetSellPrice_UIlabel.text = ((int)CalcSellPrice(_widgetUniID)).ToString();
		
	}
	
	
	/// <summary>
	/// widgetPropertyValue[index] plus widgetPropertyPram[index] for each level above 1: value 5,
	/// step 1.5, level 3 gives 8.
	/// </summary>
	float CalcAttriValue(int index,int widgetID,int level)
	{
		float valueResult = 0;
		
		valueResult = WidgetConfig.dic[widgetID].widgetPropertyValue[index] + WidgetConfig.dic[widgetID].widgetPropertyPram[index]*(level-1);
		
		return valueResult;
	}
	
	/// <summary>
	/// Mirrors Elem_BagFrameWidget.CalcSellPrice so the panel and the confirmation show the same
	/// price.
	/// </summary>
	float CalcSellPrice(int _widgetUniID)
	{
		float price = 0;
		int widgetID = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetID;
		int level = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetLevel;
		
		price = level*WidgetConfig.dic[widgetID].widgetConsumptionBase;
		price += level*(level-1)*WidgetConfig.dic[widgetID].widgetConsumptionPram/2;
		
		price *= 0.6f;
		
		return price;
	}
	
}
