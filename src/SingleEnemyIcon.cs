/*
 * Base icon for a dungeon stage. InitEnemyIcon records the ID and click callback and lets a
 * subclass draw its picture through SetEnemyIcon; for a cleared stage it shows the clear ring and
 * one star per star earned. A click passes the dungeon ID back.
 */
using UnityEngine;

public class SingleEnemyIcon : MonoBehaviour
{
    protected int dungeonID;
    
    public Transform[] trStars;
    public UITable starTable_UItable;
    public UISprite clearRing_UIsprite;

    GlobalDelegate.INT_DELEGATE chooseDungeon_Event;

    protected Animation myAnimation;
    public AnimationClip myAnimationClip;

    public virtual void InitEnemyIcon(int _dungeonID, GlobalDelegate.INT_DELEGATE _chooseDungeon_Event = null)
    {
        chooseDungeon_Event = _chooseDungeon_Event;
        dungeonID = _dungeonID;

        SetEnemyIcon();

        if (CopyInfo.Instance().copyInfoDic[dungeonID].isCleared)
        {
            SetAsCleared();
            SetStars();
        }
    }

    public virtual void SetEnemyIcon()
    {
    }
    /// <summary>
    /// The atlas is assigned before the sprite name, so the name is looked up in that atlas.
    /// </summary>
    protected void OnLoadEnemyIcon(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public virtual void SetAsCurrent()
    {
    }

    public void SetAsCleared()
    {
        clearRing_UIsprite.gameObject.SetActive(true);
    }

    void SetStars()
    {
        // Activates the first N star objects, N being the earned star count, so trStars needs at
        // least that many entries; the table is then repositioned to lay out the visible stars.
        for (int i = 0; i < CopyInfo.Instance().copyInfoDic[dungeonID].stars; i++)
        {
            trStars[i].gameObject.SetActive(true);
        }

        starTable_UItable.Reposition();
    }

    public void OnClickChooseStage()
    {
        if (chooseDungeon_Event != null)
        {
            chooseDungeon_Event(dungeonID);
        }
    }
}
