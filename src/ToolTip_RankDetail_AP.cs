/*
 * Shows a ranked player's detail card from a server detail response: head icon and frame loaded by
 * sprite name through IconSet, then level, nickname and one hero icon per hero in the response.
 * SetPos keeps the card on screen using its bottom-right anchor. ToolTip_RankDetail_UL builds on
 * this SetData.
 */
using UnityEngine;

/// <summary>
/// 展示玩家详细斗技场信息的Tips
/// </summary>
public class ToolTip_RankDetail_AP : BaseToolTip 
{
    //controls
    public UISprite _spHeadFrame;
    public UISprite _spHeadIcon;
    public UILabel _lbLv;
    public UILabel _lbName;
    public Elem_HeroIcon[] _heroItems;
    //Pos
    public Transform _trRightBottomPos;

    public void SetData(int nRankId, sysaria.player_view_detailinfo_resp info)
    {
        //头像设置
        IconSet.Instance().FindAtlasBySpriteName(HeadIcon.dic[(int)info.headimg].iconCircleName, _spHeadIcon, OnLoadItemAtlas);
        IconSet.Instance().FindAtlasBySpriteName(HeadFrame.dic[(int)info.headframe].frameFileName, _spHeadFrame, OnLoadItemAtlas);
        //等级设置
        _lbLv.text = ((int)info.level).ToString();

        //装备英雄初始化
        for (int i = 0; i < _heroItems.Length; i++)
        {
            // Slots past the length of herovect are hidden: four slots and two heroes shows slots
            // 0 and 1 only. Heroes beyond the slot count are not shown.
            if (i >= info.herovect.Count)
            {
                _heroItems[i].gameObject.SetActive(false);
                continue;
            }
            _heroItems[i].gameObject.SetActive(true);
            _heroItems[i].InitData((int)info.herovect[i].heroid, (int)info.herovect[i].rank, (int)info.herovect[i].star, (int)info.herovect[i].level);
        }
        //名字设置
        _lbName.text = info.nick;
    }


    public override Vector3 SetPos(Vector3 posShowTip)
    {
        gameObject.SetActive(false);
        transform.position = posShowTip;
        // The card is first placed at the requested point so that _trRightBottomPos has its
        // matching world position. The clamped result is then applied and returned to the caller.
        Vector3 posClampedMove = ToolsUseful.ClampRectInScreen(posShowTip, _trRightBottomPos.position, UICamera.currentCamera);
        transform.position = posClampedMove;
        gameObject.SetActive(true);
        return posClampedMove;
    }

    void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }
}
