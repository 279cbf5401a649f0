/*
 * Shows the name, description and star row of a chosen hero; an unknown hero ID leaves the panel
 * unchanged.
 */
using UnityEngine;
using ConfigData;
using DataFormat;

public class Elem_ChooseHeroDetail : MonoBehaviour
{
	public 		UILabel	_lbName;
	public 		UILabel	_lbDesc;
	public 		Elem_UpgradeStarsList	_lstStar;

	public void OnToggleTrue(int nHeroId)
	{
		this.Init(nHeroId);
	}

	private void Init(int nHeroId)
	{
		if(Hero.dic.ContainsKey(nHeroId))
		{
			_lbName.text = Localization.Get(Hero.dic[nHeroId].heroName);
			_lbDesc.text = Localization.Get(Hero.dic[nHeroId].heroDesc);
			_lstStar.RegenerateStarList(Hero.dic[nHeroId].heroActiveStarLevel);
		}
	}
}
