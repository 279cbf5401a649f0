/*
 * A warning popup showing localized title and content by key. The static ShowNormalWarningFrame
 * shows the frame before initializing it, and closing also hides the second black background.
 */
using UnityEngine;

public class NormalWarningFrame : IFrame 
{
	public UILocalize title_UIlocalize;
	public UILocalize content_UIlocalize;

	public void InitFrame(string _titleKey,string _contentKey)
	{
		title_UIlocalize.key = _titleKey;
		// Turning the object off and on lets UILocalize apply the new key when it is enabled
		// again.
		title_UIlocalize.gameObject.SetActive(false);
		title_UIlocalize.gameObject.SetActive(true);

		content_UIlocalize.key = _contentKey;
		content_UIlocalize.gameObject.SetActive(false);
		content_UIlocalize.gameObject.SetActive(true);
	}

	public void OnClickClose()
	{
		Hide();
		CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
	}

	public static void ShowNormalWarningFrame(string strTitleKey,string strContentKey)
	{
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_NORMALWARNING);
		
		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_NORMALWARNING);
		if(null != frame)
		{
			NormalWarningFrame _normlWarningFrame = frame as NormalWarningFrame;
			_normlWarningFrame.InitFrame(strTitleKey,strContentKey);
		}
	}
}
