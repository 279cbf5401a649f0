/*
 * Keeps an editable copy of how robots are spread over resource types, taken from
 * Building_ResCreatorMgr, together with a pool of points not yet handed out. ResetData copies the
 * manager's map and counts, clears the grid, then rebuilds one Elem_ResListLine per resource. The
 * row buttons call AddOnePoint and SubOnePoint, which move one point between the pool and a type
 * and then raise the point-changed event. Update redraws the "left/max" label every frame from the
 * two counters.
 */
using System.Collections.Generic;
using UnityEngine;
 
public class Elem_ResCreatorResContainer : MonoBehaviour
{
    public UIControl_List _lstResList;
    public UILabel _lbPointCount;
    public Elem_ResListLine _prefabResListLine;
    public UIGrid _grid;

    /// <summary>
    /// Points still in the pool. AddOnePoint and SubOnePoint keep it between 0 and _nMaxPointNum.
    /// </summary>
    private int _nCurLeftPointNum = 0;
    private int _nMaxPointNum = 0;

    /// <summary>
    /// Other panels subscribe here to follow each change to the distribution.
    /// </summary>
    public Elem_ResCreatorResContainerEvent _event = new Elem_ResCreatorResContainerEvent();

    

    //property
    private Dictionary<BankItemID,int> _dictDistribute = new Dictionary<BankItemID,int>();
    /// <summary>
    /// Returns the live dictionary, not a copy, so readers always see the current edits.
    /// </summary>
    public Dictionary<BankItemID,int> DictDistribute
    {
        get
        {
            return _dictDistribute;
        }
    }

    public int CurLeftPointNum
    {
        get
        {
            return _nCurLeftPointNum;
        }
    }

    public int MaxPointNum
    {
        get
        {
            return _nMaxPointNum;
        }
    }

    //public
    public void ResetData()
    {
        // The dictionary must be cleared before copying, because Dictionary.Add throws on a key
        // that is already present.
        _dictDistribute.Clear();

        foreach(KeyValuePair<BankItemID, int> pair in Building_ResCreatorMgr.Instance.ResMapRobot)
        {
            _dictDistribute.Add(pair.Key, pair.Value);
        }

        _nCurLeftPointNum = Building_ResCreatorMgr.Instance.LeftRobotCount;
        _nMaxPointNum = Building_ResCreatorMgr.Instance.MaxRobotCount;

        //RePosition
        foreach (Transform child in _grid.transform)
        {
            _grid.RemoveChild(child);
        }
        UIRefreshList();
    }

    /// <summary>
    /// Returns false for None, for a type missing from the map, or when the pool is empty. For
    /// example, with 3 points left and a type holding 2, the type goes to 3, the pool goes to 2,
    /// and the event reports 3.
    /// </summary>
    public bool AddOnePoint(BankItemID eType)
    {
        if (eType == BankItemID.None)
            return false;

        if (!_dictDistribute.ContainsKey(eType))
            return false;

        if (_nCurLeftPointNum == 0)    //满了
            return false;

        _dictDistribute[eType]++;

        _nCurLeftPointNum--;

        _event.OnPointDistributeChangedEvent(eType,_dictDistribute[eType]);

        return true;
    }

    public bool SubOnePoint(BankItemID eType)
    {
        if (eType == BankItemID.None)
            return false;

        if (!_dictDistribute.ContainsKey(eType))
            return false;

        // If the pool is full, nothing is distributed anywhere, so there is nothing to take back.
        if (_nCurLeftPointNum == _nMaxPointNum)
            return false;

        // The type's own count must stay at zero or above, even while other types still hold
        // points.
        if (_dictDistribute[eType] == 0)
            return false;

        _dictDistribute[eType]--;

        _nCurLeftPointNum++;

        _event.OnPointDistributeChangedEvent(eType, _dictDistribute[eType]);

        return true;
    }


    //private
    void Update()
    {
        // For example, with 2 points left out of 5 the label reads "2/5".
        _lbPointCount.text = _nCurLeftPointNum + "/" + _nMaxPointNum;
    }

    /// <summary>
    /// Either reuses or creates a row for every key in the distribution, fills in its count, then
    /// asks the grid to lay the rows out again.
    /// </summary>
    private void UIRefreshList()
    {
        //补充未拥有的，没用到的节点
        foreach (KeyValuePair<BankItemID, int> item in _dictDistribute)
        {
            Elem_ResListLine line = GetResListLine((int)item.Key);
            line.SetData(item.Key,item.Value);
        }

        _grid.repositionNow = true;
    }

    /// <summary>
    /// Finds a row by its item data, which is the BankItemID as an int. A match is re-added to the
    /// grid so it is reused rather than duplicated. Otherwise a new row is made from the prefab.
    /// The cast on return needs the prefab's UIControl_ListItemBase to be an Elem_ResListLine.
    /// </summary>
    private Elem_ResListLine GetResListLine(int itemData)
    {
        foreach (Transform child in _grid.transform)
        {
            Elem_ResListLine line = child.GetComponent<Elem_ResListLine>();
            if (line == null)
            {
                continue;
            }
            if (line.GetItemData() == itemData)
            {
                line.transform.parent = null;
                _grid.AddChild(line.transform);
                // Re-parenting can change the scale, so it is reset to keep the row at unit size.
                line.transform.localScale = UnityEngine.Vector3.one;

                return line;
            }
        }

        GameObject line_go = NGUITools.AddChild(this.gameObject,_prefabResListLine.gameObject);
        UIControl_ListItemBase line_uie = line_go.GetComponent<UIControl_ListItemBase>();
        // The new row is tagged with its item data so that a later lookup can find it.
        _grid.AddChild(line_uie.transform);
        line_uie.transform.localScale = UnityEngine.Vector3.one;
        line_uie.SetItemData(itemData);
        return (Elem_ResListLine)line_uie;
    }

    //child
    public class Elem_ResCreatorResContainerEvent
    {
        /// <summary>
        /// Handlers receive the type that changed and its new distributed count.
        /// </summary>
        public delegate void OnPointDistributeChanged(BankItemID eType, int nDistributed);
        public event OnPointDistributeChanged _eventPointDistributeChanged;
        public void OnPointDistributeChangedEvent(BankItemID eType, int nDistributed)
        {
            if (_eventPointDistributeChanged != null)
            {
                _eventPointDistributeChanged(eType, nDistributed);
            }
        }
    }


}
