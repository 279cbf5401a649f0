/*
 * Plays the lottery result sequence. It shows the price of buying again and writes the purchase
 * description. Then, for each drawn item, it runs the hero showcase coroutine, adds the resulting
 * item to a one-slot or ten-slot list and plays that item's stamp animation before moving to the
 * next. The showcase may replace a hero or pet with pieces, so the item added is read back from
 * Elem_LotteryHeroShow after each show. The reward panel stays transparent until every item is in
 * the list. OnBnClickBuyAgain relies on the id and count stored by PlayShowList, so that coroutine
 * must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using sysaria;

public class Elem_LotterShowAward : MonoBehaviour
{
	public UIPanel _pannelWnd;
	public UIPanel _pannelLst;
	public UILabel _lbDesc;
	public Elem_ResLine _resLine;
	public UILabel _lbBtnTitle;
	public Transform _trOnePos;
	public Transform _trTenPos;
	public UIControl_List _lstTen;
	public UIControl_List _lstOne;
	public SingleItem _prefabItem;
	public Elem_LotteryHeroShow _itemShow;

	public Transform [] _trsShowAnimNeedHide;

	private int _nLotteryId;
	private int _nTimes;

	/// <summary>
	/// nTimes picks which configured price is shown: 1 uses LotteryResourceNum1 and any other value
	/// uses LotteryResourceNum2. nLotteryId must be a key of LotteryConfig.dic.
	/// </summary>
	public IEnumerator PlayShowList(List<itemdata> lstAwardRes, List<itemdata> lstItems, int nLotteryId, int nTimes)
	{
		_nLotteryId = nLotteryId;
		_nTimes = nTimes;
		_lbBtnTitle.text = string.Format(Localization.Get("zaigoumaiXci"), nTimes);


		LotteryConfig lotteryConfig = LotteryConfig.dic[nLotteryId];
		if (nTimes == 1) {
			_resLine.InitSet((BankItemID)lotteryConfig.LotteryResourceType, lotteryConfig.LotteryResourceNum1);
		}
		else {
			_resLine.InitSet((BankItemID)lotteryConfig.LotteryResourceType, lotteryConfig.LotteryResourceNum2);
		}

		//隐藏奖励文字
		_pannelWnd.alpha = 0;
		_pannelLst.alpha = 1;

		// A single item goes to the one-slot list and any other count to the ten-slot list. Both
		// lists are cleared so nothing from an earlier draw remains.
		UIControl_List useList = lstItems.Count != 1 ? _lstTen : _lstOne;
		_lstTen.ResetContent();
		_lstOne.ResetContent();

		// 获得资源的描述
		string strResName = string.Empty;
		// Builds "name count" pairs joined by commas, so two resources give "Name1 100,Name2 5". A
		// null or empty list leaves the text empty.
		if (lstAwardRes != null && lstAwardRes.Count > 0) {
			for (int i = 0; i < lstAwardRes.Count; i++) {
				strResName += ToolsUseful.GetResourceName((BankItemID)lstAwardRes[i].itemid);
				strResName = strResName + " " + lstAwardRes[i].itemnum;
				if (i != lstAwardRes.Count - 1) {
					strResName += ",";
				}
			}
		}
		_lbDesc.text = string.Format(Localization.Get("chenggonggoumaiX"), strResName);


		for (int i = 0; i < lstItems.Count; i++) {
			int nItemId = (int)lstItems[i].itemid;
			int nItemCount = (int)lstItems[i].itemnum;


			
			// The id and count are staged in the showcase so AfterGetData can return them. They
			// may come back as the piece item when the drawn hero or pet was already in the before
			// list.
			_itemShow.BeforePlaySetData(nItemId, nItemCount);
			// 播放动画
			yield return StartCoroutine(_itemShow.PlayShow(nItemId, delegate(ActionConfig actionConfig)
			{
				// Tells the showcase whether to open the piece window. It returns true when the
				// hero or pet id in actionParam1 is found in LotteryManager's before list. Any
				// other action type logs an error and returns false.
				if (actionConfig.actionType == (int)ActionType.ActiveHero)
				{
                    return LotteryManager.Instance.CheckInBeforeHeroList(actionConfig.actionParam1);
				}
				else if (actionConfig.actionType == (int)ActionType.ActivePet)
				{
                    return LotteryManager.Instance.CheckInBeforePetList(actionConfig.actionParam1);
				}
                Debug.LogError("参数错误！！");
				return false;
			}));
			_itemShow.AfterGetData(ref nItemId, ref nItemCount);
				
			// 加入列表
			SingleItem item = useList.CreateAndAddItem(_prefabItem) as SingleItem;
			item.InitItem(nItemId, nItemCount);
			item.transform.localScale = Vector3.one;

			ObjeStampAnim anim = item.GetComponent<ObjeStampAnim>();
			if (anim != null)
			{
				// 手动改dpgth
				UIPanel tmpPannel = item.gameObject.AddComponent<UIPanel>();
				// A temporary panel at depth 30 lifts the item while its stamp animation runs, and
				// is removed afterwards.
				tmpPannel.depth = 30;
				yield return StartCoroutine(anim.RunByCroutine());
				Destroy(tmpPannel);
			}
		}
	
		// 全部加入列表之后，显示整个Pannel
		// 此Pannel负责自己的动画效果
		_pannelWnd.alpha = 1;
	}

	public void OnBnClickBuyAgain()
	{
		// A multi-draw result is repeated as a ten-pull, otherwise as a single pull. If resources
		// are short, a gold shortfall opens the gold purchase prompt, any other shortfall shows a
		// generic message, and the window stays open.
		if (_nTimes > 1)
		{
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
		else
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

			LotteryManager.Instance.Req_LotteryBuyReq(_nLotteryId, 1);
		}

		// Reached only after a purchase request has been sent.
		gameObject.SetActive(false);
	}
}
