/*
 * Fills the arena opponent list. Each Init clears the list and adds one Elem_AreanPlayerItem for
 * each non-null entry of ArenaManager.LstChallengedPlayers. It passes boardsn as the shown rank
 * and casts the numeric fields to int.
 */
using UnityEngine;
using sysaria;

public class Elem_ArenaRightCenter : MonoBehaviour
{
    public UIControl_List _lstPlayer;                   // 玩家List
    public Elem_AreanPlayerItem _prefabItem;            // 玩家预设体

    public void Init()
    {
        _lstPlayer.ResetContent();
        player_arena_init_info_item curItem = null;
        for (int i = 0; i < ArenaManager.Instance.LstChallengedPlayers.Count; i++)
        {
            curItem = ArenaManager.Instance.LstChallengedPlayers[i];
            if (curItem == null)
            {
                continue;
            }
            Elem_AreanPlayerItem cur = _lstPlayer.CreateAndAddItem(_prefabItem, null) as Elem_AreanPlayerItem;
            cur.Init((int)curItem.playerid, (int)curItem.level, (int)curItem.headimg, (int)curItem.headframe, 
                curItem.nick, (int)curItem.fightpower, (int)curItem.boardsn, curItem.isbefighted);
        }
    }
}
