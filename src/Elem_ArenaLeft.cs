/*
 * Shows the player's arena defence lineup and its total power, and opens the character screen so
 * the lineup can be edited. Init rebuilds the hero list from ArenaManager.LstDefArray. The
 * component subscribes to the defence-change event in Start and unsubscribes in OnDestroy, and
 * each event reruns Init so the display follows edits made elsewhere.
 */
using UnityEngine;

public class Elem_ArenaLeft : MonoBehaviour
{
    public Elem_AttrShowLine _attrPower;        // 战力
    public UIControl_List _lstHero;            // 英雄List
    public Elem_HeroIcon _prefabIcon;                // 英雄Icon预设体

    // Use this for initialization
    void Start()
    {
        ArenaManager.Instance._event._eventOnChangeDefSeq += _event__eventOnChangeDefSeq;
    }

    void OnDestroy()
    {
        ArenaManager.Instance._event._eventOnChangeDefSeq -= _event__eventOnChangeDefSeq;
    }

    public void Init()
    {
        // Clears the old icons first so that repeated calls from the change event do not stack
        // duplicates; zero entries are empty slots and get no icon.
        _lstHero.ResetContent();
        for (int i = 0; i < ArenaManager.Instance.LstDefArray.Count; i++)
        {
            if (ArenaManager.Instance.LstDefArray[i] != 0)
            {
                Elem_HeroIcon heroIcon = _lstHero.CreateAndAddItem(_prefabIcon, null) as Elem_HeroIcon;
                int nHeroId = ArenaManager.Instance.LstDefArray[i];
                // Every non-zero id must have an entry in heroProperDic; a missing one throws
                // KeyNotFoundException here.
                heroIcon.InitData(nHeroId, HeroInfo.Instance().heroProperDic[nHeroId].rank, HeroInfo.Instance().heroProperDic[nHeroId].star, HeroInfo.Instance().heroProperDic[nHeroId].level);
            }
        }
        _attrPower.SetValue(ArenaManager.Instance.GetDefArrayPower().ToString(), false);
    }

    public void OnBnClickChange()
    {
        // Does nothing when the character screen or its detail view is already showing.
        if (CommonUIManager.Instance.commonFrame.currentFrameID == ID_FRAME.ID_CHARACTERINTERFACE || CommonUIManager.Instance.commonFrame.currentFrameID == ID_FRAME.ID_CHARACTERDETAIL)
        {
            return;
        }

        if (PublicHolder.Instance.GlobalData.isGetHeroInfo)
        {
            IFrame iFrame = CommonUIManager.Instance.GetFrame(CommonUIManager.Instance.commonFrame.currentFrameID);
            if (null != iFrame)
            {
                iFrame.Hide();
            }

            CommonUIManager.Instance.HideMainFrame();
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERINTERFACE);

            CharacterInterfaceFrame frame = (CharacterInterfaceFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
            if (null != frame)
            {
                // Only the first entry into the menu records the arena as the place to return to.
                // Later entries reuse whatever was recorded, so the back button leads to where the
                // menu was first opened from.
                if (!CommonUIManager.Instance.commonFrame.isEnterMenu)
                {
                    CommonUIManager.Instance.commonFrame.enterMenuFrameID = ID_FRAME.ID_FRAMEARENA;
                    CommonUIManager.Instance.commonFrame.isEnterMenu = true;
                    frame.lastFrame_Id = ID_FRAME.ID_FRAMEARENA;
                }
                else
                {
                    frame.lastFrame_Id = CommonUIManager.Instance.commonFrame.enterMenuFrameID;
                }

                frame.SetBackBtn();
                frame.Init(BattleSeqType.PlayerDefSeq);
            }
        }

        Debug.Log("<color=yellow>[ToDo]</color>---调整", this);
    }

    private void _event__eventOnChangeDefSeq()
    {
        Init();
    }
}
