/*
 * Tooltip base that shows a localized string and moves itself to a given position, returning it.
 */
using UnityEngine;

public class BaseToolTip : MonoBehaviour 
{
    public UILabel text_UIlocalize;
	public UISprite bg_UIsprite;    

	public virtual void ChangeText(string _text)
	{
		text_UIlocalize.text = Localization.Get(_text);
	}
	
	public virtual Vector3 SetPos(Vector3 posShowTip)
	{
        transform.position = posShowTip;
		
		return posShowTip;
	}
}
