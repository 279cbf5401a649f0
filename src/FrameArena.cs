/*
 * Arena screen that refreshes from ArenaManager replies. OnLoad subscribes to the arena init,
 * challenge start and VIP clear-PVP-times events before requesting init info, and OnDestroy
 * removes all three. The init reply activates the frame and runs Init, which initialises the three
 * panels and shows the player's rank. Clearing PVP times reruns Init, and a challenge start reply
 * hides the frame.
 */
using UnityEngine;

public class FrameArena : IFrame {

    public Elem_ArenaLeft _left;
    public Elem_ArenaRightCenter _rightCenter;
    public Elem_ArenaRightBottom _rightBottom;
	public Elem_AttrShowLine	_attrRank;
	public int _nAwardShopId = 1;
	
	public override void OnLoad()
	{
		base.OnLoad();
		
		ArenaManager.Instance._event._eventOnGainStartArenaChallengeResp += _event__eventOnGainStartArenaChallengeResp;
		ArenaManager.Instance._event._eventOnGainArenaInitInfo += _event__eventOnGainArenaInitInfo;
		
		ArenaManager.Instance.Req_AreaInitInfo();
		
		VIPManager.Instance._event._eventOnClearPVPTimesResp += _event__eventOnClearPVPTimesResp;
	}
	
	void OnDestroy()
    {
        ArenaManager.Instance._event._eventOnGainArenaInitInfo -= _event__eventOnGainArenaInitInfo;
		ArenaManager.Instance._event._eventOnGainStartArenaChallengeResp -= _event__eventOnGainStartArenaChallengeResp;
		VIPManager.Instance._event._eventOnClearPVPTimesResp -= _event__eventOnClearPVPTimesResp;
    }

	public void Init(){
    	_left.Init();
        _rightBottom.Init();
        _rightCenter.Init();
		// A rank of 0 or below shows the text for the localization key "weirubang" in place of a
		// number.
		int nRank = ArenaManager.Instance.MyRank;
		if ( nRank <= 0 ){
			_attrRank.SetExtraValueWithoutValue( Localization.Get( "weirubang" ) );
		}
		else
		{
			_attrRank.SetValueWithoutExtraValue( ArenaManager.Instance.MyRank.ToString(), false );
		}
	}

	public void OnBnClickAttackRecord()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEARENARECORDLIST);
    }

    public void OnBnClickRank()
	{
		FrameRankList.ShowFrameRankList( 301 );
	}
	
	public void OnBnClickHelp()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPVPHELP);
	}
	
	void _event__eventOnGainArenaInitInfo ()
	{
		gameObject.SetActive(true);
    	Init();
	}
	
	void _event__eventOnGainStartArenaChallengeResp ()
	{
		Hide();
	}
	
	void _event__eventOnClearPVPTimesResp ()
	{
		Init();
	}

    public void OnBnClickBack()
    {
        Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_MAINFRAME);

    }
	
}
