/*
 * Rebuilds a row of star items in a UIControl_List, either as a plain count or with a given number
 * of them lit.
 */
using UnityEngine;

[RequireComponent(typeof(UIControl_List))]
public class Elem_UpgradeStarsList : MonoBehaviour {

	public Elem_UpgradeStar _prefabStar;
	
	private UIControl_List	_comList;

	//---动态显示一排星
	public StarAlignType 	_AlignType; 					// 星星，对齐方式
	private Vector3 		_posListSrc = Vector3.zero;

	void Awake()
	{
		_comList = GetComponent<UIControl_List>();
		// The starting position is kept so that centering always offsets from it and repeated
		// calls do not drift.
		this._posListSrc = _comList.transform.localPosition;
	}

	public void RegenerateStarList(int nStarCount)
	{
		this._comList.ResetContent();

		for(int i = 0; i < nStarCount; i++)
		{
			Elem_UpgradeStar star = _comList.CreateAndAddItem(_prefabStar, null).GetComponent<Elem_UpgradeStar>();
		}


		if(_AlignType == StarAlignType.listMiddle)
		{
			Vector3 listTrans = this._posListSrc;
			// Moves the list left by half the row span; e.g. cellWidth 40 and 5 stars shift it 80
			// units.
			listTrans.x -= (_comList.comGrid.cellWidth * (nStarCount - 1) / 2f);
			_comList.transform.localPosition = listTrans;
		}

		this._comList.ReSort();
	}

	public void ReGenerateStarList(int nMaxCount, int nLightCount)
	{
		_comList.ResetContent();

		for(int i = 0; i < nMaxCount; i++)
		{
			Elem_UpgradeStar star = _comList.CreateAndAddItem(_prefabStar, null).GetComponent<Elem_UpgradeStar>();
			// The first nLightCount stars are lit and the rest dimmed; this method leaves the list
			// position unchanged.
			if(i < nLightCount)
			{
				star.LightStar(true);
			}else
			{
				star.LightStar(false);
			}
		}
		_comList.ReSort();
	}
}
