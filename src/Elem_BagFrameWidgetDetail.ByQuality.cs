/*
 * Fills a bag detail panel for one owned widget. The unique id is resolved through WidgetInfo to a
 * config id and level, and the config supplies the localized name, description, attribute rows,
 * sell price and a name colour chosen by quality. Attribute values and the price both grow with
 * level.
 */
using UnityEngine;

public class Elem_BagFrameWidgetDetail : MonoBehaviour 
{
	public SingleItem_Bag widgetIcon;
	public UILabel widgetName_UIlabel;
	public UILabel widgetLevel_UIlabel;
	public UILabel[] widgetAttrText;
	public UILabel[] weapoonAttrValue;
	public UILabel widgetDes_UIlabel;
	public UILabel widgetSellPrice_UIlabel;
	
	public void ShowWidgetDetail(int _widgetUniID)
	{
		int _widgetID = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetID;
		int _widgetLevel = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetLevel;
		
		widgetIcon.InitItem(_widgetUniID, ItemType.WIGEDIT, null);
		widgetName_UIlabel.text = Localization.Get(WidgetConfig.dic[_widgetID].widgetName);
		widgetLevel_UIlabel.text = _widgetLevel.ToString();
        widgetDes_UIlabel.text = Localization.Get(WidgetConfig.dic[_widgetID].widgetDesc);
		// widgetAttrText and weapoonAttrValue are indexed together, so weapoonAttrValue needs at
		// least as many slots; rows beyond the config's attribute count are hidden.
		for(int i = 0; i < widgetAttrText.Length; i++)
		{
			if(i < WidgetConfig.dic[_widgetID].widgetPropertyAddition.Length)
			{
				widgetAttrText[i].gameObject.SetActive(true);
				widgetAttrText[i].text = Localization.Get(PropertyDefine.dic[WidgetConfig.dic[_widgetID].widgetPropertyAddition[i]].propertyDefine);
				
				weapoonAttrValue[i].gameObject.SetActive(true);
				weapoonAttrValue[i].text = CalcAttriValue(i,_widgetID,_widgetLevel).ToString();
			}
			else
			{
				widgetAttrText[i].gameObject.SetActive(false);
				weapoonAttrValue[i].gameObject.SetActive(false);	
			}
		}
		
		// The price is truncated to a whole number for display.
		widgetSellPrice_UIlabel.text = ((int)CalcSellPrice(_widgetUniID)).ToString();
		
		int _quality = WidgetConfig.dic[_widgetID].widgetQuality;
		if(_quality == 4)//橙色
		{
			widgetName_UIlabel.color = new Color(1,0.549f,0f);
			widgetName_UIlabel.effectColor = new Color(0.392f,0.117f,0f);
		}
		else if(_quality == 3)//紫色
		{
			widgetName_UIlabel.color = new Color(1f,0.470f,1f);
			widgetName_UIlabel.effectColor = new Color(0.392f,0f,0.392f);
		}
		else if(_quality == 2)//蓝色
		{
			widgetName_UIlabel.color = new Color(0f,0.627f,1f);
			widgetName_UIlabel.effectColor =new Color(0f,0.156f,0.470f);
		}
		else if(_quality == 1)//绿色
		{
			widgetName_UIlabel.color = new Color(0.392f,0.980f,0f);
			widgetName_UIlabel.effectColor =new  Color(0.078f,0.313f,0f);
		}
		else//白色
		{
			widgetName_UIlabel.color = new Color(1f,1f,1f);
			widgetName_UIlabel.effectColor =new  Color(0.235f,0.235f,0.235f);
		}
	}
	
	private float CalcAttriValue(int index,int widgetID,int level)
	{
		float n = 0f;
		// Linear in level: base 10, step 2, level 5 gives 10 + 2 × 4 = 18, while level 1 gives the
		// base alone.
		n = WidgetConfig.dic[widgetID].widgetPropertyValue[index] + WidgetConfig.dic[widgetID].widgetPropertyPram[index] * (level - 1);
		return n;
	}
	
	private float CalcSellPrice(int _widgetUniID)
	{
		/*  售价计算公式
		 * 基本的消耗预估  (m × cost) + (m × (m-1) × x/2)
		 */
		
		float n = 0.0f;
		int _widgetID = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetID;
		int _widgetLevel = WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetLevel;
		// Level 3, base cost 100, step 20: 300 + 3 × 2 × 20 / 2 = 360, then 60% of that gives 216.
		n = _widgetLevel * (float)WidgetConfig.dic[_widgetID].widgetConsumptionBase;
		n += _widgetLevel * (_widgetLevel - 1) * WidgetConfig.dic[_widgetID].widgetConsumptionPram /2;
		n *= 0.6f;
		
		return n;
	}
}
