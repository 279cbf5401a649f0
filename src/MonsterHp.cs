/*
 * Exposes one NGUI UISprite field, hpBar_UIsprite, for other code to assign.
 */
using UnityEngine;

public class MonsterHp : MonoBehaviour {

	public UISprite hpBar_UIsprite;

}
