/*
 * Three list-row views for resources. Elem_ResLine shows an icon and a prefixed count. It picks
 * the sprite from the resource number, from one fixed id, or from an item's config, loading the
 * last two through IconSet. Elem_ResListLine is one row of the distribution editor: its add and
 * sub buttons ask the owning container to move a point and change their own count only when the
 * container agrees, and a background click builds a consume/produce tooltip. Elem_ResStatisticLine
 * shows a resource's output, adding a plus sign to positive values.
 */
using UnityEngine;
 
public class Elem_ResLine : UIControl_ListItemBase
{
    public UISprite _spResIcon;

    public UILabel _lbResCount;

    public string _strCountPrefix = string.Empty;

    //public

    public void InitCurent(BankItemID resType)
    {
        // Shows the bank's current amount of the resource.
        InitSet(resType, BankInfo.Instance().GetReourceValueByID((int)resType));
    }

    public void InitSet(BankItemID resType, int nCount)
    {
        // The sprite name is built from the numeric id, so id 3 gives "ResourceIcon3".
        _spResIcon.spriteName = "ResourceIcon" + ((int)resType).ToString();

        _lbResCount.text = _strCountPrefix + nCount.ToString();
    }

    public void InitSet_Item(int nItemId, int nCount)
    {
        // Ids below the BankItemID length are treated as resources. An item id missing from
        // ItemConfig leaves the sprite unchanged, but the count is still written.
        if (nItemId < ToolsUseful.GetEnumLength(typeof(BankItemID)))
        {
            _spResIcon.spriteName = "ResourceIcon" + nItemId;
        }
        else if (nItemId == 998998998)
        {
            IconSet.Instance().FindAtlasBySpriteName("EXPIcon", _spResIcon, OnLoadItemAtlas);
        }
        else
        {
            if (ItemConfig.dic.ContainsKey(nItemId))
            {
                IconSet.Instance().FindAtlasBySpriteName(ItemConfig.dic[nItemId].itemIcon, _spResIcon, OnLoadItemAtlas);
            }
        }
        _lbResCount.text = _strCountPrefix + nCount.ToString();
    }

    /// <summary>
    /// The atlas is set before the name so that the name is looked up in the newly loaded atlas.
    /// </summary>
    private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public override float GetHeight()
    {
        return _spResIcon.height;
    }
}


public class Elem_ResListLine : UIControl_ListItemBase
{
    public UILabel _lbName;

    public UISprite _spIcon;

    public UILabel _lbCount;

    public UISprite _spCountBg;

    /// <summary>
    /// Must point to the container that owns the point pool, because both click handlers call it
    /// without a null check.
    /// </summary>
    public Elem_ResCreatorResContainer _parent;

    private BankItemID _eType;

    //private
    private int _nCurCount;


    //public
    public void SetData(BankItemID eType, int nCount)
    {
        _spIcon.spriteName = BankInfo.GetResIconName(eType);
        _lbName.text = Localization.Get(CollectResource.dic[(int)eType].resourceName);
        _eType = eType;
        _nCurCount = nCount;
        _lbCount.text = string.Empty + nCount;
    }



    /// <summary>
    /// The local count mirrors the container's count and changes only when the call returns true.
    /// For example, with an empty pool the click returns false and the label stays the same.
    /// </summary>
    public void OnClickAdd()
    {
        if (_parent.AddOnePoint(_eType))
        {
            _nCurCount++;
            _lbCount.text = _nCurCount + string.Empty;
        }
    }

    public void OnClickSub()
    {
        if (_parent.SubOnePoint(_eType))
        {
            _nCurCount--;
            _lbCount.text = _nCurCount + string.Empty;
        }
    }

    /// <summary>
    /// The tooltip opens with up to two consume entries, such as "&lt;consume label&gt;&lt;name&gt;
    /// -5", each shown only when its type is nonzero and its amount is positive. After them comes a
    /// line starting with a newline when any consume entry exists, then the produce label, the name
    /// and "+&lt;amount&gt;".
    /// </summary>
    public void OnClickBgToShowToolTip()
    {
        if (!CollectResource.dic.ContainsKey((int)_eType))
            return;


        CollectResource rec = CollectResource.dic[(int)_eType];
        bool bIsShowMin = false;
        string strMin = Localization.Get("xiaohao");
        if (rec.resourceConsumeType1 != 0 && rec.resourceConsumeNum1 > 0)
        {
            strMin = strMin + string.Empty + Localization.Get(CollectResource.dic[rec.resourceConsumeType1].resourceName) + " ";
            strMin += " -" + rec.resourceConsumeNum1;
            bIsShowMin = true;
        }
        if (rec.resourceConsumeType2 != 0 && rec.resourceConsumeNum2 > 0)
        {
            if(strMin.Length > 0)
                strMin += " ";
            strMin = strMin + string.Empty + Localization.Get(CollectResource.dic[rec.resourceConsumeType2].resourceName) + " ";
            strMin += " -" + rec.resourceConsumeNum2;
            bIsShowMin = true;
        }
        
        string strAdd = string.Empty;
        if (bIsShowMin)
        {
            strAdd += "\n";
        }
        strAdd += Localization.Get("chanchu");
        strAdd = strAdd + string.Empty + Localization.Get(rec.resourceName) + " ";
        strAdd += " +" + rec.resourceProductNum;
        
        // The tooltip is placed at the mouse position.
        UnityEngine.Vector3 pos = UnityEngine.Input.mousePosition;
        string strTip = string.Empty;
        if (bIsShowMin)
        {
            strTip = strMin + strAdd;
        }
        else
        {
            strTip = strAdd;
        }
        ToolTipManager.instance.ShowToolTips(strTip, pos);
    }
}


public class Elem_ResStatisticLine : UIControl_ListItemBase
{
    public UILabel _lbName;
    public UISprite _spIcon;
    public UILabel _lbCount;

    [HideInInspector]
    public int _nCount;

    //public
    public override float GetHeight()
    {
        return _spIcon.height;
    }
    public void SetData(BankItemID eType, int nCount)
    {
        _spIcon.spriteName = BankInfo.GetResIconName(eType);
        _lbName.text = Localization.Get(CollectResource.dic[(int)eType].resourceName);
        // Only positive values get a plus sign. 5 shows "+5", −3 shows "-3", and 0 shows "0".
        if (nCount > 0)
        {
            _lbCount.text = "+" + nCount;
        }
        else
        {
            _lbCount.text = string.Empty + nCount;
        }
        
    }
}
