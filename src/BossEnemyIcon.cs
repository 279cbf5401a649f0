/*
 * Boss form of an enemy icon: it may load a separate boss sprite from CopyConfig, and when marked
 * current it plays an animation clip on the boss icon object.
 */
using UnityEngine;

public class BossEnemyIcon : SingleEnemyIcon
{

    public UISprite bossIcon_UIsprite;
    public Transform trBossIcon;
    public override void SetEnemyIcon()
    {
        base.SetEnemyIcon();
        //设置Icon
        if (CopyConfig.dic[dungeonID].copyIconType == 2)
        {
            // The boss sprite is loaded only when the stage's copyIconType equals 2.
            IconSet.Instance().FindAtlasBySpriteName(CopyConfig.dic[dungeonID].copyIcon, bossIcon_UIsprite, OnLoadEnemyIcon);
        }
    }

    public override void SetAsCurrent()
    {
        base.SetAsCurrent();
        // Each call adds a new Animation component to the boss icon object.
        myAnimation = trBossIcon.gameObject.AddComponent<Animation>();
        myAnimation.clip = myAnimationClip;
        myAnimation.playAutomatically = true;
        myAnimation.AddClip(myAnimationClip, "Current_Dungeon_Animation");
        myAnimation.Play();
        trBossIcon.gameObject.SetActive(true);
    }

}
