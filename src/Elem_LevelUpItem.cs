/*
 * Holds the icon sprite and needed-count label references; has no behavior.
 */
using UnityEngine;

public class Elem_LevelUpItem : MonoBehaviour
{
    public UISprite _spIcon;
    public UILabel _lbNeedCount;
}
