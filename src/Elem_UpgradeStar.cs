/*
 * A star sprite in a list, lit by tinting it white or dimmed by tinting it black through
 * ColorFactory.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class Elem_UpgradeStar : UIControl_ListItemBase {

	//---星
	private UISprite 	_comStar;

	void Awake()
	{
		_comStar = GetComponent<UISprite>();
	}

	public void LightStar(bool bLight = true)
	{
		if(bLight)
		{
			_comStar.color = ColorFactory.GetColor(ColorName.White);
		}
		else
		{
			_comStar.color = ColorFactory.GetColor(ColorName.Black);
		}
	}
}
