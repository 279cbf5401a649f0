/*
 * Fills a level-up popup with BaseLevel config looked up by level minus one. It shows the old and
 * new level, before and after values of levelTipHero and levelTipBuilding, the target item, and
 * localized texts. Up to four shown reward items are added to the list. Any of them that
 * FrameExhibitShow reports as needing exhibition are passed on, with a filter that matches ids in
 * lstAddItem.
 */
using System;
using System.Collections.Generic;
using sysaria;

public class FramePlayerLevelUp : IFrame
{
    public UILabel _lbPre0;
    public UILabel _lbAfter0;

    public UILabel _lbPre1;
    public UILabel _lbAfter1;

    public UILabel _lbPre2;
    public UILabel _lbAfter2;

    public UILabel _lbDesc;
    public UILabel _lbRemainder;
    public UILabel _Read;
    public UIControl_List _lstItem;
    public SingleItem _prefabItem;
    public SingleItem _item;

    /// <summary>
    /// lstShowItem may be null, in which case the reward list and exhibition are skipped.
    /// lstAddItem is read only inside the exhibition filter.
    /// </summary>
    public void Init(int nCurLv, int nLastLv, List<itemdata> lstShowItem, List<itemdata> lstAddItem)
    {
        // The check uses the same key as the lookup, nCurLv - 1.
        if (!BaseLevel.dic.ContainsKey(nCurLv - 1))
        {
            UnityEngine.Debug.LogWarning(nCurLv + " 不存在！！");            
            return;
        }
        int nCurId = nCurLv - 1;
        int nLastId = nLastLv - 1;
        BaseLevel curLvConfig = BaseLevel.dic[nCurId];
        // When nLastLv is 1, the key is 0, so there is no previous config and both "before" labels
        // show "1". Any other nLastLv must have nLastLv - 1 present in BaseLevel.dic, because the
        // indexer is used unchecked.
        BaseLevel lastLvConfig = nLastId != 0 ? BaseLevel.dic[nLastId] : null;

        _lbPre0.text = nLastLv.ToString();
        _lbAfter0.text = nCurLv.ToString();
        _lbPre1.text = lastLvConfig != null ? lastLvConfig.levelTipHero.ToString() : "1";
        _lbAfter1.text = curLvConfig.levelTipHero.ToString();
        _lbPre2.text = lastLvConfig != null ? lastLvConfig.levelTipBuilding.ToString() : "1";
        _lbAfter2.text = curLvConfig.levelTipBuilding.ToString();

        _item.InitItem(curLvConfig.levelTargetItem, 1);
        _lbRemainder.text = Localization.Get(curLvConfig.levelTargetDesc);
        _Read.text = Localization.Get(curLvConfig.levelDesc);
        if (lstShowItem != null)
        {
            // Capped at four. For example, with 6 items only the first 4 are shown and checked for
            // exhibition.
            int nItemCnt = Math.Min(lstShowItem.Count, 4);

            List<int> lstItemNeedExhibit = new List<int>();
            for (int i = 0; i < nItemCnt; ++i)
            {
                _lstItem.CreateAndAddItem(_prefabItem, (UIControl_ListItemBase item) =>
                {
                    SingleItem singleItem = (SingleItem)item;
                    singleItem.InitItem((int)lstShowItem[i].itemid, (int)lstShowItem[i].itemnum);
                });
                if (FrameExhibitShow.CheckItemIsNeedExhibit((int)lstShowItem[i].itemid))
                    lstItemNeedExhibit.Add((int)lstShowItem[i].itemid);
            }

            if (lstItemNeedExhibit.Count > 0)
            {
                // The filter returns true when actionParam4 equals the itemid of any entry in
                // lstAddItem.
                FrameExhibitShow.ShowExhibitFrame(lstItemNeedExhibit, (ActionConfig actionConfig) =>
                {
                    for (int i = 0; i < lstAddItem.Count; ++i)
                    {
                        if ((int)lstAddItem[i].itemid == actionConfig.actionParam4)
                            return true;
                    }
                    return false;
                });
            }
        }


    }

    public void OnBnClickClose()
    {
        UnityEngine.Debug.Log("OnBnClickCLose");
        Hide();
    }
}
