/*
 * Shows one hero's portrait for selection and passes each click to the callback given in
 * SetHeroInfo, along with the hero id and the current isChoosen flag. Change2selected and
 * Change2Unselected switch the collider off and on, so a selected icon stops taking clicks.
 */
using UnityEngine;

public class HeroIcon : MonoBehaviour
{
    public delegate void CHOOSEHERO(int id, bool isChoosen);


    [HideInInspector]
    public int heroID;

    [HideInInspector]
    public bool isChoosen = false;

    /// <summary>
    /// 选择角色.
    /// </summary>
    public CHOOSEHERO choosehero_Event;

    public Collider myCollider;

    public UISprite charIcon_UISprite;

    /// <summary>
    /// Call this before any click, because OnClickHero invokes choosehero_Event without checking
    /// it. The sprite is set later, when IconSet calls OnLoadIconAtlas with the atlas it found.
    /// </summary>
    public void SetHeroInfo(int _heroID, CHOOSEHERO _choosehero)
    {
        heroID = _heroID;
        choosehero_Event = _choosehero;
        IconSet.Instance().FindAtlasBySpriteName("summon_" + Hero.dic[heroID].heroIcon, charIcon_UISprite, OnLoadIconAtlas);
    }

    void OnLoadIconAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas; sprite.spriteName = spriteName;
    }

    public void OnClickHero()
    {
        if (!isChoosen)
        {
            choosehero_Event(heroID, isChoosen);
        }
        else
        {
            choosehero_Event(heroID, isChoosen);
        }
    }

    public void Change2Unselected()
    {
        myCollider.enabled = true;
    }

    public void Change2selected()
    {
        myCollider.enabled = false;
    }
}
