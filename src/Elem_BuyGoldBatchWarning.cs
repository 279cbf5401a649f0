/*
 * Confirmation dialog for a batch gold purchase. It shows the times, the diamond cost and the gold
 * gained, and on OK it checks the diamond balance before sending the request.
 */
using UnityEngine;

public class Elem_BuyGoldBatchWarning : MonoBehaviour {
	public UILabel _lbTitle = null;
	public Elem_ResLine _lineDiamond = null;
	public Elem_ResLine _lineGold = null;

	int _nWillConsumeDiamondCount = 0;

	public void Init(int nTimes, int nDiamondCount, int nGoldCount) {
		_lbTitle.text = string.Format(Localization.Get("pilianggoumaiXcixingbi"), nTimes);
		// Kept for the balance check in OnBnClickOk.
		_nWillConsumeDiamondCount = nDiamondCount;
		_lineDiamond.InitSet(BankItemID.Diamond, nDiamondCount);
		_lineGold.InitSet(BankItemID.Gold, nGoldCount);
	}

	public void OnBnClickCancel() {
		base.gameObject.SetActive(false);
	}

	public void OnBnClickOk() {
		// 检测钻石是否足够
		if (BankInfo.Instance().GetReourceValueByID((int)BankItemID.Diamond) < _nWillConsumeDiamondCount) {
			MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2f);
			return;
		}
		// Sends VIPManager's batch-times constant rather than the nTimes passed to Init.
		VIPManager.Instance.Req_BuyGoldByDiamond(VIPManager.NUM_BUYGOLD_BATCH_TIMES);
		base.gameObject.SetActive(false);
	}
}
