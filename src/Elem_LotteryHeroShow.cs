/*
 * Shows one drawn item as a 3D exhibit. PlayShow hides every exhibit, looks up the item's action
 * config and activates the exhibit that matches the action type. It then waits for the model-show
 * effect and for OnBnClickOk, after which it hides itself and clears the exhibit's children. For
 * heroes and pets, a check supplied by the caller can open a piece window instead. In that case
 * the id and count staged by BeforePlaySetData are overwritten with the piece item, and the caller
 * reads them back through AfterGetData. Transforms listed in _showAnimHideTrs are hidden while a
 * show runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExhibitType = ExhibitManager.ExhibitType;

public class Elem_LotteryHeroShow : MonoBehaviour
{
	public UILabel _lbTitle;
	public UILabel _lbName;

	public ExhibitRoleAI _exhibitHero;
	public ExhibitPetAI _exhibitPet;
	public ExhibitWeaponAI _exhibitWeapon;
	public ExhibitWidgetAI _exhibitWidget;

	public Transform[] _showAnimHideTrs;
	public Elem_LotteryAnimEffect _animEffect;
	public Elem_UpgradeStarsList _lstStar;

	/// <summary>
	/// When set, the object deactivates itself in Start, so it appears only once PlayShow activates
	/// it.
	/// </summary>
	public bool _bHideSelfOnStart;

	// 碎片窗口

	public Transform _trHeroItemWnd;
	public UILabel _lbHeroItemInfo;
	public UILabel _lbHeroItemInfo2;
	
	public EventDelegate _edStarExhibitPlayShow;

	private bool _bClickOk;

	private void Awake()
	{
		_trHeroItemWnd.gameObject.SetActive(false);
	}

	private void Start()
	{
		if (_bHideSelfOnStart)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Staging slots shared by BeforePlaySetData, PlayShow and AfterGetData. They hold the drawn
	/// item unless PlayShow replaced it with pieces.
	/// </summary>
	int _nTmpItemId;
	int _nTmpItemCount;


	public void BeforePlaySetData(int nItemId, int nItemCount)
	{
		_nTmpItemId = nItemId;
		_nTmpItemCount = nItemCount;
	}

	public void AfterGetData(ref int nItemId, ref int nItemCount)
	{
		nItemId = _nTmpItemId;
		nItemCount = _nTmpItemCount;
	}

	public IEnumerator PlayShow(int nItemId, Func<ActionConfig, bool> funcCheckShowPieceWnd = null)
	{
		_exhibitHero.gameObject.SetActive(false);	
		_exhibitPet.gameObject.SetActive(false);	
		_exhibitWeapon.gameObject.SetActive(false);	
		_exhibitWidget.gameObject.SetActive(false);	

		int nStarCount = 0;
		_trHeroItemWnd.gameObject.SetActive(false);

		// nItemId must be a key of ItemConfig.dic. An item with no matching action config ends the
		// coroutine without showing anything.
		int nActionId = ItemConfig.dic[nItemId].itemActionId;
		
		// 没有对应的道具表 道具表 Action配置为空
		if (ActionConfig.dic.ContainsKey(nActionId) == false)
		{

		}
		else
		{
			ExhibitBaseAI exhibit = null;
			ActionConfig actionConfig = ActionConfig.dic[nActionId];
			ActionType eType = (ActionType)actionConfig.actionType;

			string strKey = string.Empty;

			switch (eType)
			{
				case ActionType.ActiveHero:
					_exhibitHero.gameObject.SetActive(true);
					exhibit = _exhibitHero;
					strKey = "gongxinihuodeyingxing";
					// actionParam2 is both the number of stars shown and the first value in the
					// conversion text.
					nStarCount = actionConfig.actionParam2;

					// When the check returns true, the reward becomes actionParam3 units of item
					// actionParam4. For example, param4 5001 and param3 10 make AfterGetData
					// return id 5001 with count 10.
					if (funcCheckShowPieceWnd != null && funcCheckShowPieceWnd( actionConfig) == true )
					{
						_nTmpItemId = actionConfig.actionParam4;
						_nTmpItemCount = actionConfig.actionParam3;

						_trHeroItemWnd.gameObject.SetActive(true);
						_lbHeroItemInfo.text = string.Format(Localization.Get("yingxiongzhuanhua"), actionConfig.actionParam2, actionConfig.actionParam3);
						_lbHeroItemInfo2.text = string.Format(Localization.Get("yongyuyingxiongjuexing"));
					}

					break;
				case ActionType.ActivePet:
					_exhibitPet.gameObject.SetActive(true);
					exhibit = _exhibitPet;
					strKey = "gongxinihuodechongwu";
					nStarCount = actionConfig.actionParam2;

					if (funcCheckShowPieceWnd != null && funcCheckShowPieceWnd(actionConfig) == true)
					{
						_nTmpItemId = actionConfig.actionParam4;
						_nTmpItemCount = actionConfig.actionParam3;

						_trHeroItemWnd.gameObject.SetActive(true);
						_lbHeroItemInfo.text = string.Format(Localization.Get("chongwuzhuanhua"), actionConfig.actionParam2, actionConfig.actionParam3);
						_lbHeroItemInfo2.text = string.Format(Localization.Get("yongyuchongwujuexing"));
					}
					break;
				case ActionType.ActiveWeapon:
					_exhibitWeapon.gameObject.SetActive(true);
					exhibit = _exhibitWeapon;
					strKey = "gongxinihuodewuqi";
					break;
				case ActionType.ActiveWidget:
					_exhibitWidget.gameObject.SetActive(true);
					exhibit = _exhibitWidget;
					strKey = "gongxinihuodeguajian";
					break;
				default:
					// Any other action type ends the coroutine before anything is hidden or shown.
					yield break;
			}

			if (_edStarExhibitPlayShow != null)
			{
				_edStarExhibitPlayShow.Execute();
			}

			// Cleared before waiting so that a click from an earlier show does not skip this one.
			_bClickOk = false;

			Debug.LogWarning("<color=orange>[Warning]</color>---HideCount:" + _showAnimHideTrs.Length);
			for (int i = 0; i < _showAnimHideTrs.Length; i++)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---HIde:" + _showAnimHideTrs[i].gameObject);
				_showAnimHideTrs[i].gameObject.SetActive(false);
			}

			gameObject.SetActive(true);
			_lbTitle.text = Localization.Get(strKey);
			ToolsUseful.SetItemName(nItemId, _lbName);
			exhibit.Init(ActionConfig.dic[nActionId].actionParam1);
			// The exhibit starts at zero scale and grows to full size over 0.5 s after a 2 s
			// delay, while the model-show effect plays.
			exhibit.transform.localScale = Vector3.zero;
			_lstStar.RegenerateStarList(nStarCount);

			iTween.ScaleTo(exhibit.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "delay", 2f));
			yield return StartCoroutine(_animEffect.PlayModelShow());

			// Polls each frame until OnBnClickOk sets the flag.
			while (_bClickOk == false)
			{
				yield return 0;
			}

			for (int i = 0; i < _showAnimHideTrs.Length; i++)
			{
				_showAnimHideTrs[i].gameObject.SetActive(true);
			}

			gameObject.SetActive(false);
			// Clears the exhibit's child objects so the next show starts without them.
			ToolsUseful.DestroyChildren(exhibit.transform);
		}
	}
	
	public void OnBnClickOk()
	{
		_bClickOk = true;
	}
}
