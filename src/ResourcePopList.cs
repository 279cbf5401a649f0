/*
 * Drives a drop-down list of bank resources: a click on the header either builds one row per owned
 * resource and opens the list, or closes it. Update grows or shrinks the background sprite over
 * several frames toward a target that Show and Hide set. canClose and canOpen flip only when an
 * animation reaches its target, so OnClickPopList ignores clicks until the previous animation has
 * finished. Rows live in popItemsIDList and popItemsDic, which are rebuilt on every open and
 * destroyed on every close, and the highlight marker is parented to the chosen row while the list
 * is open.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcePopList : BasePopList
{
    #region 数据.
    private bool isIncreaseBG = false;
    private bool isDecreaseBG = false;
    /// <summary>
    /// Target background height in pixels, set by Show or Hide from the current height plus or
    /// minus a whole number of grid cells.
    /// </summary>
    private int changeTarget = 0;
    /// <summary>
    /// Animation speed in pixels per second, set together with changeTarget.
    /// </summary>
    private float changeDiff = 0f;
    /// <summary>
    /// Fractional pixels carried between frames; the height only changes once at least one whole
    /// pixel has built up.
    /// </summary>
    private float mChangeDelta = 0f;
    #endregion
    
    #region UIobject.
    public UILabel currentItemValue_UIlabel;
    public UISprite currentItemSprite_UIsprite;
    public Transform highLight;
    public Transform trDragPannel;
    public UIScrollView scrollView;
    public GameObject singleResource;
    #endregion
    
    public bool isShowPopList = false;
    /// <summary>
    /// canClose turns true only when the grow animation ends, and canOpen only when the shrink
    /// ends, so a click in mid-animation is ignored.
    /// </summary>
    bool canClose = false;
    bool canOpen = true;

    void Update()
    {
        if (isIncreaseBG)
        {
            // The cast binds to changeDiff only, so stepping stops once one more frame's movement
            // would reach the target. Example: changeDiff 5000 at 60 fps is about 83 px per frame;
            // one frame stores it in mChangeDelta, and the next frame adds 83 px to the height and
            // resets the store.
            if (backGround_UIsprite.height < changeTarget - (int)changeDiff * Time.deltaTime)
            {
                if (mChangeDelta < 1)
                {
                    mChangeDelta += changeDiff * Time.deltaTime;
                }
                else
                {
                    backGround_UIsprite.height = backGround_UIsprite.height + (int)mChangeDelta;
                    backGround_UIsprite.alpha = 1- (changeTarget-backGround_UIsprite.height)/changeTarget;
                    mChangeDelta = 0f;
                }    
            }
            else
            {
                // Snaps exactly to the target so rounding leftovers do not remain, then allows
                // closing. With a single row both changeDiff and the distance are zero, so this
                // branch runs on the first frame.
                backGround_UIsprite.height = changeTarget;
                backGround_UIsprite.alpha = 1f;
                isIncreaseBG = false;

                canClose = true;
                canOpen = false;
            }
        }

        if (isDecreaseBG)
        {
            // Mirror of the growing branch for Hide; reaching the target sets the background alpha
            // to 0 and allows opening again.
            if (backGround_UIsprite.height > changeTarget + (int)changeDiff * Time.deltaTime)
            {
                if (mChangeDelta < 1)
                {
                    mChangeDelta += changeDiff * Time.deltaTime;
                }
                else
                {
                    backGround_UIsprite.height = backGround_UIsprite.height - (int)mChangeDelta;
                    backGround_UIsprite.alpha = 1 - (changeTarget - backGround_UIsprite.height) / changeTarget;

                    mChangeDelta = 0f;
                }
            }
            else
            {
                backGround_UIsprite.height = changeTarget;
                backGround_UIsprite.alpha = 0f;
                isDecreaseBG = false;

                canClose = false;
                canOpen = true;
            }
        }
    }

    public override void InitPopList(int _itemID, INTDELEGATE _choose_event = null)
    {
        base.InitPopList(_itemID, _choose_event);

        SetCurrentValue(_itemID);

        // The drag panel's collider is enabled only while the list is open; Show turns it on and
        // Hide turns it off.
        trDragPannel.collider.enabled = false;
    }

    public override void OnClickPopList()
    {
        base.OnClickPopList();

        if (isShowPopList)
        {
            if (!canClose)
                return;

            Hide();
        }
        else
        {
            if (!canOpen)
                return;

            for (int i = 0; i < popItemsIDList.Count; i++)
            {
                Destroy(popItemsDic[popItemsIDList[i]]);
            }
            popItemsDic.Clear();
            popItemsIDList.Clear();
            popItemGrid_UIgrid.Reposition();

            // Keeps each bank entry whose key is above CRYSTAL and whose amount is positive; the
            // grid re-sorts the rows by name afterwards, so enumeration order does not matter.
            foreach (KeyValuePair<BankItemID, BankItemInfo> _bankItem in BankInfo.Instance().bankItemDic)
            {
                if (_bankItem.Key <= BankItemID.CRYSTAL)
                    continue;
                if (_bankItem.Value.value <= 0)
                    continue;

                popItemsIDList.Add((int)_bankItem.Key);
            }

            for (int k = 0; k < popItemsIDList.Count; k++)
            {
                GameObject go = NGUITools.AddChild(popItemGrid_UIgrid.gameObject, singleResource);
                go.GetComponent<SingleResource>().InitSingleResource(popItemsIDList[k], OnClickItem, OnHoverItem);
                go.GetComponent<UIDragScrollView>().scrollView = scrollView;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);

                // IDs below 10 get a leading zero so the grid's alphabetic sort matches numeric
                // order for one- and two-digit IDs: 5 becomes "05" and sorts before "12", where
                // "5" would sort after it.
                if (popItemsIDList[k] < 10)
                {
                    go.name = "0" + popItemsIDList[k].ToString();
                }
                else
                {
                    go.name = (popItemsIDList[k]).ToString();
                }

                popItemsDic[popItemsIDList[k]] = go;
            }

            popItemGrid_UIgrid.sorting = UIGrid.Sorting.Alphabetic;
            popItemGrid_UIgrid.Reposition();

            Show();
        }
    }

    /// <summary>
    /// Builds rows from a loaded asset in the same way as OnClickPopList, except that it neither
    /// resets the row scale nor activates the row, then opens the list.
    /// </summary>
    void AfterLoadSingleResource(Object assert, object arg)
    {
        for (int i = 0; i < popItemsIDList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(popItemGrid_UIgrid.gameObject, (GameObject)assert);
            go.GetComponent<SingleResource>().InitSingleResource(popItemsIDList[i], OnClickItem, OnHoverItem);
            go.GetComponent<UIDragScrollView>().scrollView = scrollView;

            if (popItemsIDList[i] < 10)
            {
                go.name = "0" + popItemsIDList[i].ToString();
            }
            else
            {
                go.name = (popItemsIDList[i]).ToString();
            }

            popItemsDic[popItemsIDList[i]] = go;
        }

        popItemGrid_UIgrid.sorting = UIGrid.Sorting.Alphabetic ;
        popItemGrid_UIgrid.Reposition();

        Show();
    }

    public override void OnHoverItem(int _itemID)
    {
        base.OnHoverItem(_itemID);
    }

    public override void OnClickItem(int _itemID)
    {
        base.OnClickItem(_itemID);

        // The highlight is parented to the clicked row; Hide, called next, moves it back under
        // this object before the rows are destroyed.
        highLight.position = new Vector3(highLight.position.x, popItemsDic[_itemID].transform.position.y, highLight.position.z);
        highLight.transform.parent = popItemsDic[_itemID].transform;
        highLight.gameObject.SetActive(true);

        ChangePresentItemContent(_itemID);

        Hide();
    }

    public override void ChangePresentItemContent(int _itemID)
    {
        base.ChangePresentItemContent(_itemID);

        SetCurrentValue(_itemID);
    }

    public override void ChangeCurrentItemContent(int _itemID)
    {
        base.ChangeCurrentItemContent(_itemID);

        // Refreshes the header only when the changed item is the one currently shown.
        if (currentChoosenID == _itemID)
        {
            ChangeCurrentValue(_itemID);
        }
    }

    void SetCurrentValue(int _itemID)
    {
        currentItemValue_UIlabel.text = ToolsUseful.TranslateIntToString(BankInfo.Instance().GetReourceValueByID(_itemID));
        currentItemSprite_UIsprite.spriteName = BankInfo.GetResIconName((BankItemID)_itemID);
    }
    void ChangeCurrentValue(int _itemID)
    {
        currentItemValue_UIlabel.text =ToolsUseful.TranslateIntToString(BankInfo.Instance().GetReourceValueByID(_itemID));
        // Rewinds the scale tween before enabling it, so it replays from the start on every
        // change.
        currentItemValue_UIlabel.GetComponent<TweenScale>().ResetToBeginning();
        currentItemValue_UIlabel.GetComponent<TweenScale>().enabled = true;
    }

    public override void Show()
    {
        base.Show();

        isShowPopList = true;
        popItemGrid_UIgrid.gameObject.SetActive(true);

        popItemGrid_UIgrid.Reposition();

        int toplimit = 0;
        // With more than five rows the background grows by four cells, the same height a five-row
        // list reaches, and the remaining rows are reached by scrolling.
        if (popItemsIDList.Count > 5)
        {
            changeTarget = backGround_UIsprite.height + 4 * (int)popItemGrid_UIgrid.cellHeight;
            scrollView.enabled = true;
            changeDiff = 5000f;

            // One-based position of the chosen row; a missing ID gives 0 and falls into the first
            // case. toplimit is how many rows to scroll so the chosen row sits in the five-row
            // window: with 8 rows, position 2 gives 0, 5 gives 2, and 6, 7 or 8 give 3, never more
            // than Count minus 5.
            int _index = popItemsIDList.FindIndex(value => value == currentChoosenID) + 1;
            if (_index <= 3)
            {
                toplimit = 0;
            }
            else if (_index > 3 && _index <= popItemsIDList.Count - 2)
            {
                toplimit = _index - 3;
            }
            else if (_index == popItemsIDList.Count - 1)
            {
                toplimit = _index - 4;
            }
            else
            {
                toplimit = _index - 5;
            }
        }
        else
        {
            // Up to five rows: the background grows by Count - 1 cells and scrolling is off. The
            // speed is 1000 per extra row, so growing takes about cellHeight/1000 seconds whatever
            // the count: 3 extra rows of 40 px is 120 px at 3000 px/s, or 0.04 s.
            changeTarget = backGround_UIsprite.height + (popItemsIDList.Count - 1) * (int)popItemGrid_UIgrid.cellHeight;
            scrollView.enabled = false;
            changeDiff = 1000 * (popItemsIDList.Count - 1);
        }

        // The chosen ID may have no row, for example when its amount is zero, so the highlight is
        // placed only if that row exists.
        if (popItemsDic.ContainsKey(currentChoosenID))
        {
            highLight.position = new Vector3(highLight.position.x, popItemsDic[currentChoosenID].transform.position.y, highLight.position.z);
            highLight.transform.parent = popItemsDic[currentChoosenID].transform;
            highLight.gameObject.SetActive(true);

            popItemsDic[currentChoosenID].GetComponent<SingleResource>().SetAsCurrentSelect();
        }

        // Resetting first makes MoveRelative offset from the top of the list by toplimit rows.
        scrollView.ResetPosition();
        scrollView.MoveRelative(new Vector3(0f, popItemGrid_UIgrid.cellHeight* toplimit,0f));

        scrollView.GetComponent<TweenAlpha>().ResetToBeginning();
        scrollView.GetComponent<TweenAlpha>().enabled = true;

        trDragPannel.collider.enabled = true;
        isIncreaseBG = true;
    }

    public override void Hide()
    {
        base.Hide();

        isShowPopList = false;
        popItemGrid_UIgrid.gameObject.SetActive(false);
        highLight.gameObject.SetActive(false);

        // The shrink distance uses the row count before the list is cleared at the end of this
        // method; clearing first would shrink by a count of zero.
        if (popItemsIDList.Count > 5)
        {
            changeTarget = backGround_UIsprite.height - 4 * (int)popItemGrid_UIgrid.cellHeight;
            changeDiff = 5000f;
        }
        else
        {
            changeTarget = backGround_UIsprite.height - (popItemsIDList.Count - 1) * (int)popItemGrid_UIgrid.cellHeight;
            changeDiff = 1000 * (popItemsIDList.Count - 1);
        }

        isDecreaseBG = true;
        // The highlight may still be a child of a row, and it would be destroyed with that row if
        // it were not reparented first.
        highLight.transform.parent = this.transform;

        trDragPannel.collider.enabled = false;

        for (int i = 0; i < popItemsIDList.Count; i++ )
        {
            Destroy(popItemsDic[popItemsIDList[i]]);
        }
        popItemsDic.Clear();
        popItemsIDList.Clear();
    }
}
