/*
 * Holds a wait time for a delay step, set directly together with the callback and one-shot flag.
 * GenerateSeqData instead passes the config's nParam1 under the key "delay".
 */
using UnityEngine;

public class GuideListener_UpdateTimer : GuideListener_Base
{
	/*
	 负责监听：Update函数超时
	 超时则通知下一步
	 */
	private int _nWaitTime = 0;

	/// <summary>
	/// nWait is stored as the wait time.
	/// </summary>
	public GuideListener_Base SetListenerData(System.Action actionRunProcess, bool bIsOneShot, int nWait)
	{
		base.SetListenerData(actionRunProcess, bIsOneShot);
		_nWaitTime = nWait;
		return this;
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenTimeDelay, ToolsUseful.Hash("delay", config.nParam1));
	}
}
