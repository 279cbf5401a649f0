/*
 * Holds exactly five rank rows collected from its children in Awake, and InitList fills them from
 * billboard data.
 */
using UnityEngine;
using System.Collections.Generic;
using sysaria;

public class Elem_RankList : MonoBehaviour
{
	private List<Elem_RankListItem> _lstItems = new List<Elem_RankListItem>();

	private void Awake()
	{
		_lstItems.Clear();
		// Children without Elem_RankListItem are logged and skipped, so list indices follow the
		// order of the valid children. Every row starts hidden.
		ToolsUseful.ProcessChildren(transform, delegate(Transform child)
		{
			Elem_RankListItem item = child.GetComponent<Elem_RankListItem>();
			if (item != null)
			{
				_lstItems.Add(item);
				item.gameObject.SetActive(false);
			}
			else
			{
				UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---有非法子对象！！！！不是Elem_RankListItem");
			}
		});
	}

	public void InitList(int nRankId, List<sysaria.player_billboard_item_data> lstDatas)
	{
		// Always addresses five rows, so at least five valid children are needed. Entries beyond
		// five are ignored, and with fewer entries the remaining rows are hidden.
		for (int i = 0; i < 5; i++)
		{
			if (i >= lstDatas.Count)
			{
				_lstItems[i].gameObject.SetActive(false);
				continue;
			}
			else
			{
				_lstItems[i].gameObject.SetActive(true);
				// boardsn is passed as the rank, and the 64-bit-or-other numeric fields are cast
				// to int.
				_lstItems[i].InitItem(nRankId, (int)lstDatas[i].boardsn
				, (int)lstDatas[i].headframe
				, (int)lstDatas[i].headimg
				, (int)lstDatas[i].level
				, lstDatas[i].nick
				, (int)(lstDatas[i].value)
				, (int)lstDatas[i].playerid);
			}
		}
	}
}
