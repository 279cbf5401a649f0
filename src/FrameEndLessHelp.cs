/*
 * Shows the endless-mode reward help. It loads the prize table if it is empty, then finds the
 * entry whose rankRequire range holds the player's best result. The top line shows that entry's
 * range and the first three prizes of its gift. A list below shows the gifts of entries 1 to 5,
 * followed by a placeholder row.
 */
using UnityEngine;
using System.Collections.Generic;

public class FrameEndLessHelp : IFrame {
    public UILabel _lbTop;
    public Elem_PvPHelpResList _topResList;
    public UIControl_List _lstRes;
    public Elem_PvPHelpAwardPrefab _prefabResList;

    public override void OnLoad() {
        base.OnLoad();
        if (prizeOfUnlimitedMode.dic.Count == 0) {
            prizeOfUnlimitedMode.load();
        }
        Init(PlayerInfo.Instance().myBestBill);
    }

    public void Init(int nCurRank)
    {
        // A rank of 0 or less skips the search. nTopId stays -1 when no range matches, and the
        // first match in dictionary order wins.
        int nTopId = -1;
        if (nCurRank > 0)
        {
            foreach (KeyValuePair<int, prizeOfUnlimitedMode> kvp in prizeOfUnlimitedMode.dic)
            {
                // Both ends of the range are inclusive: for rankRequire [11, 20], ranks 11 and 20
                // both match.
                if (nCurRank >= kvp.Value.rankRequire[0] && nCurRank <= kvp.Value.rankRequire[1])
                {
                    nTopId = kvp.Key;
                    break;
                }
            }
        }
        
        if (nTopId == -1)
        {
            _lbTop.text = Localization.Get("tishi_unlimithelp_topmeiyoupaiming");
            _topResList.gameObject.SetActive(false);
        }
        else
        {
            _topResList.gameObject.SetActive(true);
            _lbTop.text = string.Format(Localization.Get("tishi_unlimithelp_top"), nCurRank, prizeOfUnlimitedMode.dic[nTopId].rankRequire[0], prizeOfUnlimitedMode.dic[nTopId].rankRequire[1]);
            // If the matching entry's gift is missing from GiftConfig, the reward line is
            // activated but not initialised.
            if (GiftConfig.dic.ContainsKey(prizeOfUnlimitedMode.dic[nTopId].giftId))
            {
                int nGiftId = prizeOfUnlimitedMode.dic[nTopId].giftId;
                _topResList.Init(GiftConfig.dic[nGiftId].GiftPrizeID[0], GiftConfig.dic[nGiftId].GiftPrizeNum[0],
                    GiftConfig.dic[nGiftId].GiftPrizeID[1], GiftConfig.dic[nGiftId].GiftPrizeNum[1],
                    GiftConfig.dic[nGiftId].GiftPrizeID[2], GiftConfig.dic[nGiftId].GiftPrizeNum[2]
                    );
            }
        }
        _lstRes.ResetContent();
        // Keys 1 to 5 must exist in prizeOfUnlimitedMode.dic, or the indexer throws. Entries whose
        // gift is not in GiftConfig are skipped without adding a row.
        for (int i = 1; i <= 5; i++)
        {
            if (GiftConfig.dic.ContainsKey(prizeOfUnlimitedMode.dic[i].giftId))
            {
                int nGiftId = prizeOfUnlimitedMode.dic[i].giftId;
                _lstRes.CreateAndAddItem(_prefabResList, (item) =>
                {
                    Elem_PvPHelpAwardPrefab helpAward = (Elem_PvPHelpAwardPrefab)item;
                    helpAward.Init(
                        i,
                        GiftConfig.dic[nGiftId].GiftPrizeID[0], GiftConfig.dic[nGiftId].GiftPrizeNum[0],
                        GiftConfig.dic[nGiftId].GiftPrizeID[1], GiftConfig.dic[nGiftId].GiftPrizeNum[1],
                        GiftConfig.dic[nGiftId].GiftPrizeID[2], GiftConfig.dic[nGiftId].GiftPrizeNum[2]
                        );
                }
                );
            }
        }

        // Always ends the list with one placeholder row, filled by RandomSet with an ellipsis
        // text.
        _lstRes.CreateAndAddItem(_prefabResList, (item) =>
        {
            Elem_PvPHelpAwardPrefab helpAward = (Elem_PvPHelpAwardPrefab)item;
            helpAward.RandomSet("… …");
        }
        );
    }

    public void OnBnClickClose()
    {
        Hide();
    }

}
