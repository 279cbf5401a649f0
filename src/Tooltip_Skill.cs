/*
 * Fills a skill tooltip with the cooldown followed by "S", the cost followed by "P", and two
 * description texts. For example, 5 and 30 give "5S" and "30P".
 */
using UnityEngine;

public class Tooltip_Skill : BaseToolTip
{
    public UILabel _lbCoolDown;
    public UILabel _lbCost;
    public UILabel _lbDesc;
    public UILabel _lbDesc2;


    public void SetData(int nCoolDown, int nCost, string strDesc, string strDesc2)
    {
        _lbCoolDown.text = nCoolDown + "S";
        _lbCost.text = nCost + "P";
        _lbDesc.text = strDesc;
        _lbDesc2.text = strDesc2;
    }
}
