/*
 * Runs a five-tab category bar for the item-making frame. Each click handler resets every tab to
 * the unselected look, highlights its own tab, re-lays out the table, and then passes the choice
 * on to MakeItemBuildingFrame. The five handlers differ only in their tab index (0 to 4) and in
 * the frame method they call. The parallel arrays are indexed together, so each array must hold at
 * least btnGap.Length entries and never fewer than five.
 */
using UnityEngine;

public class Elem_MakeBuildingBtnManager : MonoBehaviour
{
	/// <summary>
	/// Parallel arrays: entry i in each array belongs to the same tab, where tab 0 belongs to the
	/// first handler and tab 4 to the last.
	/// </summary>
	public UISprite[] btns_UIsprite;
	public UILabel[] btnTexts_UIlabel;
	public GameObject[] btnGap;
	public GameObject[] btnBG;
	public UITable btnTable_UITable;
	public MakeItemBuildingFrame makeItemBuildingFrame;
    /// <summary>
    /// Text colour for unselected tabs; the selected tab uses white text with no shadow instead.
    /// </summary>
    public Color btnTextColor;

	//科技
	public void OnClickTecBtn()
	{		
		// Every tab is reset first, so only the clicked tab ends up highlighted, whichever tab was
		// selected before.
		for(int i=0;i<btnGap.Length;i++)
		{
			btns_UIsprite[i].spriteName="Button05UnChoosen";
			btnBG[i].gameObject.SetActive(false);
			btnGap[i].gameObject.SetActive(false);
			#region UI_2016/8/30/11:14
			btnTexts_UIlabel[i].effectStyle =UILabel.Effect.Shadow;
			btnTexts_UIlabel[i].color = btnTextColor;
			#endregion
		}
		btns_UIsprite[0].spriteName="Button05Choosen";
		#region UI_2016/8/30/11:14
		btnTexts_UIlabel[0].effectStyle =UILabel.Effect.None;
		btnTexts_UIlabel[0].color = Color.white;
		#endregion
		btnBG[0].gameObject.SetActive(true);
		btnGap[0].gameObject.SetActive(true);
		// Reposition runs after the gap and background objects change state, so the table lays out
		// its children against their new active states.
		btnTable_UITable.Reposition();
		makeItemBuildingFrame.OnClickTecBtn();
	}
	//药剂
	public void OnClickRelBtn()
	{
		for(int i=0;i<btnGap.Length;i++)
		{
			btns_UIsprite[i].spriteName="Button05UnChoosen";
			btnBG[i].gameObject.SetActive(false);
			btnGap[i].gameObject.SetActive(false);
			#region UI_2016/8/30/11:14
			btnTexts_UIlabel[i].effectStyle =UILabel.Effect.Shadow;
			btnTexts_UIlabel[i].color = btnTextColor;
			#endregion
		}
		btns_UIsprite[1].spriteName="Button05Choosen";
		#region UI_2016/8/30/11:14
		btnTexts_UIlabel[1].effectStyle =UILabel.Effect.None;
		btnTexts_UIlabel[1].color = Color.white;
		#endregion
		btnBG[1].gameObject.SetActive(true);
		btnGap[1].gameObject.SetActive(true);
		btnTable_UITable.Reposition();
		// The same reset-then-highlight sequence as the first handler, using tab index 1.
		makeItemBuildingFrame.OnClickRelBtn();
	}
	//魔法药剂
	public void OnClickMagBtn()
	{
		for(int i=0;i<btnGap.Length;i++)
		{
			btns_UIsprite[i].spriteName="Button05UnChoosen";
			btnBG[i].gameObject.SetActive(false);
			btnGap[i].gameObject.SetActive(false);
			#region UI_2016/8/30/11:14
			btnTexts_UIlabel[i].effectStyle =UILabel.Effect.Shadow;
			btnTexts_UIlabel[i].color = btnTextColor;
			#endregion
		}
		btns_UIsprite[2].spriteName="Button05Choosen";
		#region UI_2016/8/30/11:14
		btnTexts_UIlabel[2].effectStyle =UILabel.Effect.None;
		btnTexts_UIlabel[2].color = Color.white;
		#endregion
		btnBG[2].gameObject.SetActive(true);
		btnGap[2].gameObject.SetActive(true);
		btnTable_UITable.Reposition();
		makeItemBuildingFrame.OnClickMagBtn();
	}
	//消耗品
	public void OnClickConBtn()
	{
		for(int i=0;i<btnGap.Length;i++)
		{
			btns_UIsprite[i].spriteName="Button05UnChoosen";
			btnBG[i].gameObject.SetActive(false);
			btnGap[i].gameObject.SetActive(false);
			#region UI_2016/8/30/11:14
			btnTexts_UIlabel[i].effectStyle =UILabel.Effect.Shadow;
			btnTexts_UIlabel[i].color = btnTextColor;
			#endregion
		}
		btns_UIsprite[3].spriteName="Button05Choosen";
		#region UI_2016/8/30/11:14
		btnTexts_UIlabel[3].effectStyle =UILabel.Effect.None;
		btnTexts_UIlabel[3].color = Color.white;
		#endregion
		btnBG[3].gameObject.SetActive(true);
		btnGap[3].gameObject.SetActive(true);
		btnTable_UITable.Reposition();
		makeItemBuildingFrame.OnClickConsumeBtn();
	}
	//其他
	public void OnClickOtherBtn()
	{
		for(int i=0;i<btnGap.Length;i++)
		{
			btns_UIsprite[i].spriteName="Button05UnChoosen";
			btnBG[i].gameObject.SetActive(false);
			btnGap[i].gameObject.SetActive(false);
			#region UI_2016/8/30/11:14
			btnTexts_UIlabel[i].effectStyle =UILabel.Effect.Shadow;
			btnTexts_UIlabel[i].color = btnTextColor;
			#endregion
		}
		btns_UIsprite[4].spriteName="Button05Choosen";
		#region UI_2016/8/30/11:14
		btnTexts_UIlabel[4].effectStyle =UILabel.Effect.None;
		btnTexts_UIlabel[4].color = Color.white;
		#endregion
		btnBG[4].gameObject.SetActive(true);
		btnGap[4].gameObject.SetActive(true);
		btnTable_UITable.Reposition();
		// This is the last tab, index 4, so the arrays need at least five entries for this handler
		// to run.
		makeItemBuildingFrame.OnClickOtherBtn();
	}
}
