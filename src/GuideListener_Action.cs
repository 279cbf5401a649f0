/*
 * Runs a one-off guide step. The hashtable-based SetListenerData stores the action type and the
 * parameter table. StartListener then looks up the matching action object in ActionsMgr, runs it
 * with that table, and calls RunProcess straight away without waiting for any event. ActionsMgr
 * maps each GuideListenerActionType to a single action instance and is filled by Init, which this
 * class calls only from Clear, so action types resolve only after Clear has run at least once.
 * Actions read their inputs from the keys strParam1, strParam2 and nParam2, which GenerateSeqData
 * fills from the sequence config.
 */
using System.Collections;
using System.Collections.Generic;
using ResourceManager;
using UnityEngine;

/// <summary>
/// 引导监听类型：执行Action。
/// 各种要素比较杂,写成一个类型。
/// </summary>
public class GuideListener_Action : GuideListener_Base
{
	/// <summary>
	/// Base for every action; the default Run does nothing, and each subclass calls it before doing
	/// its own work.
	/// </summary>
	public class GuideListenerActionBase
	{
		public virtual void Run(Hashtable hashParam = null)
		{
		}
	}

	/// <summary>
	/// Registry that keeps one shared action object per GuideListenerActionType, so state held by
	/// an action, such as Action_CreatePrefab's fields, lives as long as this manager.
	/// </summary>
	public class ActionsMgr
	{
		private Dictionary<GuideListenerActionType, GuideListenerActionBase> _dict
			= new Dictionary<GuideListenerActionType, GuideListenerActionBase>();

		public void Init()
		{
			// The empty-check makes repeated Init calls harmless; without it the second Clear
			// would call Dictionary.Add with an existing key and throw ArgumentException.
			if(_dict.Count == 0)
			{
				_dict.Add(GuideListenerActionType.PauseGameScene, new Action_PauseGame());
				_dict.Add(GuideListenerActionType.PlayGameScene, new Action_PlayGame());
				_dict.Add(GuideListenerActionType.DiableJumpBtn, new Action_DisableJumpBtn());
				_dict.Add(GuideListenerActionType.EnableJumpBtn, new Action_EnableJumpBtn());
				_dict.Add(GuideListenerActionType.DisableFireBtn, new Action_DisableFireBtn());
				_dict.Add(GuideListenerActionType.EnableFireBtn, new Action_EnableFireBtn());
				_dict.Add(GuideListenerActionType.CompnentSwitch, new Action_ComponentSwitch());
				_dict.Add(GuideListenerActionType.GlobalMask, new Action_GlobalMask());
				_dict.Add(GuideListenerActionType.CreatePrefab, new Action_CreatePrefab());
				_dict.Add(GuideListenerActionType.DestroyGameObject, new Action_DestroyGameObject());
				_dict.Add(GuideListenerActionType.DebugLog, new Action_DebugLog());
			}
		}

		public GuideListenerActionBase GetAction(GuideListenerActionType eType)
		{
			// Returns null for any type not added in Init, including None, and for every type if
			// Init has not run yet.
			if(_dict.ContainsKey(eType))
			{
				return _dict[eType];
			}

			return null;
		}
	}

	private GuideListenerActionType _actionType = GuideListenerActionType.None;
	private MonoBehaviour _monoHanger;
	/// <summary>
	/// Passed unchanged to the action's Run, so it is where the actions read strParam1, strParam2
	/// and nParam2 from.
	/// </summary>
	private Hashtable _tableParam;

	private ActionsMgr _actionMgr = new ActionsMgr();

	/// <summary>
	/// 使用传入参数进行初始化.
	/// 所有的参数均使用strKey-object的形式经HashTable传入
	/// 参数如下:
	///		1. string("action")-GuideListenerActionType----必须指定
	///		2. string("monoHanger")-MonoBehaviour----有些动作是协程执行 需要宿主. 
	///		3. 其他....
	/// </summary>
	/// <param name="tableParam"></param>
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		// 获取 action
		if(!ToolsUseful.GetTableParam<GuideListenerActionType>(tableParam, "action", ref _actionType))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---没有指定action, 大丈夫？");
		}

		// 获取监听对象
		// 有些操作必须要求宿主
		ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger);

		// Kept whole because the keys an action needs differ per action type and are only read
		// when it runs.
		_tableParam = tableParam;

		return this;
	}

	public override void Clear()
	{
		base.Clear();

		_monoHanger = null;
		_actionType = GuideListenerActionType.None;

		// Besides resetting state, this is what fills the action registry; see ActionsMgr.Init.
		_actionMgr.Init();
	}

	public override void StartListener()
	{
		base.StartListener();

		// GetAction returns null when the action type is None or unregistered, and the run is then
		// skipped so RunProcess is still reached.
		GuideListenerActionBase action = _actionMgr.GetAction(_actionType);
		if(action != null)
		{
			action.Run(_tableParam);
		}

		// 所有的动作做完即可。 不用监听.
		RunProcess();
	}
	
	public override bool CheckNow()
	{
		// Always satisfied, since the work happens in StartListener rather than by waiting for a
		// condition.
		return true;
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		// Maps config.nParam1 to the action type and passes nParam2, strParam1 and strParam2 under
		// their own names for the actions to read.
		return new GuideListenerSeqData(GuideListenerType.ListenDoAction,
			ToolsUseful.Hash(
				"action", config.nParam1,
				"nParam2", config.nParam2,
				"strParam1", config.strParam1,
				"strParam2", config.strParam2));
	}

	/// <summary>
	/// 参数传入方式版本
	/// </summary>
	/// <param name="actionRunProcess"></param>
	/// <param name="bIsOneShot"></param>
	/// <param name="actionType"></param>
	/// <param name="monoHanger"></param>
	/// <returns></returns>
	public GuideListener_Base SetListenerData(System.Action actionRunProcess, bool bIsOneShot, GuideListenerActionType actionType, MonoBehaviour monoHanger)
	{
		// This overload leaves _tableParam as it was, so actions get the table from an earlier
		// hashtable-based setup, or null if there was none, in which case the actions that check
		// for null return without doing anything.
		base.SetListenerData(actionRunProcess, bIsOneShot);

		_actionType = actionType;
		_monoHanger = monoHanger;

		return this;
	}

	//********************************************************
	// 各种动作
	//********************************************************
	public class Action_PauseGame : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			Debug.Log("Action_PauseGame");
			base.Run(hashParam);

			GameManager.Instance.GamePause();
		}
	}

	public class Action_PlayGame : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			Debug.Log("Action_PlayGame");
			base.Run(hashParam);

			GameManager.Instance.CancelPause();
		}
	}

	public class Action_DisableJumpBtn : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);

			// Only warns when no frame is registered under ID_BATTLEFRAME; the explicit cast below
			// throws InvalidCastException if that frame is not a BattleFrame. The other three
			// button actions follow the same pattern.
			IFrame frameTemp = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
			if(frameTemp == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---当前找不到BattleFrame!!!!!");
				return;
			}

			BattleFrame battleFrame = (BattleFrame)frameTemp;
			battleFrame.EnableJumpBtn(false);
		}
	}

	public class Action_EnableJumpBtn : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);
			
			IFrame frameTemp = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
			if(frameTemp == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---当前找不到BattleFrame!!!!!");
				return;
			}
			
			BattleFrame battleFrame = (BattleFrame)frameTemp;
			battleFrame.EnableJumpBtn(true);
		}
	}

	public class Action_DisableFireBtn : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);

			IFrame frameTemp = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
			if(frameTemp == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---当前找不到BattleFrame!!!!!");
				return;
			}
			
			BattleFrame battleFrame = (BattleFrame)frameTemp;
			battleFrame.EnableFireBtn(false);
		}
	}

	public class Action_EnableFireBtn : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);
			
			IFrame frameTemp = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
			if(frameTemp == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---当前找不到BattleFrame!!!!!");
				return;
			}
			
			BattleFrame battleFrame = (BattleFrame)frameTemp;
			battleFrame.EnableFireBtn(true);
		}
	}
	
	public class Action_ComponentSwitch : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);

			if(hashParam == null) return;

			// 获取关注的gameobject（通过名称）
			string strFindGameObject = string.Empty;
			if(!ToolsUseful.GetTableParam<string>(hashParam, "strParam1", ref strFindGameObject))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_DisableComponent need strParam1 key !!!!");
				return;
			}
			
			
			// 获取组件类型
			string[] arrComponentTypes = new string[]{string.Empty};
			// strParam2 is read as an array of component type names, each looked up on the found
			// object with the string overload of GetComponent.
			if(!ToolsUseful.GetTableParam<string[]>(hashParam, "strParam2", ref arrComponentTypes))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_DisableComponent need strParam2 key !!!!");
				return;
			}


			// 去掉或者使能
			int nDisableOrEnabel = 0;
			// nParam2 chooses the state: 0 disables every listed component and any other value
			// enables it, e.g. 1 turns them on.
			if(!ToolsUseful.GetTableParam<int>(hashParam, "nParam2", ref nDisableOrEnabel))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_DisableComponent need nParam2 key !!!!");
				return;
			}

			// GameObject.Find matches by name or hierarchy path and only returns active objects,
			// so a target that is currently inactive is reported as not found.
			GameObject go = GameObject.Find(strFindGameObject);
			if(go == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_DisableComponent 找不到对象：" + strFindGameObject);
				return;
			}


			for(int i = 0; i < arrComponentTypes.Length; i++)
			{
				Component com = go.GetComponent(arrComponentTypes[i]);
				if(com == null)
				{
					// Type names with no matching component on the object are skipped without a
					// warning.
					continue;
				}
				
				Behaviour beh = com as Behaviour;
				if(beh != null)
				{
					beh.enabled = ((nDisableOrEnabel == 0) ? false : true);
				}
				else
				{
					// Components that are not Behaviours have no enabled flag of their own; only a
					// request for exactly "Collider" is handled, through the object's collider,
					// and other such types are left unchanged.
					if(arrComponentTypes[i].CompareTo("Collider") == 0)
					{
						com.collider.enabled = ((nDisableOrEnabel == 0) ? false : true);
					}
				}
			}
		}
	}

	/// <summary>
	/// 使用公用完全的挡屏.
	/// 内部时间值：ms
	/// </summary>
	public class Action_GlobalMask : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);

			if(hashParam == null) return;

			// 获取挡屏时间
			int nMaskingInternal = 0;
			if(!ToolsUseful.GetTableParam<int>(hashParam, "nParam2", ref nMaskingInternal))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_GlobalMask 需要参数 nParam2 ！！！");
				return;
			}

			// nParam2 is a duration in milliseconds, divided by 1000 for PlayMask, e.g. 1500
			// becomes 1.5 seconds.
			CommonUIManager.Instance.commonFrame.GlobalMask.PlayMask(nMaskingInternal / 1000.0f, true);
		}
	}

	/// <summary>
	/// 创建Prefab
	/// </summary>
	public class Action_CreatePrefab : GuideListenerActionBase
	{
		/// <summary>
		/// Stored on the shared action instance because OnLoadPrefab reads them when the resource
		/// manager invokes it, so a callback uses whatever the most recent Run stored.
		/// </summary>
		private bool _bUsePool;
		private Transform _trParent = null;

		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);
			
			if(hashParam == null) return;

			string strParentObjectName = string.Empty;
			if(!ToolsUseful.GetTableParam<string>(hashParam, "strParam1", ref strParentObjectName))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_CreatePrefab 需要 strParam1");
				return;
			}

			// Reset each run so a missing parent does not reuse the previous run's parent; the
			// object is then created at the scene root.
			_trParent = null;
			GameObject goParent = GameObject.Find(strParentObjectName);
			if(goParent == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_CreatePrefab 找不到对象: " 
				                 + strParentObjectName 
				                 + ", 创建的对象不会有父对象了"
				                 );
			}
			else
			{
				_trParent = goParent.transform;
			}
			
			string[] arrPrefabPath = new string[]{string.Empty};
			if(!ToolsUseful.GetTableParam<string[]>(hashParam, "strParam2", ref arrPrefabPath))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_CreatePrefab 需要 strParam2 来获取prefab路径");
				return;
			}

			if(arrPrefabPath.Length == 0)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---设置一下prefab路径会死啊");
				return;
			}

			int nUsePool = 0;
			if(!ToolsUseful.GetTableParam<int>(hashParam, "nParam2", ref nUsePool))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_CreatePrefab 创建默认不通过内存池！！！");
			}

			_bUsePool = (nUsePool != 0);



			// Only the first entry of strParam2 is loaded; nParam2 of 0 selects the plain load
			// request and any other value the object-pool request.
			if(!_bUsePool)
			{
				ResourceManager.MyResMgr.AddRequest(
					arrPrefabPath[0], 
					string.Empty,
					new ResourceManager.RequestDelegate(OnLoadPrefab), 
					null);
			}
			else
			{
				ResourceManager.MyResMgr.AddRequestObjPool(
					arrPrefabPath[0], 
					string.Empty,
					new ResourceManager.RequestDelegate(OnLoadPrefab),
					null);
			}
		}

		/// <summary>
		/// With the pool, the delivered object is taken as a ready GameObject and only activated;
		/// otherwise the asset is instantiated at the world origin. Either way it is then parented
		/// to _trParent and reset to local position zero and scale one, which with no parent places
		/// it at the world origin.
		/// </summary>
		private void OnLoadPrefab(Object assert, object arg)
		{
			GameObject goNew = null;
			
			if(_bUsePool)
			{
				goNew = (GameObject)assert;
				goNew.SetActive(true);
			}
			else
			{
				goNew = Object.Instantiate(assert, Vector3.zero, Quaternion.identity) as GameObject;
			}
			
			goNew.transform.parent = _trParent;
			
			goNew.transform.localPosition = Vector3.zero;
			goNew.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// 销毁gameobject
	/// </summary>
	public class Action_DestroyGameObject : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);
			
			if(hashParam == null) return;

			// 获取需要销毁的对象
			string strDestroyObjectName = string.Empty;
			if(!ToolsUseful.GetTableParam<string>(hashParam, "strParam1", ref strDestroyObjectName))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_DestroyGameObjec strParam1 没有值，所以啥也没有做");
				return;
			}

			// 获取是否通过内存池销毁
			int nUsePool = 0;
			// Like CreatePrefab, the pool flag comes from nParam2.
			if(!ToolsUseful.GetTableParam<int>(hashParam, "nParam2", ref nUsePool))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---Action_DestroyGameObjec 默认不使用内存池销毁");
			}

			// Unlike the other actions, a missing target returns without any warning.
			GameObject goDestroy = GameObject.Find(strDestroyObjectName);
			if(goDestroy == null)
			{
				return;
			}

			// 0 uses Object.Destroy; any other value hands the object to ObjectPool.DestroyObject
			// with a delay of 0.
			if(nUsePool == 0)
			{
				Object.Destroy(goDestroy);
			}
			else
			{
				ObjectPool.Instance().DestroyObject(goDestroy, 0.0f);
			}
		}
	}

	/// <summary>
	/// 只为debug添加.
	/// </summary>
	public class Action_DebugLog : GuideListenerActionBase
	{
		public override void Run(Hashtable hashParam = null)
		{
			base.Run(hashParam);
			
			// 获取debug信息
			string strDebugMsg = string.Empty;
			// The read result is ignored, so the log line is written even when strParam1 is
			// absent.
			ToolsUseful.GetTableParam<string>(hashParam, "strParam1", ref strDebugMsg);

			// Wraps the strParam1 text between colour-tagged markers in the console output.
			Debug.Log("["
			       + "<color=red>###</color>"
			       + "<color=green>GuideDebug:</color>" + strDebugMsg
			       + "<color=red>###</color>"
			       + "]"
		           );
		}
	}
}
