/*
 * Checks a condition on the pet shown in the pet grade frame and runs the step's process once it
 * holds. Setup comes from a parameter table or the typed overload. Both give OnCheck and
 * OnCheckSuccess to an update helper, which StartListener starts after the base start. CheckNow
 * rebuilds the pet id list from the scope through GuideNeedParam, then requires every listed pet
 * to pass either the rank-up test or the star-up piece test.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class GuideListener_PetInfo : GuideListener_Base
{
    GuideListenerPetCheckScope _checkScope;
    int _nScopeParam;
    GuideListenerPetCheckType _checkType;
    CheckOperation _checkOperation;
    object _checkValue;
    MonoBehaviour _monoHanger;
    GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

    /// <summary>
    /// Cleared and refilled by every CheckNow call.
    /// </summary>
    List<int> _lstPetIdsByScope = new List<int>();

    public GuideListener_PetInfo()
    {
    }

    public override GuideListener_Base SetListenerData(Hashtable tableParam, Action actionRunProcess)
    {
        base.SetListenerData(tableParam, actionRunProcess);

        // checkScope, checkType and monoHanger are required. Missing any of them logs an error and
        // returns before the helper is configured.
        if (!ToolsUseful.GetTableParam<GuideListenerPetCheckScope>(tableParam, "checkScope", ref _checkScope))
        {
            Debug.LogError("<color=red>[Error]</color>---必须要有 checkScope");
            return this;
        }
        if (!ToolsUseful.GetTableParam<int>(tableParam, "scopeParam", ref _nScopeParam))
        {
        }
        if (!ToolsUseful.GetTableParam<GuideListenerPetCheckType>(tableParam, "checkType", ref _checkType))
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
        if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
        {
            Debug.LogError("<color=red>[Error]</color>---没有 monoHanger !!!!!!");
            return this;
        }

        _listenerUpdate.SetListenerData(_monoHanger, OnCheck, OnCheckSuccess, true, 0.3f);
        return this;
    }

    public override void Clear()
    {
        base.Clear();
        _checkScope = GuideListenerPetCheckScope.None;
        _checkType = GuideListenerPetCheckType.None;
        _checkOperation = CheckOperation.none;
        _checkValue = null;
        _nScopeParam = 0;
        _monoHanger = null;
        _listenerUpdate.Clear();
    }

    public override bool CheckNow()
    {
        GeneratePetIdByScope();
        switch (_checkType)
        {
            case GuideListenerPetCheckType.None:
                // None passes at once. This differs from unlisted types, which return false at the
                // end.
                return true;
            case GuideListenerPetCheckType.IsCanRankUp:
                // An empty scope, such as when the grade frame is closed, fails.
                if (_lstPetIdsByScope.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < _lstPetIdsByScope.Count; i++)
                {
                    // Every pet must report IsCanRankUp. The first that does not ends the check
                    // with false.
                    if (PetInfo.Instance().petInfoDic[_lstPetIdsByScope[i]].IsCanRankUp() == false)
                    {
                        return false;
                    }
                }
                return true;
            case GuideListenerPetCheckType.IsEnoughStarUpPiece:
                if (_lstPetIdsByScope.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < _lstPetIdsByScope.Count; i++)
                {
                    int nPetId = _lstPetIdsByScope[i];
                    // A pet missing from the config or from the player's pet data fails the whole
                    // check.
                    if (PetConfig.dic.ContainsKey(nPetId) == false || PetInfo.Instance().petInfoDic.ContainsKey(nPetId) == false)
                    {
                        return false;
                    }
                    SinglePetInfo petInfo = PetInfo.Instance().petInfoDic[nPetId];
                    int nPetStar = petInfo.petStar;
                    // Pets at star 5 or above are skipped and count as passing.
                    if (nPetStar >= 5)
                    {
                        continue;
                    }
                    PetConfig petConfig = PetConfig.dic[nPetId];
                    int nPieceOwnCount = TreasureInfo.Instance().GetItemCount(petConfig.petPieceItemID);
                    // petStarItemNum is indexed by the current star. For example, at star 3 with
                    // petStarItemNum[3] = 20 and 10 pieces owned, the check returns false.
                    int nNeedPiece = petConfig.petStarItemNum[nPetStar];
                    if (nPieceOwnCount < nNeedPiece)
                    {
                        return false;
                    }
                }
                return true;
        }
        return false;
    }

    public override void StartListener()
    {
        base.StartListener();
        _listenerUpdate.StartListener();
    }

    public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
    {
        // nParam1 becomes checkScope and nParam2 becomes checkType. extraData is cast to
        // MonoBehaviour for the hanger.
        return new GuideListenerSeqData(GuideListenerType.ListenPetInfo,
                                        ToolsUseful.Hash(
                                            "checkScope", config.nParam1,
                                            "checkType", config.nParam2,
                                            "monoHanger", (MonoBehaviour)extraData));
    }

    public GuideListener_Base SetListenerData(Action actionRunProcess, bool bIsOneShot, GuideListenerPetCheckScope checkScope,
                                                int nScopeParam, GuideListenerPetCheckType checkType, CheckOperation checkOperation,
                                                object checkValue, MonoBehaviour monoHanger)
    {
        // Assigns all fields without validation, then configures the helper like the table path.
        base.SetListenerData(actionRunProcess, bIsOneShot);

        _checkScope = checkScope;
        _nScopeParam = nScopeParam;
        _checkType = checkType;
        _checkOperation = checkOperation;
        _checkValue = checkValue;
        _monoHanger = monoHanger;
        _listenerUpdate.SetListenerData(_monoHanger, OnCheck, OnCheckSuccess, true, 0.3f);
        return this;
    }

    void GeneratePetIdByScope()
    {
        _lstPetIdsByScope.Clear();
        switch (_checkScope)
        {
            case GuideListenerPetCheckScope.None:
                break;
            case GuideListenerPetCheckScope.FramePetGradeCurPetId:
                // The boxed result is unboxed to int. The grade-frame lookup gives 0 when the
                // frame is missing or inactive, so 0 means no pet and nothing is added.
                int nCurPetId = (int)GuideNeedParam.GetParam(GuideParam.PetGradeFrameCurPetId);
                if (nCurPetId != 0)
                {
                    _lstPetIdsByScope.Add(nCurPetId);
                }
                break;
        }
    }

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
