/*
 * Decides whether a guide step's hero condition holds and, once it does, runs the step's process.
 * Setup comes from a parameter table or from the typed overload. Both hand OnCheck and
 * OnCheckSuccess to an update helper, which StartListener starts. CheckNow first rebuilds the list
 * of hero ids from the scope (the current battle hero or the hero on the detail page), then tests
 * every id against the check type. For the equipped-widget check it also subscribes to widget
 * equip events and records the matching hero id, which GetListenerData exposes as
 * "EquipedWidgetHeroId".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class GuideListener_HeroInfo : GuideListener_Base
{
    /// <summary>
    /// Selects where GenerateHeroIdByScope takes hero ids from.
    /// </summary>
    GuideListenerHeroCheckScope _checkScope;
    int _nScopeParam;
    GuideListenerHeroCheckType _checkType;
    CheckOperation _checkOperation;
    object _checkValue;
    MonoBehaviour _monoHanger;
    /// <summary>
    /// Set by the IsEquipedWidget check to the first hero in scope whose widget id is found in
    /// WidgetConfig.dic.
    /// </summary>
    int _nIsEquipedWidgetHeroId;
    GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

    /// <summary>
    /// Cleared and refilled at the start of every CheckNow, so it only holds the ids for the
    /// current check.
    /// </summary>
    List<int> _lstHeroIdsByScope = new List<int>();//计算时的内容,暂时设计成可能有多个Hero

    //================================================================//

    public GuideListener_HeroInfo()
    {
    }

    public override GuideListener_Base SetListenerData(Hashtable tableParam, Action actionRunProcess)
    {
        base.SetListenerData(tableParam, actionRunProcess);

        // checkScope and checkType are required. If either is missing, an error is logged and the
        // method returns before the update helper is configured, so no periodic check is set up.
        if (!ToolsUseful.GetTableParam<GuideListenerHeroCheckScope>(tableParam, "checkScope", ref _checkScope))
        {
            Debug.LogError("<color=red>[Error]</color>---必须要有 checkScope");
            return this;
        }
        if (!ToolsUseful.GetTableParam<int>(tableParam, "scopeParam", ref _nScopeParam))
        {
            //没有指定非强制
        }
        if (!ToolsUseful.GetTableParam<GuideListenerHeroCheckType>(tableParam, "checkType", ref _checkType))
        {
            Debug.LogError("<color=red>[Error]</color>---必须等有 checkType!!");
            return this;
        }

        if (!ToolsUseful.GetTableParam<CheckOperation>(tableParam, "checkOperation", ref _checkOperation))
        {
            //没有指定为非强制条件
        }
        if (!ToolsUseful.GetTableParam<object>(tableParam, "checkValue", ref _checkValue))
        {
        }
        // A missing monoHanger only logs an error. Setup continues and the helper is configured
        // with whatever _monoHanger holds.
        if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
        {
            Debug.LogError("<color=red>[Error]</color>---没有 monoHanger !!!!!!");
        }

        // The helper gets OnCheck as its test and OnCheckSuccess as its action. StartListener is
        // what starts it.
        _listenerUpdate.SetListenerData(_monoHanger, OnCheck, OnCheckSuccess, true, 0.3f);

        return this;
    }

    public override void Clear()
    {
        base.Clear();
        _checkScope = GuideListenerHeroCheckScope.None;
        _checkType = GuideListenerHeroCheckType.None;
        _checkOperation = CheckOperation.none;
        _checkValue = null;
        _listenerUpdate.Clear();
        _monoHanger = null;
    }

    public override void StartListener()
    {
        _listenerUpdate.StartListener();
    }

    /// <summary>
    /// "EquipedWidgetHeroId" returns the recorded hero id as a boxed int. Every other key goes to
    /// the base class.
    /// </summary>
    public override object GetListenerData(string strKey)
    {
        switch (strKey)
        {
            case "EquipedWidgetHeroId":
                return _nIsEquipedWidgetHeroId;
        }
        return base.GetListenerData(strKey);
    }

    public override bool CheckNow()
    {
        // This must run before the switch, because each check reads only _lstHeroIdsByScope.
        GenerateHeroIdByScope();

        switch (_checkType)
        {
            case GuideListenerHeroCheckType.None:
                break;
            case GuideListenerHeroCheckType.IsEquipedWidget:
                //改成只要装备上就行
                return BaseMathOperation.OperationCustom(() =>
                {
                    // Stops at the first hero in scope whose equipped widget id is a key in
                    // WidgetConfig.dic and records that hero. With an empty list the loop does not
                    // run and the lambda returns false.
                    for (int i = 0; i < _lstHeroIdsByScope.Count; i++ )
                    {
                        int nWidgetId = HeroInfo.Instance().heroProperDic[_lstHeroIdsByScope[i]].widgetID;
                        if (WidgetConfig.dic.ContainsKey(nWidgetId))
                        {
                            _nIsEquipedWidgetHeroId = _lstHeroIdsByScope[i];
                            return true;
                        }
                    }
                    return false;
                });
            case GuideListenerHeroCheckType.IsEnoughStartUpPiece:
                // Every hero in scope must pass this check. An empty scope fails at once.
                if (_lstHeroIdsByScope.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < _lstHeroIdsByScope.Count; i++)
                {
                    int nHeroId = _lstHeroIdsByScope[i];
                    if (Hero.dic.ContainsKey(nHeroId) == false)
                    {
                        // A hero id missing from Hero.dic fails the whole check.
                        return false;
                    }
                    int nPieceId = Hero.dic[nHeroId].PieceItemID;
                    // Stays 0 when the piece id has no entry in soulStoneDic.
                    int nPieceOwnCount = 0;
                    if (TreasureInfo.Instance().soulStoneDic.ContainsKey(nPieceId))
                    {
                        nPieceOwnCount = TreasureInfo.Instance().soulStoneDic[nPieceId];
                    }
                    int nStar = HeroInfo.Instance().heroProperDic[nHeroId].star;
                    // Heroes at star 5 or above are skipped and count as passing, so a scope
                    // holding only such heroes returns true.
                    if (nStar >= 5)
                    {
                        continue;
                    }
                    // ItemNum is indexed by the current star. For example, at star 2 with
                    // ItemNum[2] = 30 and 25 pieces owned, the check returns false.
                    int nNeedPiece = Hero.dic[nHeroId].ItemNum[nStar];
                    if (nPieceOwnCount < nNeedPiece)
                    {
                        return false;
                    }
                }
                return true;
        }

        // None and any type not listed fall through to false.
        return false;
    }

    protected override void SetListenerEvent()
    {
        base.SetListenerEvent();

        // Only IsEquipedWidget adds an event. Other types depend on the update helper alone.
        switch (_checkType)
        {
            case GuideListenerHeroCheckType.None:
                break;
            case GuideListenerHeroCheckType.IsEquipedWidget:
                WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet += OnEquipedWidget;
                break;
        }
    }

    protected override void UnSetListenerEvent()
    {
        base.UnSetListenerEvent();

        switch (_checkType)
        {
            case GuideListenerHeroCheckType.None:
                break;
            case GuideListenerHeroCheckType.IsEquipedWidget:
                // This removes the handler only if _checkType is the same value it had when
                // SetListenerEvent ran.
                WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= OnEquipedWidget;
                break;
        }
    }

    public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
    {
        // nParam1 becomes checkScope and nParam2 becomes checkType. extraData is cast to
        // MonoBehaviour, so a non-null value of another type throws InvalidCastException.
        // scopeParam, checkOperation and checkValue are not put in the table.
        return new GuideListenerSeqData(GuideListenerType.ListenHeroInfo,
                                    ToolsUseful.Hash(
                                    "checkScope", config.nParam1,
                                    "checkType", config.nParam2,
                                    "monoHanger",(MonoBehaviour)extraData));
    }

    public GuideListener_Base SetListenerData(Action actionRunProcess, bool bIsOneShot, GuideListenerHeroCheckScope checkScope,
                                            int nScopeParam, GuideListenerHeroCheckType checkType, CheckOperation checkOperation,
                                            object checkValue, MonoBehaviour monoHanger)
    {
        // Assigns every field directly without validation, then configures the helper the same way
        // the table path does.
        base.SetListenerData(actionRunProcess, bIsOneShot);
        _checkScope = checkScope;
        _checkType = checkType;
        _checkOperation = checkOperation;
        _checkValue = checkValue;
        _nScopeParam = nScopeParam;
        _monoHanger = monoHanger;
        _listenerUpdate.SetListenerData(_monoHanger, OnCheck, OnCheckSuccess, true, 0.3f);
        return this;
    }

    /// <summary>
    /// 执行检查
    /// </summary>
    void GenerateHeroIdByScope()
    {
        _lstHeroIdsByScope.Clear();
        switch (_checkScope)
        {
            case GuideListenerHeroCheckScope.None:
                break;
            case GuideListenerHeroCheckScope.FromBattleCurHero:
                //StaticCheck:这里是战斗中当前英雄
                if (GameManager.Instance.state == GameState.run)
                {
                    _lstHeroIdsByScope.Add(GameManager.Instance.playerTeam.curPlayer.heroID);
                }
                break;
            case GuideListenerHeroCheckScope.HeroDetailCurPage:
                IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERDETAIL);
                // With no detail frame the list stays empty. The cast below throws if the frame is
                // not a CharacterDetailFrame.
                if (frame == null) return;

                CharacterDetailFrame heroFrame = (CharacterDetailFrame)frame;
                _lstHeroIdsByScope.Add(heroFrame.HeroID);
                break;
        }
    }

    void OnHeroLevelUp(int nHeroId)
    {
        if (CheckNow())
        {
            RunProcess();
        }
    }

    void OnEquipedWidget(int nHeroID)
    {
        // The hero id argument is ignored. The whole scope is evaluated again.
        if (CheckNow())
        {
            RunProcess();
        }
    }

    void OnHeroSummon(int nHeroId)
    {
        if (CheckNow())
        {
            RunProcess();
        }
    }

    void OnBattalArraySet()
    {
        if (CheckNow())
        {
            RunProcess();
        }
    }

    /// <summary>
    /// 检查
    /// </summary>
    bool OnCheck()
    {
        // This is the test callback the update helper calls.
        return CheckNow();
        
    }

    void OnCheckSuccess()
    {
        // This is the action the update helper calls once OnCheck returns true.
        RunProcess();
    }
}
