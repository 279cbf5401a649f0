/*
 * Click handler placed next to a SingleItem on the same object. It reads that item's ID and count.
 * When bShowAllTime is set or MakeItemBuildingManager reports too few, it opens a detail frame:
 * resource detail for resource IDs, or item detail in obtain-route state for other items.
 */
using UnityEngine;

public class SingleItem_CheckSufficent : MonoBehaviour {
	
	public bool bShowAllTime = false;
	
	private SingleItem mSingleItem = null;
	/// <summary>
	/// Fetched once and cached. If the object has no SingleItem, this returns null and the click
	/// handler throws.
	/// </summary>
	public SingleItem singleItem
	{
		get
		{
			if(null == mSingleItem)
			{
				mSingleItem = gameObject.GetComponent<SingleItem>();
			}
			
			return mSingleItem;
		}
	}
	
	public void OnClickSingleItem(ID_FRAME lastFrameId = ID_FRAME.ID_NONE)
	{
		int itemId = singleItem.ItemID;
		int itemCount = singleItem.itemCount;
		
		if(bShowAllTime || !MakeItemBuildingManager.Instance().CheckItemIsSufficient(itemId, itemCount))
		{
			// IDs below the enum length reported for BankItemID are treated as bank resource IDs.
			if(itemId < ToolsUseful.GetEnumLength(typeof(BankItemID)))
			{//source of resource
				CommonUIManager.Instance.ShowUI(
					ID_FRAME.ID_RESOURCEDETAIL, 
					null,
					false);
				
				// The frame is fetched after ShowUI and cast directly, so the cast throws if the
				// frame is of another type.
				ResourceDetailFrame tempFrame = (ResourceDetailFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_RESOURCEDETAIL);
				tempFrame.InitResource(itemId);
			}
			else
			{//source	of item
				CommonUIManager.Instance.ShowUI(
					ID_FRAME.ID_ITEMDETAIL, 
					null,
					false);
				
				ItemDetailFrame tempFrame = (ItemDetailFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_ITEMDETAIL);
				tempFrame.InitFrame(itemId, ItemDetailState.OBTAINROUTE, lastFrameId);
			}
		}
	}
}
