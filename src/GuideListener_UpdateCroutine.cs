/*
 * Runs a condition check on a coroutine hosted by a given MonoBehaviour, waiting a fixed interval
 * before each check. When the check passes, it calls the step's process. The interval is counted
 * either in scaled time through WaitForSeconds or against Time.realtimeSinceStartup when time
 * scale is ignored. A run id is bumped by each start and each Clear. After its wait, an older
 * coroutine compares that id with its own and exits, so it does not check again once it is stale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuideListener_UpdateCroutine : GuideListener_Base
{
	/*
	 负责监听：某个条件发生
	 条件发生则通知下一步
	 */
	private System.Func<bool> _funcCheck;	//检查函数
	private System.Func<bool> _funcBreak;   //用来检查是否中断
	private MonoBehaviour _monoRunCroutine = null;
	private float _fDelayTime = 0;
	private bool _bIgnoreTimeScale = false;
	private bool _bClearBreak = false;  //当清除的时候将运行中的协同打断
	private int _nRunId = 0;    //每次启动或清除递增，旧协同发现不一致即退出

	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);
		ToolsUseful.GetTableParam<bool>(tableParam, "ignoreTimeScale", ref _bIgnoreTimeScale);

		if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoRunCroutine))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---必须指定运行协同的go");
			return this;
		}

		ToolsUseful.GetTableParam<float>(tableParam, "interval", ref _fDelayTime);

		if (!ToolsUseful.GetTableParam<System.Func<bool>>(tableParam, "funcCheck", ref _funcCheck))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---必须指定检测函数funcCheck");
			return this;
		}

		ToolsUseful.GetTableParam<System.Func<bool>>(tableParam, "funcBreak", ref _funcBreak);

		return this;
	}

	public override bool CheckNow()
	{
		if (_funcCheck())
		{
			return true;
		}
		return false;
	}
	public override void StartListener()
	{
		base.StartListener();

		_bClearBreak = false;
		_nRunId++;
		// Needs a configured hanger; the coroutine receives the new run id to compare against
		// later.
		_monoRunCroutine.StartCoroutine(OnCroutineUpdate(_nRunId));
	}

	public GuideListener_Base SetListenerData(
		MonoBehaviour		goMono, 
		System.Func<bool>	funcCheck,
		System.Action		actionProcess, 
		bool				bIsOneShot		= true, 
		float				fInterval		= 1f,
		System.Func<bool>	funcBreak		= null, 
		bool				bIgnoreTimeScale = false)
	{
		base.SetListenerData(actionProcess, bIsOneShot);

		_monoRunCroutine	= goMono;
		_funcCheck			= funcCheck;
		_fDelayTime			= fInterval;
		_funcBreak			= funcBreak;
		_bIgnoreTimeScale	= bIgnoreTimeScale;

		return this;
	}
	private IEnumerator OnCroutineUpdate(int nRunId)
	{
		float nStartTime = 0;
		while (true)
		{
			if (_bClearBreak)
			{
				_bClearBreak = false;
				yield break;
			}
			// WaitForSeconds follows Time.timeScale, so with a scale of 0 the wait does not
			// finish. The real-time branch keeps counting during such pauses.
			if (!_bIgnoreTimeScale)
			{
				yield return new WaitForSeconds(_fDelayTime);
			}
			else
			{
				nStartTime = Time.realtimeSinceStartup;
				while (true)
				{
					if ((Time.realtimeSinceStartup - nStartTime) >= _fDelayTime)
					{
						break;
					}
					yield return null;
				}   
			}
			if (nRunId != _nRunId)
			{
				yield break;
			}
			// A true break test clears the listener and ends the loop without running the process.
			if (null != _funcBreak && _funcBreak())
			{
				Clear();
				break;
			}
			if (null != _funcCheck)
			{
				if (_funcCheck())
				{
					RunProcess();
					// With one-shot off, the loop keeps checking and can run the process again on
					// later passes.
					if (IsOneShot)
					{
						break;
					}
				}
			}
			else
			{
				break;
			}
		}
		_bClearBreak = false;
	}

	public override void Clear()
	{
		base.Clear();
		// Bumping the id makes any running coroutine exit after its current wait.
		_nRunId++;
		if (null != _monoRunCroutine)
		{
			_bClearBreak = true;
		}
		_monoRunCroutine	= null;
		_funcCheck			= null;
		_funcBreak			= null;
		_fDelayTime			= 0;
		_bIgnoreTimeScale	= false;
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenUpdateCroutine, ToolsUseful.Hash(
			"monoHanger", (MonoBehaviour)extraData, "interval", (float)config.nParam1 / 1000f));
	}
}
