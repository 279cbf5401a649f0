/*
 * Extends the arena card with two labelled lines. Their captions come from the RankConfig entry
 * for nRankId, and their values are param1 and param2 of the response.
 */
using UnityEngine;
/// <summary>
/// 展示玩家详细无尽信息的Tips
/// </summary>
public class ToolTip_RankDetail_UL : ToolTip_RankDetail_AP
{
    //Controls
    public Elem_AttrShowLine _attrCeng;
    public Elem_AttrShowLine _attrPower;

    public void SetData(int nRankId, sysaria.player_view_detailinfo_resp info)
    {
        base.SetData(nRankId, info);

        _attrCeng.SetLineData(Localization.Get(RankConfig.dic[nRankId].ranktips1), info.param1.ToString(), false);
        _attrPower.SetLineData(Localization.Get(RankConfig.dic[nRankId].ranktips2), info.param2.ToString(), false);
    }
}
