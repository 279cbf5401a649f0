/*
 * Builds the endless-mode entry screen and starts a run. OnLoad fills the top three leaderboard
 * slots from PlayerInfo.billBoardList, the player's best and last scores, the entry cost, and one
 * SingleEndlessItem per endless-mode item config. It then subscribes to player item changes so
 * that a bought random item plays its animation. Starting a game subscribes AfterStartGame to the
 * endless start network event before sending the request; the reply copies the hero team into
 * global data, deducts the entry cost and loads the Loading scene. Clicking a leaderboard slot
 * requests that player's details, which are shown as a tooltip when the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using ClientProvider;
using sysaria;

/// <summary>
/// 无尽模式入口
/// </summary>
public class EndlessEntryFrame : IFrame
{
	public UIGrid itemGrid;
	/// <summary>
	/// Template instantiated once under itemGrid for each endless-mode item config in OnLoad.
	/// </summary>
	public GameObject singleItem;
	
	/// <summary>
	/// Shop id passed to FrameRandomShop by OnBnClickShop; set in the Inspector, 3 by default.
	/// </summary>
	public int _nShopId = 3;
	public int _nOpenRankId = 201;
	
	public UILabel firstNameLb;
	public UILabel secondNameLb;
	public UILabel thirdNameLb;
	public UISprite firstIcon;
	public UISprite secondIcon;
	public UISprite thirdIcon;
	public UISprite firstIconframe;
	public UISprite secondIconframe;
	public UISprite thirdIconframe;
	public UILabel myBestScoreLb;
	public UILabel myBestBillLb;
	public UILabel lastBScoreLb;
	public UILabel lastBBillLb;
	public UILabel enterCost;
	
	public Elem_EndlessEntryRandomItemShow _randomItemShow;
	
	/// <summary>
	/// Rows created by OnLoad, in the order UseItemConfig.dic enumerates its entries.
	/// </summary>
	private List<GameObject> singleItemList = new List<GameObject>();
	
	// Use this for initialization
	public override void OnLoad ()
	{
		base.OnLoad();
		
		// Each of the three slots is filled only when the list has more entries than the slot
		// index; with an empty list all three names are blank and their frames are hidden. Head
		// icon and frame sprites load asynchronously through IconSet and are applied in
		// PlayerIconLoaded.
		if( PlayerInfo.Instance().billBoardList.Count > 0 ){
			firstIconframe.gameObject.SetActive( true );	
			firstNameLb.text = "" + PlayerInfo.Instance().billBoardList[0].nick;
			IconSet.Instance().FindAtlasBySpriteName( HeadIcon.dic[(int)PlayerInfo.Instance().billBoardList[0].headimg].iconCircleName, firstIcon, PlayerIconLoaded );
			IconSet.Instance().FindAtlasBySpriteName( HeadFrame.dic[(int)PlayerInfo.Instance().billBoardList[0].headframe].frameFileName, firstIconframe, PlayerIconLoaded );
		}else{
			firstNameLb.text = string.Empty;
			firstIconframe.gameObject.SetActive( false );
		}		
		
		if( PlayerInfo.Instance().billBoardList.Count > 1 ){
			secondIconframe.gameObject.SetActive( true );	
			secondNameLb.text = "" + PlayerInfo.Instance().billBoardList[1].nick;
			IconSet.Instance().FindAtlasBySpriteName( HeadIcon.dic[(int)PlayerInfo.Instance().billBoardList[1].headimg].iconCircleName, secondIcon, PlayerIconLoaded );
			IconSet.Instance().FindAtlasBySpriteName( HeadFrame.dic[(int)PlayerInfo.Instance().billBoardList[1].headframe].frameFileName, secondIconframe, PlayerIconLoaded );
		}else{
			secondNameLb.text = string.Empty;
			secondIconframe.gameObject.SetActive( false );
		}
		
		if( PlayerInfo.Instance().billBoardList.Count > 2 ){
			thirdIconframe.gameObject.SetActive( true );	
			thirdNameLb.text = "" + PlayerInfo.Instance().billBoardList[2].nick;
			IconSet.Instance().FindAtlasBySpriteName( HeadIcon.dic[(int)PlayerInfo.Instance().billBoardList[2].headimg].iconCircleName, thirdIcon, PlayerIconLoaded );
			IconSet.Instance().FindAtlasBySpriteName( HeadFrame.dic[(int)PlayerInfo.Instance().billBoardList[2].headframe].frameFileName, thirdIconframe, PlayerIconLoaded );
		}else{
			thirdNameLb.text = string.Empty;
			thirdIconframe.gameObject.SetActive( false );
		}
		
		myBestScoreLb.text = string.Empty + PlayerInfo.Instance().myBestScore;
		myBestBillLb.text = string.Empty + PlayerInfo.Instance().myBestBill;
		lastBScoreLb.text = string.Empty + PlayerInfo.Instance().lastBScore;
		lastBBillLb.text = string.Empty  + PlayerInfo.Instance().lastBBill;
		
		// The entry cost comes from GameDefine entry 22, the same value AfterStartGame deducts.
		enterCost.text = string.Empty + GameDefine.dic[22].defineNum[0];
		
		//根据无尽Item配置表生成无尽itemGameObject
		foreach(KeyValuePair<int, UseItemConfig> uiConfig in UseItemConfig.dic)
		{
			// Only configs with unlimitedMode equal to 1 get a row; any other value is skipped.
			if(uiConfig.Value.unlimitedMode == 1)
			{
				GameObject tmp = NGUITools.AddChild(itemGrid.gameObject, singleItem);
				tmp.GetComponent<SingleEndlessItem>().InitItem(uiConfig.Value.itemId);
				tmp.SetActive(true);
                singleItemList.Add(tmp);
			}
		}
		// Reposition runs once, after all rows are added, so the grid lays them out together.
		itemGrid.Reposition();
		
		//随机道具
		_randomItemShow.Init( PlayerInfo.Instance().GetCurPlayerRandomItem() );
		
		// OnDestroy removes this handler with a new delegate instance, which still matches because
		// delegates compare by target and method.
		PlayerInfo.Instance().player_Item_Change_Event += new PlayerInfo.INTDELEGATE(_event_eventOnPlayerItemChange);
	}
	
	void OnDestroy() {
		PlayerInfo.Instance().player_Item_Change_Event -= new PlayerInfo.INTDELEGATE( _event_eventOnPlayerItemChange );
	}
	
	/// <summary>
	/// 开始游戏
	/// </summary>
	public void OnClickStartGame()
	{
		//判断英雄队伍是否为空，为空则提示并返回
        if(HeroInfo.Instance().isHeroTeamIsEmpty())
		{
			MessageBox.instance.ShowMessage( "英雄队伍不能为空！" ,2f);
			return;
		}
		
		// Removing before adding keeps exactly one AfterStartGame subscription, even if the button
		// is pressed again before the reply.
		CopyInfo.Instance()._event.Start_Endless_Network_Event -= AfterStartGame;
		CopyInfo.Instance()._event.Start_Endless_Network_Event += AfterStartGame;
		CopyInfo.Instance().StartEndlessReq();
	}
	
	/// <summary>
	/// Runs on the endless start reply and unsubscribes first, so one request leads to one scene
	/// load.
	/// </summary>
	private void AfterStartGame()
	{
		CopyInfo.Instance()._event.Start_Endless_Network_Event -= AfterStartGame;
		// Team slots holding 0 are skipped; every other hero id is appended to the global
		// HeroIDList.
		for(int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
		{
			if(HeroInfo.Instance().heroTeamIDList[i] != 0)
			{
				PublicHolder.Instance.GlobalData.HeroIDList.Add(HeroInfo.Instance().heroTeamIDList[i]);
			}
		}

        CopyInfo.Instance().isEndlessMode = true;
        Hide();
        // Deducts the entry cost locally by adding its negative to resource 4; for a cost of 50
        // this is AddResource(4, -50).
        BankInfo.Instance().AddResource(4, (int)(-GameDefine.dic[22].defineNum[0]));
		CommonUIManager.Instance.CollectFrame();
		PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";	
		PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;
		Application.LoadLevel("Loading");
		ObjectPool.Instance().Clear();
	}

	private void PlayerIconLoaded( UIAtlas atlas, string spriteName, UISprite sprite )
	{
		// A null atlas hides the sprite's object; otherwise the object is shown and its atlas and
		// sprite name are set.
		if(null == atlas) {
			sprite.gameObject.SetActive( false );
			return ;
		}
		
		sprite.gameObject.SetActive( true );
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}
	
	// 玩家详细信息查看
	public void GetFirstPlayerDetailInfo()
	{
		// Each slot getter checks the list length, so clicking an empty slot does nothing.
		if ( PlayerInfo.Instance().billBoardList.Count > 0 )
		{
			OnBnClickShowDetailInfo( (int)PlayerInfo.Instance().billBoardList[0].playerid );
		}
	}
	
	public void GetSecondPlayerDetailInfo()
	{
		if ( PlayerInfo.Instance().billBoardList.Count > 1 )
		{
			OnBnClickShowDetailInfo( (int)PlayerInfo.Instance().billBoardList[1].playerid );
		}
	}
	
	public void GetThirdPlayerDetailInfo()
	{
		if ( PlayerInfo.Instance().billBoardList.Count > 2 )
		{
			OnBnClickShowDetailInfo( (int)PlayerInfo.Instance().billBoardList[2].playerid );
		}
	}
	
	private Vector3 _posTipShow = Vector3.zero;
	/// <summary>
	/// Requests full details for a leaderboard player, ignoring an id of 0. The mouse position is
	/// stored here so the tooltip appears where the click happened once the reply arrives.
	/// </summary>
	private void OnBnClickShowDetailInfo( int nPlayerId )
	{
		if ( 0 == nPlayerId )
		{
			return ;
		}
		RankListManager.Instance._event._eventOngainViewPlayerDetailInfo += _event__eventOngainViewPlayerDetailInfo;
		_posTipShow = Input.mousePosition;
		RankListManager.Instance.Req_GainRankPlayerDetail( nPlayerId, view_detailinfo_type.VIEW_DETAILINFO_TYPE_REAL_ULIMIT );
	}
	
	void _event__eventOngainViewPlayerDetailInfo (player_view_detailinfo_resp info)
	{
		// Unsubscribes before showing the tooltip, so this frame handles each reply once.
		RankListManager.Instance._event._eventOngainViewPlayerDetailInfo -= _event__eventOngainViewPlayerDetailInfo;
		ToolTipManager.instance.ShowTooltips_RankDetail_UL( _posTipShow, 201, info );
	}
	
	public void OnBnClickShop(){
		FrameRandomShop.OpenRandomShop( _nShopId, true, ID_FRAME.ID_ENDLESSENTRY );
	}
	
	public void OnBnClickHelp(){
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEENDLESSHELP);
	}
	
	public void OnBnClickRank( int nRankId )
	{
		FrameRankList.ShowFrameRankList( nRankId );
	}
	
	public void _event_eventOnPlayerItemChange( int nItemId )
	{
		// Only items whose mode is RandomItem trigger the buy animation on the random item
		// display; other item changes are ignored here.
		if ( PlayerInfo.Instance().playerItemsDic[ nItemId ].itemMode == UseItemUnlimitMode.RandomItem )
		{
			_randomItemShow.PlayBuyAnim( nItemId );
		}
	}
}
