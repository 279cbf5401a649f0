/*
 * Fills a lottery window, which has a view side and a buy side, from a config entry and the
 * player's draw counts, and sends single or ten-draw purchase requests. Free draws left are the
 * configured total minus those used, or 1 when the config gives 0. A position tween slides the
 * window between the two sides.
 */
using System;
using UnityEngine;

public class Elem_LotteryWnd : MonoBehaviour
{
	public Elem_LotteryFreeTimeArea _viewFreeTimeArea;
	public SingleItem _viewItem;
	public UILabel _lbGainGoodStuffCountBack;

	public Elem_LotteryFreeTimeArea _buyFreeTimeArea;
	public Elem_ResLine _buyTenTimeRes;

	public TweenPosition _tweenPos;
	private int _nLotteryId;

	public void Init(int nLotteryId, int nUsedFreeTime, int nLeftFreeTimeCD, DateTime dtGetCDTime, int nTotalTimes)
	{
		if (LotteryConfig.dic.ContainsKey(nLotteryId) == false)
		{
			return;
		}

		LotteryConfig config = LotteryConfig.dic[nLotteryId];
		_nLotteryId = nLotteryId;
		// For example, 5 configured and 2 used leaves 3. The free-time areas clamp negative
		// results to 0.
		int nLeftFreeTimes = config.LotteryFreeTimes - nUsedFreeTime; 
		if (config.LotteryFreeTimes == 0)
		{
			nLeftFreeTimes = 1;
		}

		// view
		_viewFreeTimeArea.Init(nLotteryId, nLeftFreeTimes, nLeftFreeTimeCD, dtGetCDTime);
		_viewItem.InitItem(config.LotteryBuyItemID, config.LotteryBuyItemNum);
		

		// Draws left until the guaranteed reward. With LotterySpecialTimes 10, a total of 23 gives
		// 10 - 3 = 7, a total of 29 gives 1 and a total of 20 gives 10.
		int nNum = config.LotterySpecialTimes - nTotalTimes % config.LotterySpecialTimes;
		// Lottery id 1 uses its own text keys. One or fewer draws left shows the
		// guaranteed-this-draw text, exactly LotterySpecialTimes shows the full-cycle text, and
		// any other value shows the count.
		if (nLotteryId == 1)
		{
			if (nNum <= 1)
			{
				_lbGainGoodStuffCountBack.text = Localization.Get("bencibidechongwusuipian");
			}
			else if (nNum == config.LotterySpecialTimes)
			{
				_lbGainGoodStuffCountBack.text = string.Format(Localization.Get("goumaiMaxCibisongyingxiong"), nNum);
			}
			else
			{
				_lbGainGoodStuffCountBack.text = string.Format(Localization.Get("shoucigoumaibisongyingxiong1"), nNum);
			}
		}
		else
		{
			if (nNum <= 1)
			{
				_lbGainGoodStuffCountBack.text = Localization.Get("bencibidesanxing");
			}
			else if (nNum == config.LotterySpecialTimes)
			{
				_lbGainGoodStuffCountBack.text = string.Format(Localization.Get("goumaiMaxCibisongyingxiong2"), nNum);
			}
			else
			{
				_lbGainGoodStuffCountBack.text = string.Format(Localization.Get("shoucigoumaibisongyingxiong2"), nNum);
			}
		}

		// buy
		_buyFreeTimeArea.Init(nLotteryId, nLeftFreeTimes, nLeftFreeTimeCD, dtGetCDTime);
		_buyTenTimeRes.InitSet((BankItemID)config.LotteryResourceType, config.LotteryResourceNum2);

	}

	/// <summary>
	/// Showing plays the tween in reverse and hiding plays it forward, so the view side sits at the
	/// tween's starting position.
	/// </summary>
	private void AnimShowViewWnd(bool bShow)
	{
		if (bShow)
		{
			_tweenPos.PlayReverse();
		}
		else
		{
			_tweenPos.PlayForward();
		}
	}

	public void OnBnClickView()
	{
		AnimShowViewWnd(false);
	}

	public void OnBnClickBackToView()
	{
		AnimShowViewWnd(true);
	}

	public void OnBnClickBuyOnce()
	{
		// A ready free draw skips the resource check; the request is still sent with count 1.
		if (_buyFreeTimeArea.GetCurStateID() != Elem_LotteryFreeTimeArea.State.HasFreeTimesNotInCD)
		{
			if (LotteryManager.Instance.CheckResourceEnough(_nLotteryId, 1) == false)
			{
				LotteryConfig _lotteryConfig_resource = LotteryConfig.dic[_nLotteryId];
				if (_lotteryConfig_resource.LotteryResourceType == (int)BankItemID.Gold)
				{
					ChooseWarningFrame.MessageBox_BuyGold();
				}
				else
				{
					MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"));
				}
				return;
			}
		}

		LotteryManager.Instance.Req_LotteryBuyReq(_nLotteryId, 1);
	}

	public void OnBnClickBuyTen()
	{
		// Ten draws have no free-draw path here, so resources are checked first.
		if (LotteryManager.Instance.CheckResourceEnough(_nLotteryId, 10) == false)
		{
			LotteryConfig _lotteryConfig_resource = LotteryConfig.dic[_nLotteryId];
			if (_lotteryConfig_resource.LotteryResourceType == (int)BankItemID.Gold)
			{
				ChooseWarningFrame.MessageBox_BuyGold();
			}
			else
			{
				MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"));
			}
			return;
		}

		LotteryManager.Instance.Req_LotteryBuyReq(_nLotteryId, 10);
		
	}
}
