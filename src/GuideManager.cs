/*
 * Drives the tutorial guide as a scene singleton. It loads the GuideSequence table on Awake,
 * initialises the listener event manager on Start and updates the listener sequence each frame.
 * RunSeq turns a step index into the id of its first sequence entry and starts the sequence with a
 * callback that, in normal mode, reports the step as complete. After a successful report the index
 * advances, and UpdateSeqIndex either starts the next step or, when no entry exists, clears the
 * table and removes the component. Editor mode blocks that server path, and RunSeqByEditor runs a
 * step from inspector data instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuideManager : MonoBehaviour
{
	private static GuideManager _Instance = null;
	public static GuideManager Instance
	{
        get
        {
            return _Instance;
        }
    }

	public bool bEditorMode = false; 
	private int _nCurStepIndex = -1;
	/// <summary>
	/// Step 3 starts at sequence id 3000.
	/// </summary>
	public const int GuidIndexToGuidSeqIdScale = 1000; //步骤转成对应SEQid要乘的倍数
	private int _nCurSeqId = -1;	//当前开始的序列ID -1是无效ID

	private GuideListenerEventManager _listerEventManager = new GuideListenerEventManager();
	private GuideListenerSequence _listenerSeq = new GuideListenerSequence();
	public GuideListenerEventManager listenerEventManager
	{
		get { return _listerEventManager; }
	}
	public GuideListenerSequence ListenerSequence
	{
		get { return _listenerSeq; }
	}

	public int GetCurRunStep
	{
		get { return _nCurStepIndex; }
	}
	public int GetCurRunSeqId
	{
		get { return _listenerSeq.CurRunSeqId; }
	}

	void Awake()
	{
		_Instance = this;
		GuideSequence.load();
	}

	void Start()
	{
		_listerEventManager.Init();
		if (bEditorMode)
		{
			Debug.LogWarning("<color=red>[Warning]注意，注意，注意，当前新手引导为编辑器模式，请确认，请确认，请确认！！！！</color>", this);
		}
	}

	void Update()
	{
		_listenerSeq.Update();
	}

	public void RunSeq(int nIndex)
	{
		if (bEditorMode)
		{
			return;
		}
		// A negative index ends guiding: the table is cleared and this component destroyed.
		if (nIndex < 0)
		{
			ClearGuideData();
			return;
		}
		// Leftover event data from the previous step is cleared before the new sequence is set up.
		_Instance.listenerEventManager.ClearEventData();
		_nCurStepIndex = nIndex;
		if (_nCurStepIndex == -1)
		{
			return;
		}
		_nCurSeqId = _nCurStepIndex * GuidIndexToGuidSeqIdScale;

		_listenerSeq.Init(_nCurSeqId, _listerEventManager, this, ()=>
			{
				if (bEditorMode)
				{
					Debug.Log("<color=yellow>[ToDo]</color>---编辑器模式：引导索引" + _nCurStepIndex + "完成");
				}
				else
				{
					Debug.LogWarning("<color=orange>[Warning]</color>---新手引导" + _nCurStepIndex + "完成，发送协议");
					Req_CompleteCurGuideIndex();
				}
			}
		);
	}

	public void SkipCur()
	{
		if (!bEditorMode)
		{
			Req_CompleteCurGuideIndex();
		}
	}

	public void UpdateSeqIndex(int nIndex)
	{
		// Index 0 is treated as step 1.
		if (0 == nIndex)
		{
			nIndex = 1;
		}
		_nCurStepIndex = nIndex;
		if (!bEditorMode)
		{
			// When the next step has no first entry, for example 4000 after step 3, the index
			// becomes -1 and RunSeq below clears the guide.
			if(!GuideSequence.dic.ContainsKey(_nCurStepIndex * GuidIndexToGuidSeqIdScale))
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---找不到引导ID："+ _nCurStepIndex * GuidIndexToGuidSeqIdScale+", 是不是引导已经结束了？？");
				_nCurStepIndex = -1;
			}
		}
		RunSeq(_nCurStepIndex);

	}

	private void ClearGuideData()
	{
		GuideSequence.dic.Clear();
		Destroy(this);
	}
	#region Guide On Editor Mode
	public void RunSeqByEditor(int nStepIndex, List<GuideSeqDataMonoForEditor> lstEditorData)
	{
		_Instance.listenerEventManager.ClearEventData();
		_nCurStepIndex = nStepIndex;
		if (_nCurStepIndex == -1)
		{
			return;
		}
		_nCurSeqId = _nCurStepIndex * GuidIndexToGuidSeqIdScale;
		
		// Runs whatever bEditorMode is set to; the callback only logs and never reports to the
		// server.
		_listenerSeq.InitByEditor(_nCurSeqId, _listerEventManager, Instance, lstEditorData, () =>
			{
				Debug.LogWarning("<color=red>[哈哈—哈哈哈哈哈哈哈哈哈哈哈—哈哈]</color>");
				Debug.Log("<color=green>[____—炫炫炫—(:嘚瑟:)—耀耀耀—____]</color>");
				Debug.Log("<color=yellow>|_##—炫炫炫—:)成功(:—耀耀耀—##_|</color>");
				Debug.Log("<color=orange>|_OO—炫炫炫—):功成:(—耀耀耀—OO_|</color>---");
				Debug.Log("<color=blue>[____—炫炫炫—:(嘚瑟):—耀耀耀—____]</color>---");
				Debug.LogWarning("<color=red>[哈哈—哈哈哈哈哈哈哈哈哈哈哈—哈哈]</color>");
			}
		);
	}
	#endregion
	#region NetWork Send/Received

	/// <summary>
	/// 完成当前的引导
	/// </summary>
	public void Req_CompleteCurGuideIndex()
	{
		// Without a heartbeat the client reconnects first and continues in the callback; otherwise
		// it continues at once with success.
		if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_CompleteCurGuideIndex);
		}
		else
		{
			OnConnect2Server_CompleteCurGuideIndex(true);
		}
	}
	private void OnConnect2Server_CompleteCurGuideIndex(bool isSuccess)
	{
		// The step counter advances only when the report goes out, so a retry reports the same step.
		if (isSuccess)
		{
			// Trace: finishing step 2 sends 3 to the server, then UpdateSeqIndex starts step 3.
			_nCurStepIndex++;
			ClientProvider.ClientAssistant.Instance().ReqCompleteCurGuideIndex((uint)PlayerInfo.Instance().playerId, _nCurStepIndex, true);
			UpdateSeqIndex(_nCurStepIndex);
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
		}
		
	}
	#endregion NetWork
}

/// <summary>
/// Inspector-editable description of one sequence entry that converts to and from a GuideSequence.
/// </summary>
[System.Serializable]
public class GuideSeqDataMonoForEditor
{
	public GuideListenerType	_eType				= GuideListenerType.None;
	private GameObject				_goTarget			= null;
	public int		_nParam1			= 0;
	public int		_nParam2			= 0;
	public int		_nParam3			= 0;
	public int[]	_nParam4			= new int[1]{0,};
	public string	_strParam1			= string.Empty;
	public string[] _strParam2			= new string[1]{string.Empty,};



	public GameObject	goTarget
	{
		get { return _goTarget; }
		set
		{
			_goTarget = value;
			// Setting the target rewrites _strParam1 with the path generated from its transform.
			ToolsUseful.GenerateItemTreePath(_goTarget.transform, ref _strParam1, null);
		}
	}
	public void Reset()
	{
		_nParam1		= 0;
		_nParam2		= 0;
		_nParam3		= 0;
		_nParam4		= new int[1] { 0, };
		_strParam2		= new string[1] { string.Empty, };
		_strParam1		= string.Empty;
	}
	public void SetSequenceData(GuideSequence config)
	{
		_eType			= (GuideListenerType)config.listenerType;
		_nParam1		= config.nParam1;
		_nParam2		= config.nParam2;
		_nParam3		= config.nParam3;
		_nParam4		= config.nParam4;
		_strParam1		= config.strParam1;
		_strParam2		= config.strParam2;
	}
	public GuideSequence GenerateGuideSeqConfig(int nSeqId)
	{
		GuideSequence cfg		= new GuideSequence();
        cfg.seqId               = nSeqId;
        cfg.nParam1             = 0;
        cfg.nParam2             = 0;
        cfg.nParam3             = 0;
        cfg.nParam4             = new int[1] { 0, };
        cfg.strParam1           = "0";
        cfg.strParam2           = new string[1] { string.Empty, };
        cfg.listenerType        = (int)_eType;

		// Enable-object entries keep the path and include flag with a fixed 300 ms interval.
		// Coroutine entries keep only that interval. Other types copy every parameter. The 300 is
		// also written back to _nParam1.
		switch (_eType)
		{
			case GuideListenerType.None:
				break;
			case GuideListenerType.ListenEnableGameobject:
				cfg.strParam1   = _strParam1;
				_nParam1		= 300;
				cfg.nParam1     = _nParam1;
				cfg.nParam2     = _nParam2;
				break;
			case GuideListenerType.ListenUpdateCroutine:
				_nParam1		= 300;
				cfg.nParam1		= _nParam1;
				break;
			default:
				cfg.nParam1     = _nParam1;
				cfg.nParam2     = _nParam2;
				cfg.nParam3     = _nParam3;
				cfg.strParam1   = _strParam1;
				cfg.nParam4     = _nParam4;
				cfg.strParam2   = _strParam2;
				break;
		}
		return cfg;
	}

}
