/*
 * Shows one VIP level's privilege page: title, level, gift price in diamonds, gift items,
 * description and buy state. Left and right arrows step to neighbouring levels present in VIP.dic.
 * Buying is sent to VIPManager for the level currently shown.
 */
using UnityEngine;

public class Elem_VIPFramePrivilege : MonoBehaviour {

	public UILabel 				_lbTitle;
	public UILabel 				_lbLv;
	public UIControl_List		_lstItems;
	public SingleItem			_itemPrefab;
	public Elem_ResLine			_resPrice;
	public UIButton				_btnBuy;
	public UILabel				_lbBuy;
	public UILabel				_lbDesc;
	public Transform 			_trBtnLeft;
	public Transform 			_trBtnRight;

	int							_nCurShowLv;

	public int CurShowLv
	{
		get { return this._nCurShowLv; }
	}

	public void ShowPrivilege(int nVipLv)
	{
		if(!VIP.dic.ContainsKey(nVipLv))
		{
			Debug.LogError("<color=red>[Error]</color>---" + nVipLv + "不存在这个VIP等级配置！！！");
			return ;
		}
		// The level is recorded before the gift lookup, so OnBnClickLeft, OnBnClickRight and
		// OnBnClickBuy act on this level even if that lookup returns early.
		this._nCurShowLv = nVipLv;

		VIP vipItem = VIP.dic[nVipLv];
		this._lbTitle.text = string.Format(Localization.Get("vipXtequan"), nVipLv);
		this._lbLv.text = nVipLv.ToString();

		this._resPrice.InitSet(BankItemID.Diamond, vipItem.VIPGiftPrice);

		if(!GiftConfig.dic.ContainsKey(vipItem.VIPGiftId))
		{
			Debug.LogError("<color=red>[Error]</color>---" + vipItem.VIPGiftId + " 不存在这个VIP礼包");
			return ;
		}
		GiftConfig giftItem = GiftConfig.dic[vipItem.VIPGiftId];
		this._lstItems.ResetContent();
		// GiftPrizeNum is read at the same index as GiftPrizeID.
		for(int i = 0;i < giftItem.GiftPrizeID.Length;i++)
		{
			SingleItem item = this._lstItems.CreateAndAddItem(this._itemPrefab, null) as SingleItem;

			item.InitItem(giftItem.GiftPrizeID[i],
			              giftItem.GiftPrizeNum[i],
			              null,
			              false);
		}

		this._lbDesc.text = vipItem.VIPDesc;

		//---买按钮是否可买
		if(VIPManager.Instance.IsVIPGiftBuyed(this._nCurShowLv))
		{
			this._lbBuy.text = Localization.Get("yigoumai");
			this._btnBuy.enabled = false;
		}
		else
		{
			this._lbBuy.text = Localization.Get("goumai1");
			this._btnBuy.enabled = true;
		}

		// An arrow shows only when the neighbouring level has a config, so a gap in the levels
		// hides it; e.g. showing level 0 with no level -1 hides the left arrow.
		if(VIP.dic.ContainsKey(this._nCurShowLv - 1))
		{
			this._trBtnLeft.gameObject.SetActive(true);
		}
		else
		{
			this._trBtnLeft.gameObject.SetActive(false);
		}

		if(VIP.dic.ContainsKey(this._nCurShowLv + 1))
		{
			this._trBtnRight.gameObject.SetActive(true);
		}
		else
		{
			this._trBtnRight.gameObject.SetActive(false);
		}
	}

	public void OnBnClickBuy()
	{
		// A gift that is already bought shows a message instead of sending a request.
		if(VIPManager.Instance.IsVIPGiftBuyed(this._nCurShowLv))
		{
			MessageBox.instance.ShowMessage(Localization.Get("yigoumai"), 2f);
			return ;
		}
		VIPManager.Instance.Req_BuyVIPGift(this._nCurShowLv);
	}

	public void OnBnClickLeft()
	{
		if(!VIP.dic.ContainsKey(this._nCurShowLv - 1))
		{
			return ;
		}
		ShowPrivilege(this._nCurShowLv - 1);
	}

	public void OnBnClickRight()
	{
		if(!VIP.dic.ContainsKey(this._nCurShowLv + 1))
		{
			return ;
		}
		ShowPrivilege(this._nCurShowLv + 1);
	}
}
