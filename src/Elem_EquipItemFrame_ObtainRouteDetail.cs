/*
 * Shows where the current ItemDetailManager item can be obtained. Each InitObtainRouteDetail call
 * destroys the previous icon and route rows. It then loads a SingleItem icon under trTarget and,
 * after a short delay, fills the route area from the item's obtainRoute array, passing ChooseEvent
 * to each row.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_EquipItemFrame_ObtainRouteDetail : MonoBehaviour
{
	public UILabel					itemName_UIlabel;
	public Transform 				trTarget;
    public UIGrid                   copyChooseGrid_UIgrid;
	public GameObject      			singleCopyInfo;

	private GameObject  			mEquipIcon;
    private List<GameObject>        copychooseGBJList = new List<GameObject>();
	
    /// <summary>
    /// Passed to every route row as it is created; replaced on each InitObtainRouteDetail call.
    /// </summary>
    public GlobalDelegate.INT_DELEGATE ChooseEvent;
	
	public Transform 				_obtainBk;							
	public UILabel 					_lbShenMi;
	
    public void InitObtainRouteDetail(GlobalDelegate.INT_DELEGATE _chooseEvent = null)
	{		
        ChooseEvent = null;
        ChooseEvent = _chooseEvent;
        itemName_UIlabel.text = Localization.Get(ItemConfig.dic[ItemDetailManager.Instance().itemID].itemName);
						
        //should reset
        if(null != mEquipIcon)
            Destroy(mEquipIcon);
        for(int i = 0; i < copychooseGBJList.Count; i ++)
            Destroy(copychooseGBJList[i]);
        copychooseGBJList.Clear();
        copyChooseGrid_UIgrid.Reposition();

        // Destroy takes effect only at the end of the frame, so this delay keeps the old rows out
        // of the grid when the new ones are added and repositioned.
        Invoke("RealAddCopyItem", Time.deltaTime);
		ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", new ResourceManager.RequestDelegate(AfterLoadSingleItem));
	}
	
	private void AfterLoadSingleItem(Object assert, object arg)
	{
         mEquipIcon = NGUITools.AddChild(trTarget.gameObject, (GameObject)assert);
         mEquipIcon.SetActive(true);
         mEquipIcon.GetComponent<SingleItem>().InitItem(ItemDetailManager.Instance().itemID, 1, null, false);	
	}

    void RealAddCopyItem()
	{
        int CopyCount = ItemConfig.dic[ItemDetailManager.Instance().itemID].obtainRoute.Length;
        // A single route shows only its localized text and hides the grid background; for example,
        // obtainRoute {3} uses the key Pet_Route_Text3. Any other count, zero included, builds one
        // row per route.
        if(CopyCount == 1)
		{
			_lbShenMi.gameObject.SetActive(true);
			_lbShenMi.text 			= Localization.Get("Pet_Route_Text" + ItemConfig.dic[ItemDetailManager.Instance().itemID].obtainRoute[0]);
			_obtainBk.gameObject.SetActive(false);
			return;
		}
		
		_lbShenMi.gameObject.SetActive(false);
		_obtainBk.gameObject.SetActive(true);
        for (int i = 0; i < CopyCount; i++)
		{
			GameObject obj = NGUITools.AddChild(copyChooseGrid_UIgrid.gameObject, singleCopyInfo);
			obj.transform.localScale = Vector3.one;
			obj.GetComponent<SingleCopyInfo>().InitSingleCopyInfo(ItemConfig.dic[ItemDetailManager.Instance().itemID].obtainRoute[i], ChooseEvent);
			copychooseGBJList.Add(obj);
		}
		copyChooseGrid_UIgrid.Reposition();
	}
}
