/*
 * Lists widgets from WidgetInfo.SortWidget for one hero to equip. InitFrame destroys the previous
 * items and delays the rebuild by about one frame, because Unity's Destroy takes effect at the end
 * of the frame. Picking a widget this hero already wears only closes the frame; any other pick
 * sends an equip request, and the reply handler hides the frame and runs the caller's callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseWidgetFrame : IFrame
{
    public delegate void VOIDDELEGATE();

    public UIGrid widgetGrid;
    public GameObject singleChoosewidget;
    int heroID;
    List<GameObject> widgetItemList = new List<GameObject>();

    public VOIDDELEGATE On_Click_Event;

    public void InitFrame(int _heroID, VOIDDELEGATE _on_click_event = null)
    {
        heroID = _heroID;
        On_Click_Event = null;
        On_Click_Event = _on_click_event;
        for (int i = 0; i < widgetItemList.Count; i++)
        {
            Destroy(widgetItemList[i]);
        }
        widgetItemList.Clear();

        Invoke("RealShowwidget", Time.deltaTime);
    }

    public void RealShowwidget()
    {
        // Unlike the weapon list, this call gets no hero ID, so the list is the same for every
        // hero.
        List<SingleWidgetInfo> lstwidgets = WidgetInfo.Instance().SortWidget(true);
        for (int i = 0; i < lstwidgets.Count; i++)
        {
            GameObject widgetItem = NGUITools.AddChild(widgetGrid.gameObject, singleChoosewidget);
            widgetItem.GetComponent<SingleChooseWidget>().InitSinglewidget(lstwidgets[i].widgetUniID, lstwidgets[i].widgetID, lstwidgets[i].widgetLevel, AfterClickSinglewidget);
            widgetItem.SetActive(true);
            widgetItemList.Add(widgetItem);
        }
        widgetGrid.Reposition();
    }

    void AfterClickSinglewidget(int _widgetUniID)
    {
        //如果点击自己已装备的挂件，直接退出
        if (WidgetInfo.Instance().widgetInfoDic[_widgetUniID].widgetOwner == heroID)
        {
            Hide();
            return;
        }

        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= AfterNetworkBack;
        // Removing the handler before adding it keeps one subscription; AfterNetworkBack
        // unsubscribes itself on reply.
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet += AfterNetworkBack;
        WidgetInfo.Instance().WidgetEquipReq(_widgetUniID, heroID, sysaria.puton_off_enum.PUT_ON_TYPE);
    }

    /// <summary>
    /// The event passes a hero ID, which this handler does not use.
    /// </summary>
    void AfterNetworkBack(int nHeroId)
    {
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= AfterNetworkBack;
        Hide();
        if (On_Click_Event != null)
        {
            On_Click_Event();
        }
    }

    public void OnClickCloseBtn()
    {
        Hide();
    }
}
