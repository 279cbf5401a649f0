/*
 * Fills the level-up panel of a resource building. It shows the robot count before and after
 * reaching nCurLev and lists the resource items the new level opens that the previous level did
 * not.
 */
using UnityEngine;

public class Elem_BuildLevUpInfoResCreator : MonoBehaviour {
	public SingleItem[] _lstNewItems = null;
	public UILabel _lbTitle = null;
	public UILabel _lbPreRobotCount = null;
	public UILabel _lbCurRobotCount = null;

	public void SetData(int nCurLev) {
		Reset();

		CollectBuilding preBuilding = null;
		int[] lstPreItems = null;
		int[] lstCurItems = null;
		if (CollectBuilding.dic.ContainsKey(nCurLev - 1)) {
			preBuilding = CollectBuilding.dic[nCurLev - 1];
			lstPreItems = preBuilding.buildingOpenResource;
		}
		
		CollectBuilding curBuilding = null;
		if (CollectBuilding.dic.ContainsKey(nCurLev) == false) {
			return;
		}
		curBuilding = CollectBuilding.dic[nCurLev];
		// The bonus on top of the config limit is taken from the manager's current maximum. For
		// example, a max of 12 with a limit of 10 gives a bonus of 2, so a previous limit of 8
		// shows as 10.
		int nAddRobotCount = Building_ResCreatorMgr.Instance.MaxRobotCount - curBuilding.buildingLimit;
		int nPreRobotCount = preBuilding.buildingLimit + nAddRobotCount;
		_lbCurRobotCount.text = Building_ResCreatorMgr.Instance.MaxRobotCount + string.Empty;
		_lbPreRobotCount.text = nPreRobotCount + string.Empty;
		lstCurItems = curBuilding.buildingOpenResource;	
		bool bIsNew = true;
		int nItemCountShowed = 0;
		// An item counts as new when it is absent from the previous level's list. New items fill
		// slots in order and stop when the slots run out.
		for (int i = 0; i < lstCurItems.Length; i++) {
			bIsNew = true;
			for (int j = 0; j < lstPreItems.Length; j++) {
				if (lstCurItems[i] == lstPreItems[j]) {
					bIsNew = false;
					break;
				}
			}

			if (!bIsNew) continue;

			_lstNewItems[nItemCountShowed].gameObject.SetActive(true);
			_lstNewItems[nItemCountShowed].InitItem(lstCurItems[i], 1, null, false);
			nItemCountShowed ++;
			if (nItemCountShowed >= _lstNewItems.Length) break;
		}

		// The title appears only if at least one new item was placed; Reset hid it.
		if (nItemCountShowed > 0) {
			_lbTitle.gameObject.SetActive(true);
		}
	}

	void Reset() {
		_lbTitle.gameObject.SetActive(false);
		for (int i = 0; i < _lstNewItems.Length; i++) {
			_lstNewItems[i].InitItem(0, 0, null, false);
			_lstNewItems[i].gameObject.SetActive(false);
		}
	}
}
