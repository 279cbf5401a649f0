using System.Collections.Generic;

/// <summary>
/// The player's resources, one BankItemInfo per BankItemID, filled from the login reply and kept
/// up to date by the managers. Every change through AddResource/Reset* raises Change_Event with the
/// resource id. The warehouse level is kept here as well.
/// </summary>
public class BankInfo
{
	private static BankInfo instance;

	public delegate void VALUECHANGE(int nResID);
	public VALUECHANGE Change_Event;

	public Dictionary<BankItemID, BankItemInfo> bankItemDic = new Dictionary<BankItemID, BankItemInfo>();

	public BankItemInfo Diamond;			// 钻石
	public BankItemInfo Gold;				// 金币
	public BankItemInfo EnergyStone;		// 精力石
	public BankItemInfo EnergyCrystal;		// 精力晶石
	public BankItemInfo StarStone;			// 星魂石
	public BankItemInfo Crystal;			// 水晶
	public BankItemInfo Iron;				// 铁
	public BankItemInfo Silver;				// 银
	public BankItemInfo CrystalStone;		// 水晶石
	public BankItemInfo FineSteel;			// 精钢
	public BankItemInfo Mithril;			// 秘银
	public BankItemInfo SpiritStone;		// 风灵晶石
	public BankItemInfo DarkSteel;			// 暗钢
	public BankItemInfo Rune;				// 如意符石
	public BankItemInfo OriginSpiritStone;	// 源灵晶石
	public BankItemInfo Alloy;				// 合金
	public BankItemInfo SoulStone;			// 灵魂宝石

	private int _nBankLev;

	private BankInfo()
	{
		Diamond = NewItem(BankItemID.Diamond);
		Gold = NewItem(BankItemID.Gold);
		EnergyStone = NewItem(BankItemID.EnergyStone);
		EnergyCrystal = NewItem(BankItemID.EnergyCrystal);
		StarStone = NewItem(BankItemID.StarStone);
		Crystal = NewItem(BankItemID.Crystal);
		Iron = NewItem(BankItemID.Iron);
		Silver = NewItem(BankItemID.Silver);
		CrystalStone = NewItem(BankItemID.CrystalStone);
		FineSteel = NewItem(BankItemID.FineSteel);
		Mithril = NewItem(BankItemID.Mithril);
		SpiritStone = NewItem(BankItemID.SpiritStone);
		DarkSteel = NewItem(BankItemID.DarkSteel);
		Rune = NewItem(BankItemID.Rune);
		OriginSpiritStone = NewItem(BankItemID.OriginSpiritStone);
		Alloy = NewItem(BankItemID.Alloy);
		SoulStone = NewItem(BankItemID.SoulStone);
	}

	public static BankInfo Instance()
	{
		if (instance == null)
		{
			instance = new BankInfo();
		}
		return instance;
	}

	private BankItemInfo NewItem(BankItemID eID)
	{
		BankItemInfo item = new BankItemInfo((int)eID, 0);
		bankItemDic[eID] = item;
		return item;
	}

	/// <summary>
	/// Sets every resource from the login reply; resources it does not list become 0.
	/// </summary>
	public void CreatBank(sysaria.login_userinfo_resp resp)
	{
		foreach (BankItemInfo item in bankItemDic.Values)
		{
			item.ResetAmount(0);
		}
		foreach (sysaria.res_item_data res in resp.bankvect)
		{
			BankItemInfo item;
			if (bankItemDic.TryGetValue((BankItemID)res.resid, out item))
			{
				item.ResetAmount((int)res.count);
			}
		}
		foreach (BankItemID eID in bankItemDic.Keys)
		{
			RaiseChange((int)eID);
		}
	}

	/// <summary>
	/// 0 for an id that is not a bank resource.
	/// </summary>
	public int GetReourceValueByID(int nResID)
	{
		BankItemInfo item;
		if (bankItemDic.TryGetValue((BankItemID)nResID, out item))
		{
			return item.value;
		}
		return 0;
	}

	/// <summary>
	/// A negative amount consumes; the result never goes below 0.
	/// </summary>
	public void AddResource(int nResID, int nAmount)
	{
		BankItemInfo item;
		if (bankItemDic.TryGetValue((BankItemID)nResID, out item))
		{
			item.AddAmount(nAmount);
			RaiseChange(nResID);
		}
	}

	public void ResetResource(int nResID, int nValue)
	{
		BankItemInfo item;
		if (bankItemDic.TryGetValue((BankItemID)nResID, out item))
		{
			item.ResetAmount(nValue);
			RaiseChange(nResID);
		}
	}

	public void ResetGold(int nValue)
	{
		ResetResource((int)BankItemID.Gold, nValue);
	}

	public void ResetDiamond(int nValue)
	{
		ResetResource((int)BankItemID.Diamond, nValue);
	}

	public void ResetEnergyCrystal(int nValue)
	{
		ResetResource((int)BankItemID.EnergyCrystal, nValue);
	}

	private void RaiseChange(int nResID)
	{
		if (Change_Event != null)
		{
			Change_Event(nResID);
		}
	}

	#region 仓库
	public int BankLev
	{
		get { return _nBankLev; }
	}

	public void SetBankLev(int nLev)
	{
		_nBankLev = nLev;
	}

	/// <summary>
	/// Whether adding nAddCount to the stored resources would pass the warehouse limit of the
	/// current level; a level without a limit row never fills.
	/// </summary>
	public bool CheckResourceWillFull(int nAddCount)
	{
		int nLimit = Building_StorageMgr.Instance.GetCurUpperLimit();
		if (nLimit <= 0)
		{
			return false;
		}
		return Building_StorageMgr.Instance.CurTotalCount + nAddCount > nLimit;
	}
	#endregion

	/// <summary>
	/// The small icon of the resource in the CollectResource table, empty when it has none.
	/// </summary>
	public static string GetResIconName(BankItemID eID)
	{
		if (CollectResource.dic.ContainsKey((int)eID))
		{
			return CollectResource.dic[(int)eID].resourceIconSmall;
		}
		return string.Empty;
	}
}
