/*
 * Fills a tooltip with six lines of endless-mode score breakdown: five component scores, each with
 * its share of the total as a percent, and the total itself with an optional bonus percent from
 * UnlimitedModeMgr.
 */
using UnityEngine;

/// <summary>
/// 无尽的详细分数数据展示 -— ToolTip
/// </summary>
public class ToolTip_EndlessDetailScore : BaseToolTip
{
    public Elem_AttrShowLine[] _attrScores;

    public void SetData(int nTotal, int nScoreKillMonster, int nScoreKillCombat,
        int nScoreKillBoss, int nScoreItemPickup, int nScoreDistance)
    {
        // Indexes 0 to 5 are written below, so with fewer lines the method logs and leaves every
        // line unchanged.
        if (_attrScores.Length < 6) 
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有足够显示详细分数的attrLine");
            return;
        }
        _attrScores[0].SetValue(nScoreKillMonster.ToString(), GetPercent(nScoreKillMonster, nTotal), false);
        _attrScores[1].SetValue(nScoreKillCombat.ToString(), GetPercent(nScoreKillCombat, nTotal), false);
        _attrScores[2].SetValue(nScoreKillBoss.ToString(), GetPercent(nScoreKillBoss, nTotal), false);
        _attrScores[3].SetValue(nScoreItemPickup.ToString(), GetPercent(nScoreItemPickup, nTotal), false);
        _attrScores[4].SetValue(nScoreDistance.ToString(), GetPercent(nScoreDistance, nTotal), false);
        _attrScores[5].SetValueWithoutExtraValue(nTotal.ToString(), false);
        if (UnlimitedModeMgr.Instance.endlessTotalScoreAddPre > 0)
        {
            _attrScores[5].SetExtraValue("("+"+" + UnlimitedModeMgr.Instance.endlessTotalScoreAddPre + "%"+")");
        }
    }

    /// <summary>
    /// Values arrive as floats, so the division keeps fractions: 250 of 1000 gives "( +25.00% )". A
    /// zero total returns the 0% text instead of dividing by zero.
    /// </summary>
    string GetPercent(float fValue, float fTotal)
    {
        if (Mathf.Approximately(fTotal, 0))
            return "( " + "+" + "0%" + " )";
        return "( " + "+" + (fValue / fTotal * 100f).ToString("f2") + "%" + " )";
    }
}
