/*
 * Two panels of resource production statistics. Elem_ResCreatorTotalStatContainer shows
 * accumulated output. ResetData clears its rows and asks the manager to refill its materials.
 * Update then calls the factory's GenerateOnce once for each gain the manager has reported since
 * the last count, and rebuilds the rows. Elem_ResCreatorTurStatContainer previews the output of
 * one turn from the distribution being edited in Elem_ResCreatorResContainer, and rebuilds on that
 * container's point-changed event. Both keep at most one Elem_ResStatisticLine per resource,
 * creating rows for nonzero output and destroying them at zero. Each then sizes its background
 * from the grid's child count.
 */
using System.Collections.Generic;
using UnityEngine;

public class Elem_ResCreatorTotalStatContainer : MonoBehaviour
{
    public UILabel _lbTotalTitle;
    public UISprite _spStatisticBg;
    
    public UIGrid _lstGrid;

    public UIGrid _statGrid;

    public Elem_ResStatisticLine _prefabLine;
    
    /// <summary>
    /// While true, Update does nothing. GenerateByCount sets it, and no code here clears it.
    /// </summary>
    private bool _bIsPaused = false;
    private int _nCurGainsCount = 0;
    /// <summary>
    /// Number of gains already replayed into the factory, which is compared with the manager's
    /// current count.
    /// </summary>
    private int _nLastGainsCount = 0;

    public bool IsPaused
    {
        get
        {
            return _bIsPaused;
        }
        set
        {
            _bIsPaused = value;
        }
    }

    public void ResetData()
    {
        // Only children that carry an Elem_ResStatisticLine match the predicate and are removed.
        // Other grid children stay.
        ToolsUseful.DestroyChildren(_lstGrid.transform, delegate(Transform child)
        {
            if (child.GetComponent<Elem_ResStatisticLine>() != null)
            {
                return true;
            }
            return false;
        }, false);

        // The totals start again from the robots with no turn counted; Update then replays the turns
        // done so far (data that came after the last count, a harvest, a level-up).
        Building_ResCreatorMgr.Instance.FillMaterials();
        // For example, if the manager reports 3 gains, the first Update after this runs
        // GenerateOnce 3 times.
        _nLastGainsCount = 0;

        _lstGrid.sorting = UIGrid.Sorting.Custom;

        // Rows are ordered by the comparer from FrameBuildingResCreator, not by name.
        _lstGrid.onCustomSort = FrameBuildingResCreator.CompareStatisticItems;

        UIRefreshList();
    }

    void Update()
    {
        if (_bIsPaused)
            return;

        _nCurGainsCount = Building_ResCreatorMgr.Instance.GetGainTimes();

        if (_nCurGainsCount != _nLastGainsCount)
        {
            // Runs once per new gain. If the manager's count has dropped below the last one, the
            // loop runs zero times, but the stored count is still moved down.
            for (int i = 0; i < _nCurGainsCount - _nLastGainsCount; i++ )
            {
                Building_ResCreatorMgr.Instance.Factory.GenerateOnce();
            }

            UIRefreshList();

            _nLastGainsCount = _nCurGainsCount;
        }
    }

    private void UIRefreshList()
    {
        foreach (KeyValuePair<BankItemID, Building_ResCreatorProductProcess.ProductMaterial> item in Building_ResCreatorMgr.Instance.Factory.DictMats)
        {
            // Materials whose total is zero are skipped entirely, so any row they already have is
            // left as it is.
            if (item.Value._nTotalCount == 0)
                continue;

            int outPut = Building_ResCreatorMgr.Instance.Factory.GetCurTotalCount(item.Key);

            Elem_ResStatisticLine line = GetStatisticLine((int)item.Key);

            if (outPut != 0)
            {
                if (line == null)
                {
                    GameObject line_go = NGUITools.AddChild(this.gameObject, _prefabLine.gameObject);
                    Elem_ResStatisticLine line_Script = line_go.GetComponent<Elem_ResStatisticLine>();

                    _lstGrid.AddChild(line_Script.transform);
                    line_Script.transform.localScale = UnityEngine.Vector3.one;
                    line_Script.SetItemData((int)item.Key);
                    line = line_Script;
                    
                }
                line.SetData(item.Key, outPut);
            }
            else
            {
                if (line != null)
                {
                    _lstGrid.RemoveChild(line.transform);
                    // Unity's Destroy is deferred to the end of the frame, so unparenting first
                    // makes childCount drop right away for the checks below.
                    line.transform.parent = null;
                    UnityEngine.GameObject.Destroy(line.gameObject);
                }
            }
        }

        _lstGrid.repositionNow = true;
        // The title shows only when the grid has more than one child.
        if (_lstGrid.transform.childCount > 1)
        {
            _lbTotalTitle.gameObject.SetActive(true);
        }
        else
        {
            _lbTotalTitle.gameObject.SetActive(false);
        }

        ResizeBg();
    }

    private Elem_ResStatisticLine GetStatisticLine(int itemData)
    {
        for (int i = 0; i < _lstGrid.transform.childCount; i++ )
        {
            Elem_ResStatisticLine line = _lstGrid.transform.GetChild(i).GetComponent<Elem_ResStatisticLine>();
            if (line == null)
            {
                continue;
            }
            if (line.GetItemData() == itemData)
            {
                return line;
            }
        }

        return null;
    }

    /// <summary>
    /// With exactly two children the background is squashed to 0.8 of its height. With more than
    /// one child its height is max(60, content + title height − 25). For example, content 90 and
    /// title 30 give 95, while content 20 gives 25, which is raised to 60.
    /// </summary>
    void ResizeBg()
    {
        if (_lstGrid.transform.childCount == 2)
            _spStatisticBg.transform.localScale = new UnityEngine.Vector3(1,0.8f,1);
        else
            _spStatisticBg.transform.localScale = UnityEngine.Vector3.one;
        if (_lstGrid.transform.childCount > 1)
        {
            _spStatisticBg.gameObject.SetActive(true);
            int height = Mathf.Max(60, (int)GetStatisticMaxHeight() + _lbTotalTitle.height - 25);
            _spStatisticBg.SetDimensions(_spStatisticBg.width, height);
        }
        else
        {
            _spStatisticBg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Loops over every child except the last. A horizontal grid returns the widest row width. A
    /// vertical grid returns (childCount − 1) × cellHeight, so 4 children with cellHeight 30 give
    /// 90. Any other arrangement returns the sum of the row widths.
    /// </summary>
    public float GetStatisticMaxHeight()
    {
        float sizeWidthMax = 0;
        float sizeTotalWidth = 0;
        for (int i = 0; i < _lstGrid.transform.childCount - 1; i++)
        {
            Elem_ResStatisticLine line = _lstGrid.transform.GetChild(i).GetComponent<Elem_ResStatisticLine>();
            if (line == null)
            {
                continue;
            }
            if (sizeWidthMax < line.GetWidth())
            {
                sizeWidthMax = line.GetWidth();
            }
            sizeTotalWidth += line.GetWidth();
        }

        if (_lstGrid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            return sizeWidthMax;
        }
        else if (_lstGrid.arrangement == UIGrid.Arrangement.Vertical)
        {
            return (_lstGrid.transform.childCount - 1) * _lstGrid.cellHeight;
        }
        else
        {
            return sizeTotalWidth;
        }
    }
    /// <summary>
    /// Sets IsPaused, so Update stops replaying the manager's gains and only these nCount runs are
    /// shown.
    /// </summary>
    public void GenerateByCount(int nCount)
    {
        IsPaused = true;

        for (int i = 0; i < nCount;i++ )
        {
            Building_ResCreatorMgr.Instance.Factory.GenerateOnce();
        }

        UIRefreshList();
    }
}

/// <summary>
/// Previews the output of one turn for the distribution currently being edited, listing each
/// resource whose predicted output is nonzero.
/// </summary>
public class Elem_ResCreatorTurStatContainer : MonoBehaviour
{
    public Elem_ResCreatorResContainer _ResContainter;

    public UIGrid _StatGrid;

    public UILabel _lbTurnTitle;
    public UISprite _spTurnStatisticBg;
    public UIGrid _lstGrid;
    public Elem_ResStatisticLine _PrefabLine;

    public void ResetData()
    {
        // Removing before adding keeps exactly one subscription, however many times ResetData is
        // called.
        _ResContainter._event._eventPointDistributeChanged -= _event__eventPointDistributeChanged;
        _ResContainter._event._eventPointDistributeChanged += _event__eventPointDistributeChanged;

        //使用 ？秒生产 的字符串
        string strPerTime = string.Format(Localization.Get("meigeXmiaokeshouhuo"), (int)(Building_ResCreatorMgr.Instance.PerTimeDur));
        // The cast truncates the duration, so 2.9 seconds shows as 2.
        _lbTurnTitle.text = strPerTime;

        ToolsUseful.DestroyChildren(_lstGrid.transform, delegate(Transform child)
        {
            if (child.GetComponent<Elem_ResStatisticLine>() != null)
            {
                return true;
            }
            return false;
        }, false);

        // Names sort as strings, and each row name starts with its enum number, so "10…" comes
        // before "2…".
        _lstGrid.sorting = UIGrid.Sorting.Alphabetic;

        UIRefreshList();
    }

    void OnDestroy()
    {
        // Unsubscribes so the container's event no longer calls into this destroyed object.
        _ResContainter._event._eventPointDistributeChanged -= _event__eventPointDistributeChanged;
    }

    void _event__eventPointDistributeChanged(BankItemID eType, int nDistributed)
    {
        UIRefreshList();
    }

    /// <summary>
    /// The outer grid's row height is content + 2 × title height. The background height then works
    /// out to max(60, content + title − 25), the same formula as the total panel. Exactly two
    /// children squash the background to 0.8 of its height.
    /// </summary>
    void RepositionGridList()
    {
        _StatGrid.arrangement = UIGrid.Arrangement.Vertical;
        _StatGrid.cellHeight = GetStatisticMaxHeight() + _lbTurnTitle.height * 2;  //这个是整个一行的高
        _StatGrid.repositionNow = true;

        if (_lstGrid.transform.childCount == 2)
            _spTurnStatisticBg.transform.localScale = new UnityEngine.Vector3(1,0.8f,1);
        else
            _spTurnStatisticBg.transform.localScale = UnityEngine.Vector3.one;

        if (_lstGrid.transform.childCount > 1)
        {
            _spTurnStatisticBg.gameObject.SetActive(true);
            int height = Mathf.Max(60, (int)_StatGrid.cellHeight - _lbTurnTitle.height - 25);
            _spTurnStatisticBg.SetDimensions(_spTurnStatisticBg.width, height);
        }
        else
        {
            _spTurnStatisticBg.gameObject.SetActive(false);
        }
    }

    public float GetStatisticMaxHeight()
    {
        float sizeWidthMax = 0;
        float sizeTotalWidth = 0;
        for(int i = 0;i < _lstGrid.transform.childCount - 1;i++)
        {
            Elem_ResStatisticLine line = _lstGrid.transform.GetChild(i).GetComponent<Elem_ResStatisticLine>();
            if(line == null)
            {
                continue;
            }
            if(sizeWidthMax < line.GetWidth())
            {
                sizeWidthMax = line.GetWidth();
            }
            sizeTotalWidth += line.GetWidth();
        }

        if (_lstGrid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            return sizeWidthMax;
        }
        else if (_lstGrid.arrangement == UIGrid.Arrangement.Vertical)
        {
            return (_lstGrid.transform.childCount - 1) * _lstGrid.cellHeight;
        }
        else
        {
            return sizeTotalWidth;
        } 
    }

    private void UIRefreshList()
    {   
        //遍历所有情况，并生成对应行，为0的就跳过不显示
        for (int i = 1,imax = ToolsUseful.GetEnumLength(typeof(BankItemID)); i < imax; i++)
        {
            //generate line
            UIGenerateTurStatistList_Line((BankItemID)i);
        }

        _lstGrid.repositionNow = true;
        if (_lstGrid.transform.childCount > 1)
        {
            _lbTurnTitle.gameObject.SetActive(true);
        }
        else
        {
            _lbTurnTitle.gameObject.SetActive(false);
        }
        RepositionGridList();
    }

    private void UIGenerateTurStatistList_Line(BankItemID eType)
    {
        // Output is predicted from the edited distribution. A row is kept only if the manager's
        // robot map contains the type and the predicted output is not zero.
        int outPut = Building_ResCreatorProductProcess.PreOutPut(eType, _ResContainter.DictDistribute);
        Elem_ResStatisticLine line = GetTurnStatisticLine((int)eType);
        if (Building_ResCreatorMgr.Instance.ResMapRobot.ContainsKey(eType) &&
            outPut != 0)
        {
            if (line == null)
            {
                GameObject line_go = NGUITools.AddChild(this.gameObject, _PrefabLine.gameObject);
                line = line_go.GetComponent<Elem_ResStatisticLine>();
                _lstGrid.AddChild(line.transform);
                line.transform.localScale = UnityEngine.Vector3.one;
                line.name = ((int)eType) + line.name;
                line.SetItemData((int)eType);
            }
            line.SetData(eType, outPut);
        }
        else
        {
            if (line != null)
            {
                _lstGrid.RemoveChild(line.transform);
                line.transform.parent = null;
                UnityEngine.GameObject.Destroy(line.gameObject);
            }
        }
        _lstGrid.repositionNow = true;
    }

    /// <summary>
    /// Linear search by item data. Returns null when no row matches, so the caller creates one.
    /// </summary>
    private Elem_ResStatisticLine GetTurnStatisticLine(int itemData)
    {
        for (int i = 0; i < _lstGrid.transform.childCount; i++)
        {
            Elem_ResStatisticLine line = _lstGrid.transform.GetChild(i).GetComponent<Elem_ResStatisticLine>();
            if (line == null)
            {
                continue;
            }
            if (line.GetItemData() == itemData)
            {
                return line;
            }
        }

        return null;
    }
}
