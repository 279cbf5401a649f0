/*
 * Shows one hero that has not been summoned: icon, type icon and name from the Hero table, and
 * soul stone progress from HeroInfo. When the current count reaches the maximum, it swaps the
 * count display for the can-summon marker and raises the global Can_Summon_Event if one is set. In
 * that state OnClickSummon passes the hero id to the callback given to SetHero. ResetSoulStone
 * refreshes only the stone part for the stored id.
 */
using UnityEngine;

public class UnSummonHero : MonoBehaviour {
    public UISprite icon;
    public UISprite typeIcon;
    public UILabel heroName;
    public UILabel heroPlus;
    public UIProgressBar progress;
    public Transform canSummon;
    public Transform value;
    public UILabel currentValue;
    public UILabel maxValue;
    public delegate void INTDELEGATE(int _heroID);
    /// <summary>
    /// SetHero sets this, and ResetSoulStone and OnClickSummon read it. SetHero must therefore come
    /// first, or they use id 0.
    /// </summary>
    int heroID;
    public INTDELEGATE on_Click_Cansummon = null;
    bool isCanSummon = false;
    /// <summary>
    /// 设置英雄头像类型名字
    /// </summary>
    /// <param name="_heroId">英雄ID</param>
    public void SetHero(int _heroId, INTDELEGATE can_summon_event = null)
    {
        heroID = _heroId;
        /*设置英雄信息*/
        on_Click_Cansummon = null;
        // Replaced on each call. Passing no callback leaves clicks without effect even when
        // summoning is possible.
        on_Click_Cansummon = can_summon_event;
        icon.spriteName = "unsummon_" + Hero.dic[heroID].heroIcon;
        typeIcon.spriteName = "herotype_" + Hero.dic[heroID].heroType;
        heroName.text = Hero.dic[heroID].heroName;
        HeroSoulStoneInfo heroSoul = HeroInfo.Instance().GetSoulStoneNum(heroID);
        currentValue.text = heroSoul.currentSoulStoneNum.ToString();
        maxValue.text = heroSoul.maxSoulStoneNum.ToString();
        progress.value = heroSoul.currentSoulStoneNum / heroSoul.maxSoulStoneNum ;
        if(heroSoul.currentSoulStoneNum >= heroSoul.maxSoulStoneNum)
        {
            value.gameObject.SetActive(false);
            canSummon.gameObject.SetActive(true);
            // OnClickSummon checks this state. The global event fires every time SetHero or
            // ResetSoulStone finds a full count, so repeated refreshes raise it again.
            isCanSummon = true;
            if (GlobalDelegate.Instacne().Can_Summon_Event != null)
            {
                GlobalDelegate.Instacne().Can_Summon_Event(heroID);
            }
        }
        else
        {
            value.gameObject.SetActive(true);
            canSummon.gameObject.SetActive(false);
            isCanSummon = false;
        }
	}
    /// <summary>
    /// Repeats the stone branch of SetHero with the same show/hide states, without touching the
    /// icons, name or callback.
    /// </summary>
    public void ResetSoulStone()
    {
        HeroSoulStoneInfo heroSoul = HeroInfo.Instance().GetSoulStoneNum(heroID);
        currentValue.text = heroSoul.currentSoulStoneNum.ToString();
        maxValue.text = heroSoul.maxSoulStoneNum.ToString();
        progress.value = heroSoul.currentSoulStoneNum / heroSoul.maxSoulStoneNum;
        if (heroSoul.currentSoulStoneNum >= heroSoul.maxSoulStoneNum)
        {
            value.gameObject.SetActive(false);
            canSummon.gameObject.SetActive(true);
            isCanSummon = true;
            if (GlobalDelegate.Instacne().Can_Summon_Event != null)
            {
                GlobalDelegate.Instacne().Can_Summon_Event(heroID);
            }
        }
        else
        {
            value.gameObject.SetActive(true);
            canSummon.gameObject.SetActive(false);
            isCanSummon = false;
        }
    }
    public void OnClickSummon()
    {
        if (!isCanSummon)
        {
            return;
        }
        if(on_Click_Cansummon != null)
        {
            on_Click_Cansummon(heroID);
        }
    }
}
