/*
 * Shows an item tooltip: its icon with the player's own count and its localized description. Ids
 * missing from ItemConfig leave the tooltip unchanged.
 */
using UnityEngine;
/// <summary>
/// 内容展示ToolTip
/// </summary>
public class ToolTip_Item : BaseToolTip
{
    public SingleItem _item;
    public UILabel _lbDesc;
    public void SetData(int nItemId)
    {
        if (!ItemConfig.dic.ContainsKey(nItemId))
            return;

        int nSelfItemCount = TreasureInfo.Instance().GetItemCount(nItemId);
        _item.InitItem(nItemId, nSelfItemCount, null, true);
        _lbDesc.text = Localization.Get(ItemConfig.dic[nItemId].itemDesc);
    }
}
