/*
 * Fills a hidden award popup with one resource row per item in the task award response, plus an
 * experience row when experience is granted, then rewinds the scroll view; the popup starts
 * inactive and closing only deactivates it.
 */
using UnityEngine;

public class Elem_TaskAwardWnd : UIControl_ListItemBase
{
	public UIControl_List _lstRes;
	public Elem_ResLine _prefabRes;
    public UIScrollView _scrollView;

	void Awake()
	{
		this.gameObject.SetActive(false);
	}

	public void InitShow(sysaria.player_receive_task_award_resp awardInfo)
	{
		this._lstRes.ResetContent();
		for(int i = 0;i < awardInfo.itemvect.Count ;i++)
		{
			this._lstRes.CreateAndAddItem(this._prefabRes, delegate(UIControl_ListItemBase item) {
				Elem_ResLine line = (Elem_ResLine)item;
				line.InitSet_Item((int)awardInfo.itemvect[i].itemid, (int)awardInfo.itemvect[i].itemnum);
			});
		}

		// Experience is listed after all items, and only when it is positive.
		if(awardInfo.awardexp > 0)
		{
			this._lstRes.CreateAndAddItem(this._prefabRes, delegate(UIControl_ListItemBase item) {
				Elem_ResLine line = (Elem_ResLine)item;
				line.InitSet_Item(998998998, (int)awardInfo.awardexp);
			});

		}

        this._scrollView.ResetPosition();
	}

	public void OnBnClickClose()
	{
        this.gameObject.SetActive(false);
	}
}
