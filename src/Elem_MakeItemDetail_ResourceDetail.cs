/*
 * Shows one collectable resource: its name in quality colours, the amount held, its description,
 * and the required level when the resource creator building's level is below the item's first
 * obtainRoute value. The icon comes from the shared SingleItem prefab, which loads asynchronously
 * after the labels are set. A button click hides every loaded frame except the main frame, then
 * opens the resource creator building frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class Elem_MakeItemDetail_ResourceDetail : MonoBehaviour
{

    public UILabel resourceName_UIlabel;
    public UILabel resourceDesc_UIlabel;
    public UILabel resourceValue_UIlabel;
    public UILabel resourceNeedLevel_UIlabel;
    public Transform trRequireBK;
    public Transform trResourceIcon;

    public UILabel btnText_UIlabel;
    public UISprite btnSprite_UIsprite;
    public Transform _trsLvReqInfo;
    public Color normalColor;
    /// <summary>
    /// Stored so the asynchronous icon load can read it when the prefab arrives.
    /// </summary>
    int resourceID;
    bool isOpen = false;
    GameObject mResourceIcon;

    public void InitResource(int _resourceID)
    {
        resourceID = _resourceID;
        // Destroys the icon from the previous call before a new one is requested.
        if (null != mResourceIcon)
        {
            Destroy(mResourceIcon);
        }

        if (ItemConfig.dic.ContainsKey(resourceID))
        {
            Color nameColor1 = Color.white;
            Color nameColor2 = Color.white;
            ToolsUseful.GetQualityRenderColor_Equip(ItemConfig.dic[resourceID].itemQuality, out nameColor1, out nameColor2);
            resourceName_UIlabel.color = nameColor1;
            resourceName_UIlabel.effectColor = nameColor2;
        }
        else
        {
            // A resource with no ItemConfig row gets white text with a black outline, and its
            // description and level fields are left empty.
            resourceName_UIlabel.color = Color.white;
            resourceName_UIlabel.effectColor = Color.black;
        }
        // CollectResource is indexed here without a key check, so resourceID must
        // exist in that table.
        resourceName_UIlabel.text = Localization.Get(CollectResource.dic[resourceID].resourceName);
        resourceValue_UIlabel.text = BankInfo.Instance().GetReourceValueByID(resourceID).ToString();
        resourceDesc_UIlabel.text = ItemConfig.dic.ContainsKey(resourceID) ? Localization.Get(ItemConfig.dic[resourceID].itemDesc) : string.Empty;
        resourceNeedLevel_UIlabel.text = ItemConfig.dic.ContainsKey(resourceID) ? ItemConfig.dic[resourceID].obtainRoute[0].ToString() : string.Empty;

        // obtainRoute[0] is compared with the building level. For example, a value of 5 against
        // level 3 shows the requirement and the open label, while at level 5 or above the generate
        // label shows instead. Both branches set isOpen to false, so the click handler goes on to
        // switch frames.
        if (ItemConfig.dic.ContainsKey(resourceID) && ItemConfig.dic[resourceID].obtainRoute[0] > Building_ResCreatorMgr.Instance.Level)
        {
            isOpen = false;
            #region UI_2016/8/30/15:05
            _trsLvReqInfo.gameObject.SetActive(true);
            #endregion
            btnText_UIlabel.text = Localization.Get("Go_Open_Text");
            trRequireBK.gameObject.SetActive(true);
            resourceNeedLevel_UIlabel.gameObject.SetActive(true);
            btnSprite_UIsprite.spriteName = "Button04";
            btnText_UIlabel.effectColor = normalColor;
        }
        else
        {
            isOpen = false;
            #region UI_2016/8/30/15:05
            _trsLvReqInfo.gameObject.SetActive(false);
            #endregion
            btnText_UIlabel.text = Localization.Get("Go_Generate_Text");
            trRequireBK.gameObject.SetActive(false);
            resourceNeedLevel_UIlabel.gameObject.SetActive(false);
            btnSprite_UIsprite.spriteName = "Button04";
            btnText_UIlabel.effectColor = normalColor;
        }

        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", AfterLoadSingleItem, null);
    }

    void AfterLoadSingleItem(UnityEngine.Object assert, object arg)
    {
        mResourceIcon = NGUITools.AddChild(trResourceIcon.gameObject, (GameObject)assert);
        mResourceIcon.SetActive(true);
        mResourceIcon.GetComponent<SingleItem>().InitItem(resourceID, 1, null, false);
    }

    public void OnClickGoUpgradeBtn()
    {
        if (isOpen)
        {
            return;
        }

        //进入建造
        foreach (KeyValuePair<ID_FRAME, IFrame> item in CommonUIManager.Instance.m_LoadedFrame)
        {
            // Every loaded frame except the main frame is hidden and the main frame is shown. The
            // shared frame state is then reset to the main frame before the resource creator frame
            // opens on top.
            if (item.Key != ID_FRAME.ID_MAINFRAME)
            {
                item.Value.Hide();
            }
            else
            {
                item.Value.Show();
            }
        }
        CommonUIManager.Instance.commonFrame.currentFrameID = ID_FRAME.ID_MAINFRAME;
        CommonUIManager.Instance.commonFrame.isEnterMenu = false;
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEBUILDRESCREATOR);
    }
}
