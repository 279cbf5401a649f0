/*
 * Rank row: InitItem stores its values and the config's rank type, then sets the background, rank
 * badge, head icon and frame, level, name and score. Ranks up to 3 get top sprites and a top score
 * background; others get normal backgrounds and a numeric rank. A click subscribes a handler to
 * the detail response, records the mouse position and requests the player's detail. The handler
 * unsubscribes itself and shows a tooltip at that position.
 */
using UnityEngine;
using sysaria;

public class Elem_RankListItem : UIControl_ListItemBase
{
	public Transform _bgNormal;
	public Transform _bgTop3;
	public UISprite _spBgTop3;

	public Transform _trRankNormal;
	public UILabel _lbRankNormal;
	public Transform _trRankTop3;
	public UISprite _spRankTop3;

	public UISprite _spHeroFrame;
	public UISprite _spHeroIcon;
	public UILabel _lbLv;
	public UILabel _lbName;

	public UISprite _spScoreBgNormal;
	public UISprite _spScoreBgTop3;
	public UILabel _lbScoreTitle;
	public UILabel _lbScoreValue;

	private int _nRankId;
	private int _nRank;
	private int _nHeadFrameId;
	private int _nHeadId;
	private int _nLv;
	private string _strName = string.Empty;

	private int _nScore;

	private int _nPlayerId;
	/// <summary>
	/// Taken from RankConfig.rankType; it keeps its previous value when the config is missing, and
	/// is cast to view_detailinfo_type in the request.
	/// </summary>
	private int _nViewDetailType;

	/// <summary>
	/// Captured at click time, so the tooltip appears where the click was and not where the pointer
	/// is when the response arrives.
	/// </summary>
	private Vector3 _posTipShow = Vector3.zero;

	public void InitItem(int nRankId, int nRank, int nHeadFrameId, int nHeadId, int nLv, string strName, int nScore, int nPlayerId)
	{
		_nRankId = nRankId;
		_nRank = nRank;
		_nHeadFrameId = nHeadFrameId;
		_nHeadId = nHeadId;
		_nLv = nLv;
		_strName = strName;
		_nScore = nScore;
		_nPlayerId = nPlayerId;

		if (RankConfig.dic.ContainsKey(nRankId))
		{
			_nViewDetailType = RankConfig.dic[nRankId].rankType;
		}

		InitItem_Bg(nRank);
		InitItem_Rank(nRank);
		InitItem_HeroHead(nHeadFrameId, nHeadId);
		InitItem_LvName(nLv, strName);
		IniteItem_Score(nRank, nRankId, nScore);
	}

	public void OnBnClick()
	{
		// Subscribes before sending the request so the response is caught; the handler removes
		// itself.
		RankListManager.Instance._event._eventOngainViewPlayerDetailInfo += _event__eventOngainViewPlayerDetailInfo;
		_posTipShow = Input.mousePosition;
		RankListManager.Instance.Req_GainRankPlayerDetail(_nPlayerId, (sysaria.view_detailinfo_type)_nViewDetailType);
	}

	private void InitItem_Bg(int nRank)
	{
		// Ranks of 3 or below, zero included, use the top background, for example rank 2 gives
		// "RankBk2".
		if (nRank <= 3)
		{
			_bgNormal.gameObject.SetActive(false);
			_bgTop3.gameObject.SetActive(true);
			_spBgTop3.spriteName = "RankBk" + nRank;
		}
		else
		{
			_bgNormal.gameObject.SetActive(true);
			_bgTop3.gameObject.SetActive(false);
		}
	}

	private void InitItem_Rank(int nRank)
	{
		if (nRank <= 3)
		{
			_trRankNormal.gameObject.SetActive(false);
			_trRankTop3.gameObject.SetActive(true);
			_spRankTop3.spriteName = "Rank" + nRank;
		}
		else
		{
			_trRankNormal.gameObject.SetActive(true);
			_trRankTop3.gameObject.SetActive(false);
			_lbRankNormal.text = nRank.ToString();
		}
	}

	private void InitItem_HeroHead(int nHeadFrameId, int nHeadId)
	{
		// Keyed lookups throw for unknown head or frame ids; the callback assigns the found atlas
		// and sprite.
		IconSet.Instance().FindAtlasBySpriteName(HeadIcon.dic[nHeadId].iconCircleName, _spHeroIcon, OnLoadItemAtlas);
		IconSet.Instance().FindAtlasBySpriteName(HeadFrame.dic[nHeadFrameId].frameFileName, _spHeroFrame, OnLoadItemAtlas);
	}

	private void InitItem_LvName(int nLv, string strName)
	{
		_lbLv.text = nLv.ToString();
		_lbName.text = strName;
	}

	private void IniteItem_Score(int nRank, int nRankId, int nScore)
	{
		if (nRank <= 3)
		{
			_spScoreBgNormal.gameObject.SetActive(false);
			_spScoreBgTop3.gameObject.SetActive(true);
		}
		else
		{
			_spScoreBgNormal.gameObject.SetActive(true);
			_spScoreBgTop3.gameObject.SetActive(false);
		}

		Debug.LogWarning("<color=orange>[Warning]</color>---IniteItem_Score todo !!!!!!!!!!!!!!!!!!!!!!!!!!");

		string strTitle = string.Empty;
		// Reads the _nRankId field, which InitItem sets before calling this.
		RankConfig conf = RankConfig.dic[_nRankId];
		strTitle = conf.rankshow;
		_lbScoreTitle.text = Localization.Get(strTitle);

		_lbScoreValue.text = nScore.ToString();
	}

	private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
	{
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}

	private void _event__eventOngainViewPlayerDetailInfo(player_view_detailinfo_resp info)
	{
		Debug.LogWarning("<color=orange>[Warning]</color>---Tips !!!!!!!!!!!!!!!! todo !!!!!!!!!!!!!!!!!");
		RankListManager.Instance._event._eventOngainViewPlayerDetailInfo -= _event__eventOngainViewPlayerDetailInfo;
		// The _AP tooltip is used when either tips field is "0"; otherwise the _UL one is used.
		if(RankConfig.dic[_nRankId].ranktips1 == "0" || RankConfig.dic[_nRankId].ranktips2 == "0")
		{
			ToolTipManager.instance.ShowToolTips_RankDetail_AP(_posTipShow, _nRankId, info);
		}
		else
		{ 
			ToolTipManager.instance.ShowTooltips_RankDetail_UL(_posTipShow, _nRankId, info);
		}
	}
}
