/*
 * Quantity picker frame: the count is kept in step between the input field and the add, subtract
 * and max buttons, capped at the maximum from InitFrame. On confirm it is handed to the caller's
 * callback.
 */
using UnityEngine;

public class ItemChooseNumFrame : IFrame 
{
	public UIInput numInput_UIinput;
	
	private int mMaxNum;
	private int mChooseNum;
		
	public delegate void INTDELEGATE(int _num);
	public INTDELEGATE On_Click_Event;
	
	public override void OnLoad()
	{
		base.OnLoad();
        // Registered once on load; typed text then flows through OnInputChange.
        EventDelegate.Add(numInput_UIinput.onChange, new EventDelegate.Callback(OnInputChange));
	}
	
	public void InitFrame(int _maxNum,INTDELEGATE _On_Click_Event = null)
	{
		mMaxNum = _maxNum;
		mChooseNum = 1;
		numInput_UIinput.value = mChooseNum.ToString();
		
		On_Click_Event = null;
		On_Click_Event = _On_Click_Event;
	}
	
	public void OnClickConfirmBtn()
	{
		if(mChooseNum > mMaxNum)
			return;
		
		Hide();
		
		if(On_Click_Event != null)
			On_Click_Event(mChooseNum);
	}
	
	public void OnClickCloseBtn()
	{
		Hide();
	}
	
	private void OnInputChange()
	{
		// Clearing the field sets the count to 0; typing 9 with a maximum of 5 resets both the
		// count and the field to 5.
		if (string.IsNullOrEmpty(UIInput.current.value))
		{
			mChooseNum = 0;
			numInput_UIinput.value = string.Empty;
		}
		else
		{
			mChooseNum = System.Convert.ToInt32(UIInput.current.value);
			if(mChooseNum > mMaxNum)
			{
				mChooseNum = mMaxNum;
				numInput_UIinput.value = mMaxNum.ToString();
			}
		}
	}
	
	public void OnBnClickMax()
	{
		mChooseNum = mMaxNum;
		numInput_UIinput.value = mChooseNum.ToString();
	}
	
	public void OnBnClickAdd()
	{
		mChooseNum = Mathf.Min(mChooseNum + 1, mMaxNum);
		numInput_UIinput.value  =mChooseNum.ToString();
	}
	
	public void OnBnClickSub()
	{
		// Subtract stops at 1, although clearing the field can leave the count at 0.
		mChooseNum  = Mathf.Max(mChooseNum - 1, 1);
		numInput_UIinput.value = mChooseNum.ToString();
	}
}
