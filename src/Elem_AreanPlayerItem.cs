/*
 * Shows one arena opponent row and handles its two buttons. Init stores the opponent's id and
 * fight status for later clicks. The challenge button runs a chain of local checks and sends
 * ArenaManager.Req_AgainstPlayer only when all of them pass. The head button requests the
 * opponent's details from RankListManager and shows them in a tooltip when the reply event fires.
 */
using UnityEngine;
using sysaria;

public class Elem_AreanPlayerItem : UIControl_ListItemBase
{
    public Elem_HeroIconCircle _heroIcon;
    public UILabel _lbLv;
    public UILabel _lbName;
    public Elem_AttrShowLine _attrRank;
    public Elem_AttrShowLine _attrPower;
    public Transform _trChallengeCD;
    public Transform _trChallengeTime;

    private int _nPlayerId;
    /// <summary>
    /// A value of ARENA_FIGHT_TYPE_BEEN means this opponent is already being challenged, and it
    /// blocks the challenge button.
    /// </summary>
    private arena_fight_type _nIsBeFighted;

    /// <summary>
    /// The screen position is captured at the head click so the tooltip opens where the player
    /// clicked, even though the reply arrives later.
    /// </summary>
    private Vector3 _posTipShow = Vector3.zero;

    public void Init(int nPlayerId, int nLv, int nHeadId, int nHeadFrameId, string strName, int nPower, int nRank, arena_fight_type nIsBeFighted)
    {
        _nPlayerId = nPlayerId;
        _lbLv.text = nLv.ToString();
        _heroIcon.Init(nHeadId, nHeadFrameId);
        _lbName.text = strName;
        _attrPower.SetValue(nPower.ToString(), false);
        _attrRank.SetValue(nRank.ToString(), false);
        _nIsBeFighted = nIsBeFighted;
    }

    public void OnBnClickChallenge()
    {
        // 只有布阵的时候才可以挑战
        bool bIsArrayNotEmpty = false;
        // Scans every slot of the player's attack lineup; a single slot holding an id above zero
        // is enough to allow a challenge.
        int nSeqCount = BattleSeqMgr.Instance[BattleSeqType.PlayerBattleSeq].SeqCount();
        for (int i = 0; i < nSeqCount; i++)
        {
            bIsArrayNotEmpty |= BattleSeqMgr.Instance[BattleSeqType.PlayerBattleSeq][i] > 0;
        }

        // The checks run in a fixed order, so the player sees only the first failing reason: empty
        // lineup, opponent busy, no attempts left, then cooldown.
        if (!bIsArrayNotEmpty)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_shezhizhandouzhenxing"), 2f);
            return;
        }
        if (_nIsBeFighted == arena_fight_type.ARENA_FIGHT_TYPE_BEEN)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_zhengzaibeitiaozhan"), 2f);
            return;
        }
        // 次数不足
        if (ArenaManager.Instance.CurCanChallengeTime <= 0)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_tiaozhancishubuzu"), 2f);
            if (_trChallengeTime != null)
            {
                // Shakes the remaining-attempts display by 0.01 units on x and y for 0.2 seconds
                // to point at why the challenge was refused.
                iTween.ShakePosition(_trChallengeTime.gameObject, (Vector3.right + Vector3.up) * 0.01f, 0.2f);
            }
            return;
        }
        // CD中
        if (ArenaManager.Instance.GetCurLeftChallengeCDSec() > 0)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_zaitiaozhancdzhong"), 2f);
            if (_trChallengeCD != null)
            {
                iTween.ShakePosition(_trChallengeCD.gameObject, (Vector3.right + Vector3.up) * 0.01f, 0.2f);
            }
            return;
        }

        ArenaManager.Instance.Req_AgainstPlayer(_nPlayerId);
    }

    public void OnBnClickHead()
    {
        // The handler is added before the request is sent so it is in place when the reply event
        // is raised; it removes itself when it runs.
        RankListManager.Instance._event._eventOngainViewPlayerDetailInfo += _event__eventOngainViewPlayerDetailInfo;
		_posTipShow = Input.mousePosition;
		RankListManager.Instance.Req_GainRankPlayerDetail(_nPlayerId, view_detailinfo_type.VIEW_DETAILINFO_TYPE_ARENA_REAL);
    }

    private void _event__eventOngainViewPlayerDetailInfo(player_view_detailinfo_resp info)
    {
        RankListManager.Instance._event._eventOngainViewPlayerDetailInfo -= _event__eventOngainViewPlayerDetailInfo;
        ToolTipManager.instance.ShowTooltips_RankDetail_UL(_posTipShow, 301, info);
    }
}
