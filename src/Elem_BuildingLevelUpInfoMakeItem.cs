/*
 * Lists the items a make building opens at a level by loading the SingleItem prefab and adding one
 * grid child per opened item.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_BuildingLevelUpInfoMakeItem : MonoBehaviour {
	public UIGrid ItemGrid_UIgrid = null;
	private int mLevel;
	List<GameObject> itemList = new List<GameObject>();
	public void SetData(int nCurLev) {
		// Destroys the children from the previous call before the new load begins.
		Reset();

		this.mLevel = nCurLev;
		// Loading is deferred by one frame's delta time; mLevel carries the level to RealSetData.
		Invoke("RealSetData",Time.deltaTime);
	}

	void RealSetData(){
		ResourceManager.MyResMgr.AddRequest("SingleItem", "UI",
	 		new ResourceManager.RequestDelegate(AfterLoadItem),mLevel);
	}

	private void AfterLoadItem(UnityEngine.Object assert, object arg) {
		// The level returns as the request argument. Each makeOpen id is mapped through MakeItem
		// to the item id that is shown.
		int lev = (int)arg;
		for (int i = 0; i < MakeBuilding.dic[lev].makeOpen.Length; i++) {
			GameObject go = NGUITools.AddChild(ItemGrid_UIgrid.gameObject, assert as GameObject);

			go.SetActive(true);
			go.GetComponent<SingleItem>().InitItem(MakeItem.dic[MakeBuilding.dic[lev].makeOpen[i]].MakeItemID, 1, null, false);
			this.itemList.Add (go);
			
		}
		this.ItemGrid_UIgrid.Reposition ();
	}

	void Reset() {
		for (int i = 0; i < itemList.Count; i++) {
			Destroy (itemList [i]);
		}
		itemList.Clear ();
		this.ItemGrid_UIgrid.Reposition ();
	}
}
