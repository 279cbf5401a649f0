/*
 * Hero selection screen before a dungeon or endless run. OnLoad fills a table with one icon per
 * owned hero and caps the choice at three, or at the hero count if lower. Clicks add or remove
 * heroes in selection order, mirrored by icon copies in the trChooseHero slots. Starting copies
 * the ordered list to CharacterChooseFrameManager and sends the enter request for the current
 * mode. The reply handler appends the heroes to the global list, sets the mode flags and switches
 * to the Loading scene.
 */
using UnityEngine;
using System.Collections.Generic;
using ClientProvider;
using sysaria;

public class CharacterChooseFrame : IFrame
{

    public int heroNum;
    public GameObject objHeroIcon;
    GameObject theHeroIcon;
    public UITable allHero_UITable;
    public UIScrollView allHero_ScrollView;
    public Transform[] trChooseHero;
    public UIWidget dragPannel;
    int choosenHeroNum;
    int choosenHeroNumLimit;
    /// <summary>
    /// heroIDList holds the chosen ids in slot order. HeroOrderDic maps each chosen id to its index
    /// there, and selectedHeroTransDic maps it to its slot copy. All three must change together.
    /// </summary>
    List<int> heroIDList = new List<int>();
    Dictionary<int, Transform> heroIconTransDic = new Dictionary<int, Transform>();
    Dictionary<int, Transform> selectedHeroTransDic = new Dictionary<int, Transform>();
    Dictionary<int, int> HeroOrderDic = new Dictionary<int, int>();

    public override void OnLoad()
    {
        base.OnLoad();
        if (HeroInfo.Instance().heroProperDic.Count >= 3)
        {
            choosenHeroNumLimit = 3;
        }
        else
        {
            choosenHeroNumLimit = HeroInfo.Instance().heroProperDic.Count;
        }
        InitAllHero();


    }
    public void InitAllHero()
    {
        foreach (KeyValuePair<int, DataFormat.HeroProperty> _heroInfo in HeroInfo.Instance().heroProperDic)
        {
            if (null != objHeroIcon)
            {
                theHeroIcon = NGUITools.AddChild(allHero_UITable.gameObject, objHeroIcon);
                heroIconTransDic[_heroInfo.Key] = theHeroIcon.transform;
                theHeroIcon.GetComponent<HeroIcon>().SetHeroInfo(_heroInfo.Key, OnChooseHero);
                theHeroIcon.GetComponentInChildren<UIDragScrollView>().scrollView = allHero_ScrollView;
            }
        }

        allHero_UITable.Reposition();
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(allHero_UITable.transform);
        // The drag area's height is set to the laid-out table's height, so scrolling covers every
        // icon.
        dragPannel.height = (int)(b.size.y);
    }

    public void OnChooseHero(int _heroID, bool _isChoosen)
    {
        Debug.Log("the heroid is " + _heroID + "ischoosen? " + _isChoosen);
        // A false flag selects the hero; a true flag, as set on the slot copies, removes it.
        if (!_isChoosen)
        {
            // Once the limit is reached, further picks are ignored.
            if (choosenHeroNum >= choosenHeroNumLimit)
            {
                return;
            }
            heroIconTransDic[_heroID].GetComponent<HeroIcon>().Change2selected();
            choosenHeroNum++;
            heroIDList.Add(_heroID);
            // The order index is the slot index; for example, the second pick gets index 1 and its
            // copy goes under trChooseHero[1].
            HeroOrderDic[_heroID] = choosenHeroNum - 1;

            Debug.Log(choosenHeroNum);
            theHeroIcon = NGUITools.AddChild(trChooseHero[choosenHeroNum - 1].gameObject, objHeroIcon);
            theHeroIcon.GetComponent<HeroIcon>().SetHeroInfo(_heroID, OnChooseHero);
            theHeroIcon.GetComponent<HeroIcon>().isChoosen = true;
            selectedHeroTransDic[_heroID] = theHeroIcon.transform;

        }

        else
        {
            choosenHeroNum--;

            Debug.Log(HeroOrderDic[_heroID]);
            Debug.Log(heroIDList[HeroOrderDic[_heroID]]);
            // Every hero after the removed one moves back one index, and its copy moves to that
            // slot's position. For example, removing index 0 of [A,B,C] leaves B at 0 and C at 1.
            if (HeroOrderDic[_heroID] < heroIDList.Count - 1)
            {
                for (int i = HeroOrderDic[_heroID] + 1; i < heroIDList.Count; i++)
                {
                    HeroOrderDic[heroIDList[i]] = HeroOrderDic[heroIDList[i]] - 1;
                    selectedHeroTransDic[heroIDList[i]].transform.position = trChooseHero[HeroOrderDic[heroIDList[i]]].position;
                }
            }
            // RemoveAt reads the index before it is erased from HeroOrderDic, so this must come
            // before Remove.
            heroIDList.RemoveAt(HeroOrderDic[_heroID]);
            HeroOrderDic.Remove(_heroID);
            GameObject.Destroy(selectedHeroTransDic[_heroID].gameObject);
            selectedHeroTransDic.Remove(_heroID);
            heroIconTransDic[_heroID].GetComponent<HeroIcon>().Change2Unselected();
        }
    }

    public void OnClickStartGame()
    {
        // At least one hero must be chosen.
        if (choosenHeroNum > choosenHeroNumLimit || choosenHeroNum < 1)
        {
            return;
        }
        if (CharacterChooseFrameManager.Instance().gameMode == GAMEMODE.DUNGEON)
        {
            EnterDungeon();
        }
        else
        {
            EnterEndlessMode();
        }
    }

    private void EnterDungeon()
    {
        // Remove-then-add keeps one handler if start is pressed again before the reply.
        CharacterChooseFrameManager.Instance()._event.On_StartGame_Normal_Network -= OnEnterDungeon;
        CharacterChooseFrameManager.Instance()._event.On_StartGame_Normal_Network += OnEnterDungeon;
        CharacterChooseFrameManager.Instance().heroIDList.Clear();
        CharacterChooseFrameManager.Instance().heroIDList.AddRange(heroIDList);
        CharacterChooseFrameManager.Instance().Req_EnterDungeon();

    }

    void OnEnterDungeon()
    {
        CharacterChooseFrameManager.Instance()._event.On_StartGame_Normal_Network -= OnEnterDungeon;
        // Appended to the global list that battle code reads, such as the skill buttons' check for
        // dead teammates.
        PublicHolder.Instance.GlobalData.HeroIDList.AddRange(heroIDList);
        CopyInfo.Instance().isEndlessMode = false;
        CopyInfo.Instance().isPVPMode = false;
        // Spends copyNeedGamePoint at currentDungeonStar minus 1, the index ChallengeStarFrame
        // checked when it set the target star; for example, target star 2 spends index 1.
        BankInfo.Instance().ResetEnergyCrystal(BankInfo.Instance().EnergyCrystal.value - CopyConfig.dic[CopyInfo.Instance().currentDungeonID].copyNeedGamePoint[CopyInfo.Instance().currentDungeonStar - 1]);

        CommonUIManager.Instance.CollectFrame();

        PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";
        // The target scene name and delay are stored globally before switching to the Loading
        // scene.
        PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;

        UnityEngine.Application.LoadLevel("Loading");
        ObjectPool.Instance().Clear();     //清空对象池
        Hide();
    }

    void EnterEndlessMode()
    {
        CharacterChooseFrameManager.Instance()._event.On_StartGame_Endless_Network -= AfterEnterEndlessMode;
        CharacterChooseFrameManager.Instance()._event.On_StartGame_Endless_Network += AfterEnterEndlessMode;
        CharacterChooseFrameManager.Instance().heroIDList.Clear();
        CharacterChooseFrameManager.Instance().heroIDList.AddRange(heroIDList);
        CharacterChooseFrameManager.Instance().Req_EnterEndlessMode();
    }

    void AfterEnterEndlessMode()
    {
        CharacterChooseFrameManager.Instance()._event.On_StartGame_Endless_Network -= AfterEnterEndlessMode;
        PublicHolder.Instance.GlobalData.HeroIDList.AddRange(heroIDList);
        // The endless path sets only isEndlessMode, spends no energy crystals, and hides before
        // collecting frames.
        CopyInfo.Instance().isEndlessMode = true;
        Hide();

        CommonUIManager.Instance.CollectFrame();

        PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";
        PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;

        UnityEngine.Application.LoadLevel("Loading");
        ObjectPool.Instance().Clear();     //清空对象池
    }
}
