/*
 * Drives the warehouse panel from Building_StorageMgr and BankInfo. OnLoad hides the frame,
 * subscribes to the data and level-change events and requests data. The data event calls Init,
 * which activates the frame and fills the title, the current count, the current and next limits,
 * the stock rows and the upgrade cost slots. A level change refreshes the panel and opens the
 * level-up summary only while the frame is active in the hierarchy. The upgrade costs and the
 * button state come from the Warehouse table, keyed by BankInfo's bank level.
 */
using UnityEngine;
using sysaria;

public class FrameBuildingStorage : IFrame {

    public UILabel _lbTitle;

    public UILabel _lbLev;

    public UILabel _lbCurCount;

    public UILabel _lbUpperLimitCount;

    public UILabel _lbNextLimitCount;

    public UIControl_List _lstStorage;

    public SingleItem[] _itemsLevelUp;

    public UIButton _btnLevelUp;

	public UILabel _lbBtnText;

    public UILabel _lbLevUpInfo;

	public Transform _trLevelUp;

	public Transform _trLevelMax;

	public UILabel _lbLevelMax;

    public Elem_StorageItem _prefabItem;

	#region Methods

    public override void OnLoad()
    {
        base.OnLoad();
        gameObject.SetActive(false);

        Building_StorageMgr.Instance._event._eventGetData += _event__eventGetData;
        Building_StorageMgr.Instance._event._eventChangedLev += _event__eventChangedLev;

        Building_StorageMgr.Instance.Req_GetData();
	}

    protected override void OnActive(bool active)
    {
        base.OnActive(active);

        if (active)
        {
            Init();
        }
    }

    /// <summary>
    /// Removes the two handlers added in OnLoad, so the manager's events stop reaching a destroyed
    /// frame.
    /// </summary>
    private void OnDestroy()
    {
        Building_StorageMgr.Instance._event._eventGetData -= _event__eventGetData;
        Building_StorageMgr.Instance._event._eventChangedLev -= _event__eventChangedLev;
    }

    private void _event__eventGetData()
    {
        Init();
    }

    private void _event__eventChangedLev(int nLev)
    {
        // An inactive frame skips both the refresh and the summary popup; the next data event or
        // activation calls Init again.
        if (gameObject.activeInHierarchy)
        {
            Init();

            FrameBuildingLevelUpInfo.ShowLevelUpInfo(build_type.BUILDING_TYPE_DESPOT, nLev);
        }
    }

    private void Init()
    {
		
        // Init activates the frame itself, so the data event both fills and shows the panel.
        gameObject.SetActive(true);

		InitBuildingName();

		_lbCurCount.text = ToolsUseful.TranslateIntToString(Building_StorageMgr.Instance.CurTotalCount);
		_lbUpperLimitCount.text = ToolsUseful.TranslateIntToString(Building_StorageMgr.Instance.GetCurUpperLimit());
		_lbNextLimitCount.text = ToolsUseful.TranslateIntToString(Building_StorageMgr.Instance.GetNextUpperLimit());

        UIGenerateStorageList();
        UIGeneratItems();
    }

	private void InitBuildingName()
	{
		string strName = string.Format(Localization.Get("cangkumingcheng"));
		this._lbTitle.text = strName;

		string strLev = string.Format(Localization.Get("dengji"), Building_StorageMgr.Instance.Lev);
		this._lbLev.text = strLev;
	}

    /// <summary>
    /// Treats each value from 1 up to the BankItemID enum length minus one as a resource id. A
    /// positive stock gets a row, which is created through _lstStorage only when
    /// GetContainedStorageItem finds none, so repeated calls reuse rows instead of adding
    /// duplicates.
    /// </summary>
    private void UIGenerateStorageList()
    {
        int nCount = ToolsUseful.GetEnumLength(typeof(BankItemID));

        // 仓库某些数不要显示, 因为客户端没得定义
        for (int i = 1; i < nCount; i++)
        {
            if (i == 1 || i == 2)
            {
                continue;
            }

            // An id whose stock drops to 0 gets no new row, but a row made earlier is updated.
            int nValue = BankInfo.Instance().GetReourceValueByID(i);

            if (nValue <= 0)
            {
                Elem_StorageItem staleItem = GetContainedStorageItem(i);
                if (staleItem != null)
                {
                    staleItem.SetData((BankItemID)(i), nValue);
                }
                continue;
            }
            
            Elem_StorageItem item = GetContainedStorageItem(i);
            if (item == null)
            {
                item = (Elem_StorageItem)_lstStorage.CreateAndAddItem(_prefabItem, null);
            }
            
            item.SetItemData(i);
            item.SetData((BankItemID)(i), nValue);
        }
    }

    /// <summary>
    /// A linear search that returns the first list item whose item data equals nData, or null if
    /// none matches.
    /// </summary>
    private Elem_StorageItem GetContainedStorageItem(int nData)
    {
        for (int i = 0; i < _lstStorage.Items.Count; i++)
        {
            if (_lstStorage.Items[i].GetItemData() == nData)
            {
                   return (Elem_StorageItem)_lstStorage.Items[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Every slot is cleared first, so that at max level, or when the current level has no row, no
    /// costs from an earlier call remain. Whether a next level exists decides the max-level view,
    /// and the costs come from the current level's row.
    /// </summary>
    private void UIGeneratItems()
    {
        if (_itemsLevelUp.Length < 3)
        {
            Debug.LogError("<color=red>[Error]</color>---LevelUpItem Need at Least 3 Count!!!!!");
            return;
        }

        for (int i = 0; i < _itemsLevelUp.Length; i++)
        {
            _itemsLevelUp[i].InitItem(0, 0, null ,false);
        }

        int nLev = BankInfo.Instance().BankLev;

        if (!Warehouse.dic.ContainsKey(nLev + 1))
        {
            ShowLevelMax(true);
            return;
        }

        ShowLevelMax(false);

        if (!Warehouse.dic.ContainsKey(BankInfo.Instance().BankLev))
        {
            return;
        }

        Warehouse cur = Warehouse.dic[BankInfo.Instance().BankLev];
        _itemsLevelUp[0].InitItem(cur.warehouseLevelUpConsume1, cur.warehouseLevelUpConsumeNum1,MakeItemBuildingFrame.OnClickUpgradeItem ,false);
        _itemsLevelUp[1].InitItem(cur.warehouseLevelUpConsume2, cur.warehouseLevelUpConsumeNum2,MakeItemBuildingFrame.OnClickUpgradeItem, false);
        _itemsLevelUp[2].InitItem(cur.warehouseLevelUpConsume3, cur.warehouseLevelUpConsumeNum3,MakeItemBuildingFrame.OnClickUpgradeItem ,false);

        bool bAll = UICheckLevelUpItemCount();

        ProcessLevelUpBtn(bAll); 
    }

    /// <summary>
    /// The default state is a disabled button with a hidden hint, and that state also stands at max
    /// level. Enabling the button needs the player level to reach the next level's
    /// warehouseNeedLevel and every slot to be satisfied. A material shortfall is reported before
    /// the level requirement.
    /// </summary>
    private void ProcessLevelUpBtn(bool bAllItemEnough)
    {
        Button_Decorate.ButtonEnable(_btnLevelUp, false, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Gray));
        this._lbLevUpInfo.gameObject.SetActive(false);

        int nLev = BankInfo.Instance().BankLev + 1;

        if (!Warehouse.dic.ContainsKey(nLev))
        {
            return;
        }

        if (PlayerInfo.Instance().playerLevel >= Warehouse.dic[nLev].warehouseNeedLevel && bAllItemEnough)
        {
            Button_Decorate.ButtonEnable(_btnLevelUp, true, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Brown));
            this._lbLevUpInfo.gameObject.SetActive(false);
        }
        else
        {
            Button_Decorate.ButtonEnable(_btnLevelUp, false, ColorFactory.GetColor(ColorName.White), ColorFactory.GetColor(ColorName.Gray));


			if (!bAllItemEnough)
			{
				// 需求材料不足
				_lbLevUpInfo.text = Localization.Get("Require_Material");
				this._lbLevUpInfo.gameObject.SetActive(true);
			}
			else
			{
				_lbLevUpInfo.text = string.Format(Localization.Get("xuyaoshengjijidi"), Warehouse.dic[nLev].warehouseNeedLevel);
				this._lbLevUpInfo.gameObject.SetActive(true);
			}


          
        }
    }

	/// <summary>
	/// Switches between the upgrade section and the max-level section; the max-level text is set
	/// only when that section is shown.
	/// </summary>
	private void ShowLevelMax(bool bShow)
	{
		this._trLevelMax.gameObject.SetActive(bShow);
		this._trLevelUp.gameObject.SetActive(!bShow);

		if (bShow)
		{
			this._lbLevelMax.text = string.Format(Localization.Get("yijingshizuigaodengji"), Localization.Get("cangku"));
		}
	}

    /// <summary>
    /// Passes red and green to ReDecorate for each slot and returns true only if every call returns
    /// true.
    /// </summary>
    private bool UICheckLevelUpItemCount()
    {
        bool bAll = true;

        for (int i = 0; i < _itemsLevelUp.Length; i++)
        {
            bAll &= DecorateSingleItem_CheckCount.ReDecorate(_itemsLevelUp[i], ColorFactory.GetColor(ColorName.CustomRed), ColorFactory.GetColor(ColorName.CustomGreen));
        }

        return bAll;
    }

	#endregion

	#region UI Event
	public void OnBnClickLevelUp()
    {
        Building_StorageMgr.Instance.Req_UpdateLev();
    }

    public void OnBnClickClose()
    {
        Hide();
    }
	#endregion
}
