/*
 * Builds the pet-piece detail panel that lists how a piece item can be obtained.
 * PetPieceRouteFrame.InitPetPiece shows the item and the owned and needed counts, then picks one
 * of two displays. With more than one route in ItemConfig, it requests copy data from
 * MainFrameManager; when the reply event fires, Elem_PetPieceNormal gets one selectable row per
 * route. Otherwise Elem_PetPieceSpecial shows text supplied by the caller. Choosing a row calls
 * OnChooseCopy, which hides all loaded frames and opens the stage detail frame for that copy, with
 * its back target set to this frame.
 */
using UnityEngine;
using System.Collections.Generic;

// 宠物碎片获得方式类，方式在提示框中显示
public class Elem_PetPieceNormal : MonoBehaviour
{
    public UIGrid copyChooseGrid_UIgrid;
    public GameObject singleCopyInfo;

    /// <summary>
    /// Passed to every row created by RealAddCopyItem, so all rows share the same handler.
    /// </summary>
    public GlobalDelegate.INT_DELEGATE ChooseEvent;

    private int itemID;

    /// <summary>
    /// Rows spawned by the last RealAddCopyItem, kept so the next InitPieceObtain can destroy them.
    /// </summary>
    private List<GameObject> copychooseGBJList = new List<GameObject>();

    public void InitPieceObtain(int _itemID, GlobalDelegate.INT_DELEGATE _chooseEvent = null)
    {
        itemID = _itemID;

        ChooseEvent = null;
        ChooseEvent = _chooseEvent;

        // Old rows are destroyed first, so repeated calls do not stack lists.
        for (int i = 0; i < copychooseGBJList.Count; i++)
        {
            Destroy(copychooseGBJList[i]);
        }
        copychooseGBJList.Clear();
        copyChooseGrid_UIgrid.Reposition();

        // Unity's Destroy takes effect at the end of the frame, so the new rows are added by
        // Invoke after a delay of one frame's duration rather than straight away.
        Invoke("RealAddCopyItem", Time.deltaTime);
    }

    void RealAddCopyItem()
    {
        // itemID must be a key in ItemConfig.dic. One row is made per route, e.g. three routes
        // give three rows, and an empty route array gives none.
        for (int i = 0; i < ItemConfig.dic[itemID].obtainRoute.Length; i++)
        {
            GameObject _go = NGUITools.AddChild(copyChooseGrid_UIgrid.gameObject, singleCopyInfo);
            _go.SetActive(true);
            _go.GetComponent<SingleCopyInfo>().InitSingleCopyInfo(ItemConfig.dic[itemID].obtainRoute[i], ChooseEvent);
            copychooseGBJList.Add(_go);
        }
        copyChooseGrid_UIgrid.Reposition();
    }


}

// 宠物碎片获得方式类，方式在二级菜单中显示
public class Elem_PetPieceSpecial : MonoBehaviour
{
    public UILabel pieceObtain_UIlabel;

    private int itemID;

    public void InitPieceObtain(int _itemID, System.Func<int, string> GetSpecailString)
    {
        itemID = _itemID; 

        // The text comes entirely from the caller's function, applied to the stored itemID.
        pieceObtain_UIlabel.text = GetSpecailString(itemID);
    }
}

// 宠物碎片界面类
public class PetPieceRouteFrame : IFrame
{
    public SingleItem_Bag itemIcon;
    public UILabel petName_UIlabel;
    public Elem_PetPieceSpecial special;
    public Elem_PetPieceNormal normal;

    public UILabel pieceCurrent_UIlabel;
    public UILabel pieceNeed_UIlabel;

    private int itemID;

    /// <summary>
    /// False while copy data is awaited; AfterGetCopyInfo sets it true once the rows are requested.
    /// </summary>
    private bool canClick;

    public override void OnLoad()
    {
        base.OnLoad();
    }

    public override void Show()
    {
        base.Show();
        // After showing, the frame identified by lastFrame_Id gets its back button set.
        CommonUIManager.Instance.GetFrame(lastFrame_Id).SetBackBtn();
    }

    /// <summary>
    /// 设置宠物碎片界面的信息
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_name"></param>
    /// <param name="_itemNeedCount"></param>
    /// <param name="GetSpecialDesc"></param>
    public void InitPetPiece(int _itemID, string _name, int _itemNeedCount, System.Func<int, string> GetSpecialDesc)
    {
        itemID = _itemID;
        itemIcon.InitItem(itemID, ItemType.CONSUME);

        petName_UIlabel.text = _name;
        
        pieceCurrent_UIlabel.text = TreasureInfo.Instance().GetItemCount(itemID).ToString();
        pieceNeed_UIlabel.text = _itemNeedCount.ToString();

        // More than one route selects the list; one route or none uses the text panel, e.g. Length
        // 1 goes to special.
        if (ItemConfig.dic[itemID].obtainRoute.Length > 1)
        {
            special.gameObject.SetActive(false);
            normal.gameObject.SetActive(true);

            canClick = false;
            // The request sent depends on whether dungeon info was already fetched, and both
            // replies end in AfterGetCopyInfo. Removing the handler before adding it keeps
            // repeated calls from subscribing twice.
            if (!PublicHolder.Instance.GlobalData.isGetDungeonInfo)
            {
                MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= AfterGetCopyInfo;
                MainFrameManager.Instance()._event.On_Get_All_CopyInfo += AfterGetCopyInfo;
                MainFrameManager.Instance().GetDungeonInfo();
            }
            else
            {
                MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterGetCopyInfo;
                MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo += AfterGetCopyInfo;
                MainFrameManager.Instance().GetBestPlayerInfo();
            }

        }
        else
        {
            special.gameObject.SetActive(true);
            normal.gameObject.SetActive(false);
            special.InitPieceObtain(itemID, GetSpecialDesc);
        }
    }

    void OnChooseCopy(int _copyID)
    {
        // A snapshot built from the loaded frame dictionary is queued before those frames are
        // hidden.
        CommonFrameManager.Instance().currentFrameInfoQueue.Enqueue(new CurrentFrameInfos(CommonUIManager.Instance.m_LoadedFrame));

        foreach(var frame in CommonUIManager.Instance.m_LoadedFrame)
          frame.Value.Hide();

        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_STAGEDETAIL);
        IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_STAGEDETAIL);
        if (null != _frame)
        {
            StageDetailFrame fr = _frame as StageDetailFrame;
            // The stage detail's back target is set to this frame before SetBackBtn, so its back
            // button refers here.
            fr.lastFrame_Id = ID_FRAME.ID_PETPIECEROUTE;
            fr.SetBackBtn();
            fr.SetStageInfo(_copyID);
        }

        CommonUIManager.Instance.commonFrame.HideMenuBtn();
    }

    void AfterGetCopyInfo()
    {
        // Both events are unsubscribed because either one may have triggered this call, which
        // makes it a one-shot handler.
        MainFrameManager.Instance()._event.On_Get_All_CopyInfo -= AfterGetCopyInfo;
        MainFrameManager.Instance()._event.On_Get_Best_PlayerInfo -= AfterGetCopyInfo;
        normal.InitPieceObtain(itemID, OnChooseCopy);
        canClick = true;
    }

    public void OnClickCloseBtn()
    {
        Hide();
    }

}
