/*
 * Shows a dialog by id when the listener starts and advances the guide through ActionRunProcess
 * once DialogFrame invokes the completion callback; CheckNow always returns false, so the step is
 * never satisfied up front.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 引导监听类型：对话结束
/// </summary>
public class GuideListener_DialogEnd : GuideListener_Base
{
	/// <summary>
	/// -1 marks no dialog set; Clear restores it.
	/// </summary>
	private int _nDialogId = -1;

	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);
		if(!ToolsUseful.GetTableParam<int>(tableParam, "id", ref _nDialogId))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---必须指定 id");
			return this;
		}

		return this;
	}

	public override bool CheckNow()
	{
		return false;
	}
	
	public override void StartListener()
	{
		base.StartListener();

		DialogFrame.ShowDialog(_nDialogId, delegate(){
			ActionRunProcess();
		});
	}

	public override void Clear()
	{
		base.Clear();
		_nDialogId = -1;
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenDialogEnd,
			ToolsUseful.Hash(
				"id", config.nParam1));
	}

	/// <summary>
	/// 参数传入方式版本
	/// </summary>
	/// <param name="actionRunProcess"></param>
	/// <param name="bIsOneShot"></param>
	/// <param name="nDialogId"></param>
	/// <returns></returns>
	public GuideListener_Base SetListenerData(int nDialogId, System.Action actionRunProcess, bool bIsOneShot)
	{
		// This overload sets the id directly instead of reading the "id" key from a table.
		base.SetListenerData(actionRunProcess, bIsOneShot);

		_nDialogId = nDialogId;

		return this;
	}
}
