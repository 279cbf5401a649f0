/*
 * Shows a buff's icon and its remaining-time fill in the battle bar. Init looks the buff up in
 * BuffConfig, requests the icon sprite from IconSet with a load callback, and restarts the
 * cooldown fill.
 */
using UnityEngine;

/// <summary>
/// 战斗上方显示的Buff的Icon
/// </summary>
public class Elem_BattleBuffIcon : UIControl_ListItemBase
{
    public UISprite _spIcon;
    public UIControl_CD _cd;

    public void Init(int nBuffId)
    {
        if (!BuffConfig.dic.ContainsKey(nBuffId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有这个Buff：" + nBuffId);
            return;
        }

        IconSet.Instance().FindAtlasBySpriteName(BuffConfig.dic[nBuffId].buffIcon, _spIcon, BuffIconLoaded);
        // A duration of 0 is replaced by 1E+09, so buffs without a set duration show a fill that
        // does not visibly drain.
        _cd.Reset(BuffConfig.dic[nBuffId].buffContinuousTime != 0 ? BuffConfig.dic[nBuffId].buffContinuousTime : 1E+09f);
    }

    public void Init(int nBuffId, float fLeftCDPer)
    {
        Init(nBuffId);
        if (BuffConfig.dic[nBuffId].buffContinuousTime > 0)
        {
            // The given fraction overrides the fresh fill only for timed buffs; untimed buffs keep
            // the full fill.
            _cd.SetFillAmountManual(fLeftCDPer);
        }
    }

    public void Reset(int nBuffId)
    {
        _cd.Reset(BuffConfig.dic[nBuffId].buffContinuousTime != 0 ? BuffConfig.dic[nBuffId].buffContinuousTime : 1E+09f);
    }

    private void BuffIconLoaded(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        // A failed lookup hides the icon rather than leaving an old sprite visible.
        if (atlas == null)
        {
            _spIcon.gameObject.SetActive(false);
            return;
        }
        _spIcon.gameObject.SetActive(true);
        _spIcon.atlas = atlas;
        _spIcon.spriteName = spriteName;
    }
}
