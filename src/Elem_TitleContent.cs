/*
 * A list item pairing a title label with a content label. For list layout, only labels that are
 * active and hold text count toward its size. Font size and text effect can be set per label.
 */
using UnityEngine;

public class Elem_TitleContent : UIControl_ListItemBase {

	public UILabel		_lbTitle;
	public UILabel		_lbContent;

	public override float GetHeight ()
	{
		// Height is the sum of the shown labels; e.g. a 30-high title with hidden content gives
		// 30. Width takes the wider label, whether it is shown or not.
		float height = 0.0f;
		if(this._lbContent.gameObject.activeInHierarchy && this._lbContent.text.Length > 0)
		{
			height += this._lbContent.height;
		}

		if(this._lbTitle.gameObject.activeInHierarchy && this._lbTitle.text.Length > 0)
		{
			height += this._lbTitle.height;
		}
		return height;
	}

	public override float GetWidth ()
	{
		return Mathf.Max(this._lbContent.width, this._lbTitle.width);
	}

	public void SetValue(string strTitle, string strContent)
	{
		this._lbTitle.text = strTitle;
		this._lbContent.text = strContent;
	}

	public void SetTitleAttr(int nFontSize, 
	                         UILabel.Effect effect = UILabel.Effect.None, 
	                         ColorName colorEffect = ColorName.None)
	{
		SetLabelAttr(this._lbTitle, nFontSize, effect, colorEffect);
	}

	public void SetContentAttr(int nFontSize, 
	                           UILabel.Effect effect = UILabel.Effect.None,
	                           ColorName colorEffect = ColorName.None)
	{
		SetLabelAttr(this._lbContent, nFontSize, effect, colorEffect);
	}

	void SetLabelAttr(UILabel label, 
						int nFontSize, 
						UILabel.Effect effect = UILabel.Effect.None, 
	                           ColorName colorEffect = ColorName.None)
	{
		label.fontSize = nFontSize;
		label.effectStyle = effect;
		// The effect is always offset 2 units on both axes.
		label.effectDistance = Vector2.one * 2.0f;
		label.effectColor = ColorFactory.GetColor(colorEffect);
	}
}
