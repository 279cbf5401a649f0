/*
 * Polls the bag frame's weapon table until an active item with the configured id appears, then
 * advances the guide through RunProcess. SetListenerData configures a polling helper with
 * OnCheckItemId as the test and OnFindItemSuccess as the result, using the interval read just
 * before it. StartListener starts that helper, and the found item object is then available through
 * GetListenerData("findObj").
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 监听背包物品使能状态.
/// 注意：由于需要查找ScrollView中的子对象，所以会有开场时间.
/// </summary>
public class GuideListener_EnableBagItem : GuideListener_Base
{
	private int _nCheckItemId = 0;
	private GameObject _goSingleItem = null;
	private MonoBehaviour _monoHanger;
	/// <summary>
	/// Polling interval in milliseconds, converted to seconds for the helper, e.g. the default 300
	/// becomes 0.3.
	/// </summary>
	private int _nInternal = 300;	// ms

	private GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

	public override void Clear ()
	{
		base.Clear ();

		_nCheckItemId = 0;
		_monoHanger = null;
		_nInternal = 300;

		_listenerUpdate.Clear();
	}

	/// <summary>
	/// 参数如下:
	///			1. string("itemId")-int 需要监听的物品Id
	///			2. string("internal")-int 监测间隔...
	///			3. string("monoHanger")-MonoBehaviour 挂接监听器协程对象
	/// 该监听器监听到满足条件时返回背包中找到的物品对象 ("findObj" key)
	/// </summary>
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		if(!ToolsUseful.GetTableParam<int>(tableParam, "itemId", ref _nCheckItemId))
		{
			Debug.LogError("<color=red>[Error]</color>---你牛逼，没有 itemId");
		}

		if(!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogError("<color=red>[Error]</color>---monoHanger 啊 喂 ！");
		}

		ToolsUseful.GetTableParam<int>(tableParam, "internal", ref _nInternal);

		// Configured even if itemId or monoHanger was missing, since those cases only log an
		// error.
		_listenerUpdate.SetListenerData(
			_monoHanger, 
			OnCheckItemId,
			OnFindItemSuccess,
			true,
			_nInternal / 1000.0f);

		return this;
	}
	
	public override bool CheckNow()
	{
		if(OnCheckItemId()) return true;

		return false;
	}
	
	public override object GetListenerData(string strKey)
	{
		if(strKey == "findObj")
		{
			return _goSingleItem;
		}
		
		return base.GetListenerData(strKey);
	}
	
	public override void StartListener()
	{
		base.StartListener();
		
		_listenerUpdate.StartListener();
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenEnableBagItem,
			ToolsUseful.Hash(
				"itemId", config.nParam1,
				"internal", config.nParam2,
				"monoHanger", (MonoBehaviour)extraData));
	}

	private bool OnCheckItemId()
	{
		// No frame registered under ID_BAGFRAME yields false, so polling simply continues.
		IFrame frameTemp = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BAGFRAME);
		if(frameTemp == null)
		{
			return false;
		}
		
		BagFrame bagFrame = (BagFrame)frameTemp;
		
		for(int i = 0; i < bagFrame.weaponTable_UItalbe.transform.childCount; i++)
		{
			SingleItem_Bag item = bagFrame.weaponTable_UItalbe.transform.GetChild(i).GetComponent<SingleItem_Bag>();
			// Children without SingleItem_Bag, or inactive in the hierarchy, are skipped; the
			// first matching child is stored for GetListenerData and ends the search.
			if(item == null || !item.gameObject.activeInHierarchy)
				continue;
			
			if(item.ItemId == _nCheckItemId)
			{
				_goSingleItem = item.gameObject;
				return true;
			}
		}

		return false;
	}
	
	private void OnFindItemSuccess()
	{
		RunProcess();
	}
}
