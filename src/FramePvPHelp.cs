/*
 * Arena help screen. It finds the RankAward band that contains the current rank and shows that
 * band's gift prizes, the best rank, and reward rows for RankAward ids 1 to 5, followed by a
 * trailing placeholder row. OnLoad loads RankAward if it is empty and initializes from
 * ArenaManager's ranks. ShowPvPHelp opens the frame and initializes it with the caller's ranks.
 */
using System;
using sysaria;

public class FramePvPHelp : IFrame
{
    public UILabel _lbTop;
    public Elem_PvPHelpResList _topResList;
    public Elem_AttrShowLine _attrRankBest;
    public UIControl_List _lstRes;
    public Elem_PvPHelpAwardPrefab _prefabResList;

    public override void OnLoad()
    {
        base.OnLoad();
        if( RankAward.dic.Count == 0 )
            RankAward.load();
        Init( ArenaManager.Instance.MyRank, ArenaManager.Instance.MyBestRank );
    }

    public static void ShowPvPHelp( int nCurRank, int nBestRank )
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPVPHELP, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPVPHELP);
        if( frame != null )
        {
            FramePvPHelp helpFrame = (FramePvPHelp)frame;
            helpFrame.Init( nCurRank, nBestRank );
        }
    }

    public void Init( int nCurRank, int nBestRank )
    {
        // -1 means no band was found. A rank of 0 or less skips the search. Bands are inclusive on
        // both ends and the first match in dictionary order wins. For example, a band of 11 to 20
        // matches rank 15.
        int nMyRankConfigId = -1;
        if( nCurRank > 0 )
        {
            foreach( var it in RankAward.dic )
            {
                if( nCurRank >= it.Value.rank[0] && nCurRank <= it.Value.rank[1] )
                {
                    nMyRankConfigId = it.Key;
                    break;
                }
            }
        }

        if( nMyRankConfigId == -1 )
        {
            // Without a band, shows the localized no-ranking text and hides the top reward list.
            _lbTop.text = Localization.Get("tishi_pvphelp_topmeiyoupaiming");
            _topResList.gameObject.SetActive( false );
        }
        else
        {
            _topResList.gameObject.SetActive( true );
            // The format arguments are the current rank, then the band's low and high bounds.
            _lbTop.text = String.Format( Localization.Get("tishi_pvphelp_top"), nCurRank, RankAward.dic[nMyRankConfigId].rank[0], RankAward.dic[nMyRankConfigId].rank[1] );

            if( GiftConfig.dic.ContainsKey(RankAward.dic[nMyRankConfigId].rankAwardGift) )
            {
                int nGiftId = RankAward.dic[nMyRankConfigId].rankAwardGift;
                // Passes a flat array of id/count pairs for the first three prizes, so the gift
                // must have at least three of each. If the gift id isn't in GiftConfig, the top
                // list is shown but not re-initialized.
                _topResList.Init( 
                    new int[]{ GiftConfig.dic[nGiftId].GiftPrizeID[0],  GiftConfig.dic[nGiftId].GiftPrizeNum[0],
                    GiftConfig.dic[nGiftId].GiftPrizeID[1],  GiftConfig.dic[nGiftId].GiftPrizeNum[1],
                    GiftConfig.dic[nGiftId].GiftPrizeID[2],  GiftConfig.dic[nGiftId].GiftPrizeNum[2] } );
            }
        }

        _attrRankBest.SetValue( nBestRank.ToString(), false );

        _lstRes.ResetContent();
        // RankAward.dic must contain ids 1 to 5. A tier whose gift is missing from GiftConfig gets
        // no row. nId and giftId are copied into per-iteration locals so each callback sees its
        // own tier.
        for( int i = 1; i <= 5; ++i )
        {
            if( GiftConfig.dic.ContainsKey(RankAward.dic[i].rankAwardGift) )
            {
                int nId = i;
                int giftId = RankAward.dic[i].rankAwardGift;
                _lstRes.CreateAndAddItem( _prefabResList, (UIControl_ListItemBase item) =>
                {
                    Elem_PvPHelpAwardPrefab itemAwardPrefab = (Elem_PvPHelpAwardPrefab)item;
                    itemAwardPrefab.Init( nId, new int[]{ GiftConfig.dic[giftId].GiftPrizeID[0],  GiftConfig.dic[giftId].GiftPrizeNum[0],
                    GiftConfig.dic[giftId].GiftPrizeID[1],  GiftConfig.dic[giftId].GiftPrizeNum[1],
                    GiftConfig.dic[giftId].GiftPrizeID[2],  GiftConfig.dic[giftId].GiftPrizeNum[2] });
                } );
            }
        }
        // Always appends a final row that uses RandomSet with an ellipsis text.
        _lstRes.CreateAndAddItem( _prefabResList, (UIControl_ListItemBase item) =>
        {
            Elem_PvPHelpAwardPrefab itemAwardPrefab = (Elem_PvPHelpAwardPrefab)item;
            itemAwardPrefab.RandomSet("… …");
        } );
    }

    public void OnBnClickClose()
    {
        Hide();
    }
}
