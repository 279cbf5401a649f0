/*
 * Compares player data against a configured value and runs the step's process once the comparison
 * holds. The data is either the player's level or how many of one item the player owns, and the
 * comparison uses _checkOperation. In the table path, checkValue1 is required only for
 * OwnItemCount; every other key is required. The typed overload takes all values directly. Either
 * way, OnCheckProcess and OnCheckSuccess go to an update helper that StartListener starts.
 * SetListenerEvent and UnSetListenerEvent add nothing beyond their base calls, because their
 * switch cases are empty.
 */
using System.Collections;
using UnityEngine;
using System;

public class GuideListener_PlayerInfo : GuideListener_Base
{
    ListenerPlayerInfoCheckType _checkType;
    CheckOperation _checkOperation;
    /// <summary>
    /// For Level, the level to compare against. For OwnItemCount, the item id.
    /// </summary>
    object _objCheckValue;
    /// <summary>
    /// For OwnItemCount, the count that the owned amount is compared against.
    /// </summary>
    object _objCheckValue1;
    MonoBehaviour _monoHanger;
    GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

    public GuideListener_PlayerInfo()
    {

    }

    public override GuideListener_Base SetListenerData(Hashtable tableParam, Action actionRunProcess)
    {
        base.SetListenerData(tableParam, actionRunProcess);

        if (!ToolsUseful.GetTableParam<ListenerPlayerInfoCheckType>(tableParam, "checkType", ref _checkType))
        {
            Debug.LogError("<color=red>[Error]</color>---必须要有 checkType!!!!!");
            return this;
        }
        if (!ToolsUseful.GetTableParam<CheckOperation>(tableParam, "checkOperation", ref _checkOperation))
        {
            Debug.LogError("<color=red>[Error]</color>---必须要有 checkOperation!!!!!");
            return this;
        }
        if (!ToolsUseful.GetTableParam<object>(tableParam, "checkValue", ref _objCheckValue))
        {
            Debug.LogError("<color=red>[Error]</color>---必须要有 checkValue!!!!!");
            return this;
        }
        // checkValue1 is read only for OwnItemCount, so other types leave it as it was.
        if (_checkType == ListenerPlayerInfoCheckType.OwnItemCount)
        {
            if (!ToolsUseful.GetTableParam<object>(tableParam, "checkValue1", ref _objCheckValue1))
            {
                Debug.LogError("<color=red>[Error]</color>---必须要有 checkValue1!!!!!");
                return this;
            }
        }
        if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
        {
            Debug.LogError("<color=red>[Error]</color>---必须要有 monoHanger");
            return this;
        }

        _listenerUpdate.SetListenerData(_monoHanger, OnCheckProcess, OnCheckSuccess, true, 0.3f);
        return this;
    }

    public override void Clear()
    {
        base.Clear();
        _checkOperation = CheckOperation.none;
        _checkType = ListenerPlayerInfoCheckType.None;
        _objCheckValue = null;
        _objCheckValue1 = null;
        _listenerUpdate.Clear();
    }

    public override bool CheckNow()
    {
        switch (_checkType)
        {
            case ListenerPlayerInfoCheckType.None:
                // None returns true, and so does any type not listed, at the end of the method.
                return true;
            case ListenerPlayerInfoCheckType.Level:
                // The value must be a boxed int, or the cast throws InvalidCastException. For
                // example, a player level of 12 is compared with _checkOperation against a value
                // of 10.
                return BaseMathOperation.OperationProcess_int(
                                                                PlayerInfo.Instance().playerLevel,
                                                                _checkOperation,
                                                                (int)_objCheckValue
                                                            );
            case ListenerPlayerInfoCheckType.OwnItemCount:
                //判断一个道具的个数
                int nItemCount = TreasureInfo.Instance().GetItemCount((int)_objCheckValue);
                return BaseMathOperation.OperationProcess_int(
                                                                nItemCount,
                                                                _checkOperation,
                                                                (int)_objCheckValue1
                                                            );
        }

        return true;
    }

    public override void StartListener()
    {
        base.StartListener();
        _listenerUpdate.StartListener();
    }

    protected override void SetListenerEvent()
    {
        base.SetListenerEvent();
        switch (_checkType)
        {
            case ListenerPlayerInfoCheckType.None:
                break;
            case ListenerPlayerInfoCheckType.Level:
                break;
        }
    }

    protected override void UnSetListenerEvent()
    {
        base.UnSetListenerEvent();
        switch (_checkType)
        {
            case ListenerPlayerInfoCheckType.None:
                break;
            case ListenerPlayerInfoCheckType.Level:
                break;
        }
    }

    public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
    {
        // nParam4 must have at least one element for every check type, because element 0 is always
        // read here.
        return new GuideListenerSeqData(GuideListenerType.ListenPlayerInfo,
                                        ToolsUseful.Hash(
                                            "checkType", config.nParam1,
                                            "checkOperation", config.nParam2,
                                            "checkValue", config.nParam3,
                                            "checkValue1",config.nParam4[0],
                                            "monoHanger",(MonoBehaviour)extraData
                                        ));
    }

    public GuideListener_Base SetListenerData(Action actionProcess, bool isOneShot, ListenerPlayerInfoCheckType checkType,
                                                CheckOperation operation, object value, object checkValue1 = null,
                                                MonoBehaviour monoHanger = null)
    {
        // checkValue1 and monoHanger default to null when they are not given.
        base.SetListenerData(actionProcess, isOneShot);
        _checkOperation = operation;
        _checkType = checkType;
        _objCheckValue = value;
        _objCheckValue1 = checkValue1;
        _monoHanger = monoHanger;
        _listenerUpdate.SetListenerData(_monoHanger, OnCheckProcess, OnCheckSuccess, true, 0.3f);
        return this;
    }

    void OnPlayerLevelChanged()
    {
        if (CheckNow())
        {
            RunProcess();
        }
    }

    /// <summary>
    /// 检查
    /// </summary>
    bool OnCheckProcess()
    {
        return CheckNow();

    }

    void OnCheckSuccess()
    {
        RunProcess();
    }
}
