/*
 * Sends the typed code to VIPManager.Req_ActivationCode on exchange; close only hides the frame.
 */
using UnityEngine;

/// <summary>
/// 兑换码
/// </summary>
public class FrameActivationCode : IFrame {
	
	public UIInput _input;

	public void OnClickExchangeBtn()
	{
		string str = _input.value;
		if(str == null)
			return;
		
		VIPManager.Instance.Req_ActivationCode(str);
	}
	
	public void OnClickCloseBtn()
	{
		Hide();
	}
}
