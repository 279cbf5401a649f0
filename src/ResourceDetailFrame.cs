/*
 * A detail panel for a collectable resource. InitResource fills in its labels from the resource
 * and item tables and the bank balance. It compares the item's first obtain-route value with the
 * resource-building level to decide whether the button should open or produce the resource. It
 * then loads an item icon asynchronously into the icon slot. The upgrade button brings the main
 * frame back and opens the resource-building frame.
 */
using UnityEngine;

public class ResourceDetailFrame : IFrame
{
    public UILabel resourceName_UIlabel;        //资源名字

    public UILabel resourceDesc_UIlabel;        //资源详细描述

    public UILabel resourceValue_UIlabel;       //资源值

    public UILabel resourceNeedLevel_UIlabel;   //资源要求建造几级建筑

    public Transform trResourceRequire;         //要求系统条目

    public Transform trResourceIcon;            //资源图标

    public UILabel btnText_UIlabel;             //按钮text
    public UISprite btnSprite_UIsprite;         //按钮背景
    public Color btnTextNormalColor;            //按钮text普通色

    private int resourceID;                     //资源ID

    private bool isOpen;            //左侧条目是否开启

    private GameObject mResourceIcon;

    public void InitResource(int _resourceID)
    {
        resourceID = _resourceID;

        // The icon from an earlier call is removed first, so reopening the panel for another
        // resource does not stack icons.
        if (null != mResourceIcon)
        {
            Destroy(mResourceIcon);
        }

        resourceName_UIlabel.text = Localization.Get(CollectResource.dic[resourceID].resourceName);
        resourceValue_UIlabel.text = BankInfo.Instance().GetReourceValueByID(resourceID).ToString();
        resourceDesc_UIlabel.text = Localization.Get(ItemConfig.dic[resourceID].itemDesc);
        // The first obtain-route entry is used both as the required building level shown to the
        // player and as the unlock threshold below.
        resourceNeedLevel_UIlabel.text = ItemConfig.dic[resourceID].obtainRoute[0].ToString();
        // The resource is locked only when the required level is higher than the current building
        // level: a requirement of 3 with level 2 locks it, and with level 3 it is open.
        if (ItemConfig.dic[resourceID].obtainRoute[0] > Building_ResCreatorMgr.Instance.Level)
        {

            isOpen = false;

            trResourceRequire.gameObject.SetActive(true);
            resourceNeedLevel_UIlabel.gameObject.SetActive(true);

            btnText_UIlabel.text = Localization.Get("Go_Open_Text");
        }
        else
        {
            isOpen = true;

            trResourceRequire.gameObject.SetActive(false);
            resourceNeedLevel_UIlabel.gameObject.SetActive(false);

            btnText_UIlabel.text = Localization.Get("Go_Generate_Text");
        }

        // The icon comes from a "SingleItem" prefab loaded through the resource manager;
        // mResourceIcon is only set when the callback runs.
        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", AfterLoadSingleItem);
    }

    private void AfterLoadSingleItem(Object assert, object arg)
    {
        mResourceIcon = NGUITools.AddChild(trResourceIcon.gameObject, (GameObject)assert);
        mResourceIcon.SetActive(true);

        // The icon is set up for the resource id stored at the time the callback runs, with a
        // count of 1.
        mResourceIcon.GetComponent<SingleItem>().InitItem(resourceID, 1);
    }

    public void OnClickGoUpgradeBtn()
    {
        // Every loaded frame except the main frame is hidden, and the main frame is shown, so the
        // resource-building frame opens from the main screen.
        foreach (var item in CommonUIManager.Instance.m_LoadedFrame)
        {
            if (item.Key != ID_FRAME.ID_MAINFRAME)
            {
                item.Value.Hide();
            }
            else
            {
                item.Value.Show();
            }
        }

        // The shared frame state is reset to the main frame and marked as not being in a menu
        // before the target frame is shown.
        CommonUIManager.Instance.commonFrame.currentFrameID = ID_FRAME.ID_MAINFRAME;
        CommonUIManager.Instance.commonFrame.isEnterMenu = false;

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEBUILDRESCREATOR);
    }

    /// <summary>
    /// 关闭界面，返回到上一级界面
    /// </summary>
    public void OnClickCloseBtn()
    {
        Hide();
    }
}
