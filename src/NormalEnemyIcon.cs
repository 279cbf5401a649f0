/*
 * Marks the current dungeon icon: after the base setup it adds an Animation to the marker sprite,
 * plays myAnimationClip under the name Current_Dungeon_Animation, and shows the marker.
 */
using UnityEngine;

public class NormalEnemyIcon : SingleEnemyIcon 
{
	public UISprite currentMark_UIsprite;

	public override void SetAsCurrent ()
	{
		base.SetAsCurrent ();

		myAnimation = currentMark_UIsprite.gameObject.AddComponent<Animation>();
		myAnimation.clip = myAnimationClip;
		myAnimation.playAutomatically = true;
		myAnimation.AddClip(myAnimationClip,"Current_Dungeon_Animation");
		myAnimation.Play();

		currentMark_UIsprite.gameObject.SetActive(true);
	}
}
