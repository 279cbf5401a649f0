/*
 * Does for widgets what the weapon row does for weapons: shows the icon, localized name, rank
 * colour and level, marks the owning hero, and passes the widget's unique ID to On_Choose_Event
 * when clicked.
 */
using UnityEngine;

public class SingleChooseWidget : MonoBehaviour 
{
    public SingleItem_Bag widgetIcon;
    public UILabel widgetName_UIlabel;
    public UILabel widgetLevel_UIlabel;
    public Transform _trEquipedState;
    public Elem_HeroIcon _equipedOwner;

    
    public delegate void INTDELEGATE(int _widgetUniID);
    public INTDELEGATE On_Choose_Event;

    int widgetUniID;

    /// <summary>
    /// _widgetUniID keys WidgetInfo for the rank and owner, and _widgetID keys WidgetConfig for the
    /// name; a later call replaces the stored callback.
    /// </summary>
    public void InitSinglewidget(int _widgetUniID, int _widgetID, int _widgetLevel, INTDELEGATE _on_choose_event = null)
    {
        widgetUniID = _widgetUniID;
        On_Choose_Event = null;
        On_Choose_Event = _on_choose_event;

        widgetIcon.InitItem(_widgetUniID, ItemType.WIGEDIT, null);
		// Blanked after InitItem so the row shows no stack count next to the icon.
		widgetIcon.itemCount_UIlabel.text = string.Empty;
        widgetName_UIlabel.text = Localization.Get(WidgetConfig.dic[_widgetID].widgetName);
        ToolsUseful.SetQualityColor(WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetRank + 1, widgetName_UIlabel, ToolsUseful.QualityColorType.Pet);
        widgetLevel_UIlabel.text = _widgetLevel.ToString();

        Init_CheckEquiped();
    }

    /// <summary>
    /// 检查一下是否被装备.
    /// </summary>
    void Init_CheckEquiped()
    {
        //1.是否被英雄装备.
        int _widgetOwner = WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetOwner;
        // An owner of 0, or one missing from the hero data, hides the equipped badge.
        if(_widgetOwner == 0 || !HeroInfo.Instance().heroProperDic.ContainsKey(_widgetOwner))
        {
            _trEquipedState.gameObject.SetActive(false);
            return;
        }
        
        _trEquipedState.gameObject.SetActive(true);
        //设置icon.
        _equipedOwner.InitData(_widgetOwner, HeroInfo.Instance().heroProperDic[_widgetOwner].rank, HeroInfo.Instance().heroProperDic[_widgetOwner].star);
    }

    public void OnClickChoosewidget()
    {
        if (On_Choose_Event != null)
        {
            On_Choose_Event(widgetUniID);
        }
    }
}
