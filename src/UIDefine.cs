/*
 * Groups UI widget references and animation settings into [Serializable] structs, so Unity can
 * serialize them as nested fields of a component and set them in the inspector.
 */
using System;
using UnityEngine;
/// <summary>
/// 玩家显示相关定义
/// </summary>
[Serializable]
//玩家显示弹框的 常用 栏目配置
public struct PlayerInfomations
{
    public UILabel playerLevel_UIlabel;
    public UILabel playerNickName_UIlabel;
    public UISprite playerHeadIcon_UIsprite;
    public UISprite playerHeadFrame_UIsprite;
}
//玩家显示的资源框
[Serializable]
public struct ResourceInfomations
{
    public UILabel gold_UIlabel;
    public UILabel diamond_UIlabel;
    public ResourcePopList otherPopList;
}

[Serializable]
public struct PlayerInfo_PlayerDetailFrame
{
    public UISprite player_Head_Image_UIsprite;
    public UISprite player_Frame_UIsprite;
    public UILabel player_Nick_Name_UIlabel;
}

[Serializable]
public struct SubStage
{
    public Transform trSubStageIcon;
}

[Serializable]
public struct RunAnimationSet
{
    public bool bLoop;
    public int nState;
    public AnimationClip m_szAniClip;
    public string methodWhenEnd;
    public float normalSpeed;
    public float m_WalkSpeedFactor;
    public float m_WalkFriction;
    /// <summary>
    /// RunAnimationSet is a struct, so assigning it copies each field, but m_efSet is an array and
    /// the copy still refers to the same array object.
    /// </summary>
    public AnimEffect[] m_efSet;
    public PlaySoundSet m_playSound;
}
