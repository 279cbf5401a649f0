/*
 * Shows a use item's description in a static label. On a purchase it plays an animated copy, and
 * the animation's end event moves the text into the static label and hides the animation.
 */
using UnityEngine;
using ConfigData;
using DataFormat;

public class Elem_EndlessEntryRandomItemShow : MonoBehaviour
{
	public 		Transform	_trAnimInfo;
	public 		UILabel		_lbAnimShowInfo;
	public 		Animation	_animShowInfo;
	public 		Transform	_trShowInfo;
	public 		UILabel		_lbShowInfo;

	#region LIFE_CYCLE
	void Awake()
	{
		_trAnimInfo.gameObject.SetActive(false);
		_trShowInfo.gameObject.SetActive(false);
	}
	#endregion

	public void Init(int nUseItemId)
	{
		// An unknown item ID hides both parts.
		if(!UseItemConfig.dic.ContainsKey(nUseItemId))
		{
			_trAnimInfo.gameObject.SetActive(false);
			_trShowInfo.gameObject.SetActive(false);
			return;
		}
		UseItemConfig uItem = UseItemConfig.dic[nUseItemId];
		_trShowInfo.gameObject.SetActive(true);
		_lbShowInfo.text = Localization.Get(uItem.itemDesc);
	}

	public void PlayBuyAnim(int nUseItemId)
	{
		if(!UseItemConfig.dic.ContainsKey(nUseItemId))
		{
			return;
		}
		// The static label keeps its old text until AnimEvent_BuyAnimEnd runs.
		_trAnimInfo.gameObject.SetActive(true);
		_lbAnimShowInfo.text = Localization.Get(UseItemConfig.dic[nUseItemId].itemDesc);
		_animShowInfo.Play();
	}

	#region ANIMATION_EVENT
	/// <summary>
	/// Called by an animation event on the clip, so its name must match that event.
	/// </summary>
	public void AnimEvent_BuyAnimEnd()
	{
		if(!_trShowInfo.gameObject.activeInHierarchy)
		{
			_trShowInfo.gameObject.SetActive(true);
		}
		_lbShowInfo.text = _lbAnimShowInfo.text;
		_trAnimInfo.gameObject.SetActive(false);
	}
	#endregion
}
