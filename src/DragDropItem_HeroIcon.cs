/*
 * Shows a hero's portrait and rank frame: Init stores the id and asks IconSet for the portrait
 * sprite by name, and OnLoadItemAtlas applies the atlas and sprite name when that lookup calls
 * back.
 */
using UnityEngine;

public class DragDropItem_HeroIcon : MonoBehaviour 
{
	public UISprite heroIcon_UIsprite;
	public UISprite heroFrame_UIsprite;

	[HideInInspector]
	public int heroID;

	public void Init(int _heroID)
	{
		heroID = _heroID;
		IconSet.Instance().FindAtlasBySpriteName(string.Concat("summon_",Hero.dic[heroID].heroIcon),heroIcon_UIsprite,OnLoadItemAtlas);
		heroFrame_UIsprite.spriteName = string.Concat("Pet_Frame",ToolsUseful.TranslateHeroRankTo5Type(HeroInfo.Instance().heroProperDic[heroID].rank));
	}


	private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
	{
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}
}
