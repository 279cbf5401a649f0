/*
 * Simulates per-turn resource production for a building. _dictMats holds, for each resource, its
 * robot count and the amount gained or lost so far. AddMaterial registers a producer and gives
 * each of its inputs an entry with zero robots. GenerateOnce first picks the producers whose
 * inputs can be paid from the bank value plus that running total, then subtracts their inputs and
 * adds their output; GenerateByCount repeats this. The static overloads run the same per-turn
 * arithmetic on a plain map of robot counts.
 */
using System.Collections.Generic;

/// <summary>
/// 职责:保存计算产出过程中的数据
/// </summary>
public class Building_ResCreatorProductProcess
{

    private Dictionary<BankItemID, ProductMaterial> _dictMats = new Dictionary<BankItemID, ProductMaterial>();
    /// <summary>
    /// Kept as a field and cleared at the start of each GenerateOnce, so repeated turns reuse one
    /// list.
    /// </summary>
    private List<BankItemID> _lstIndexTmp = new List<BankItemID>();

    public Dictionary<BankItemID, ProductMaterial> DictMats
    {
        get { return _dictMats; }
    }

    public void Clear()
    {
        _dictMats.Clear();
    }

    public void AddMaterial(BankItemID eType, int nRobotCount)
    {
        // Zero or negative robots removes the resource's entry along with its running total;
        // entries added for its inputs stay.
        if (nRobotCount <= 0)
        {
            _dictMats.Remove(eType);
            return;
        }
        if (_dictMats.ContainsKey(eType))
        {
            // Changing the robot count also zeroes the running total.
            _dictMats[eType].ResetCount(nRobotCount);
        }
        else
        {
            _dictMats[eType] = new ProductMaterial(eType, nRobotCount);
        }
        CollectResource collectResource = CollectResource.dic[(int)eType];
        if (collectResource.resourceConsumeType1 != 0)
        {
            AddConsumeMaterial((BankItemID)collectResource.resourceConsumeType1);
        }
        if (collectResource.resourceConsumeType2 != 0)
        {
            AddConsumeMaterial((BankItemID)collectResource.resourceConsumeType2);
        }
    }


    public void AddConsumeMaterial(BankItemID eType)
    {
        // Existing entries are left untouched, so a resource that is both a producer and an input
        // keeps its robot count.
        if (!_dictMats.ContainsKey(eType))
        {
            _dictMats.Add(eType, new ProductMaterial(eType, 0));
        }
    }


    /// <summary>
    /// 测算计算下一个产出回合的过程中的产出值
    /// </summary>
    public int PreOutPut(BankItemID eType)
    {
        int nProductCount = GetMaxOutputTurn(eType);
        int nConsumeCount = GetConsumePerTurn(eType);
        // Example: if A yields resourceProductNum 5 per robot with 3 robots, and B uses 2 A per
        // robot with 4 robots, this gives 15 - 8 = 7.
        return nProductCount - nConsumeCount;
    }

    /// <summary>
    /// 资源在当前合成配置下,每回合的消耗
    /// </summary>
    private int GetConsumePerTurn(BankItemID eType)
    {
        if (eType == BankItemID.None)
        {
            return 0;
        }
        int nResult = 0;
        CollectResource collectResource = null;
        // Every entry counts, but entries with zero robots add nothing.
        foreach (var iter in _dictMats)
        {
            collectResource = CollectResource.dic[(int)iter.Key];
            if (collectResource.resourceConsumeType1 == (int)eType)
            {
                nResult += collectResource.resourceConsumeNum1 * iter.Value._nRobotCount;
            }
            if (collectResource.resourceConsumeType2 == (int)eType)
            {
                nResult += collectResource.resourceConsumeNum2 * iter.Value._nRobotCount;
            }
        }
        return nResult;
    }
    /// <summary>
    /// 资源在当前合成配置下,每回合的产出值
    /// </summary>
    private int GetMaxOutputTurn(BankItemID eType)
    {
        if (eType == BankItemID.None|| !_dictMats.ContainsKey(eType))
        {
            return 0;
        }
        CollectResource collectResource = CollectResource.dic[(int)eType];
        return collectResource.resourceProductNum * _dictMats[eType]._nRobotCount;
    }

    /// <summary>
    /// 资源的最大产出
    /// </summary>
    public static int GetMaxOutputTurn(BankItemID eType, Dictionary<BankItemID, int> dict)
    {
        if (eType == BankItemID.None || !dict.ContainsKey(eType))
        {
            return 0;
        }
        CollectResource collectResource = CollectResource.dic[(int)eType];
        return collectResource.resourceProductNum * dict[eType];
    }

    /// <summary>
    /// 资源在当前合成配置下,每回合的消耗
    /// </summary>
    public static int GetConsumePerTurn(BankItemID eType, Dictionary<BankItemID, int> dict)
    {
        if (eType == BankItemID.None)
        {
            return 0;
        }
        int nResult = 0;
        CollectResource collectResource = null;
        foreach (var iter in dict)
        {
            collectResource = CollectResource.dic[(int)iter.Key];
            if (collectResource.resourceConsumeType1 == (int)eType)
            {
                nResult += collectResource.resourceConsumeNum1 * iter.Value;
            }
            if (collectResource.resourceConsumeType2 == (int)eType)
            {
                nResult += collectResource.resourceConsumeNum2 * iter.Value;
            }
        }
        return nResult;
    }

    /// <summary>
    /// 计算下一个产出回合的过程中的产出值
    /// </summary>
    public static int PreOutPut(BankItemID eType, Dictionary<BankItemID, int> dict)
    {
        int nProductCount = GetMaxOutputTurn(eType, dict);
        int nConsumeCount = GetConsumePerTurn(eType, dict);
        return nProductCount - nConsumeCount;
    }


    /// <summary>
    /// 总值真实读取,相加即得
    /// </summary>
    public int GetCurTotalCount(BankItemID eType)
    {
        // Throws KeyNotFoundException for a type with no entry. The total is only the change from
        // simulated turns, not the bank amount.
        return _dictMats[eType]._nTotalCount;
    }
    
    public void GenerateOnce()
    {
        _lstIndexTmp.Clear();
        // All producers are checked before any total changes, so one producer's consumption this
        // turn cannot stop another that comes later in the dictionary.
        foreach (var iter in _dictMats)
        {
            if (CheckCanProduce(iter.Key) == true)
            {
                _lstIndexTmp.Add(iter.Key);
            }
        }

        CollectResource collectResource = null;
        // Totals are changed in this second loop rather than during the foreach above, because
        // ChangeCount may add entries, and adding to a Dictionary while enumerating it throws.
        for (int i = 0; i < _lstIndexTmp.Count; i++)
        {
            collectResource = CollectResource.dic[(int)_lstIndexTmp[i]];
            ChangeCount((BankItemID)collectResource.resourceConsumeType1,-(collectResource.resourceConsumeNum1 * _dictMats[_lstIndexTmp[i]]._nRobotCount));
            ChangeCount((BankItemID)collectResource.resourceConsumeType2, -(collectResource.resourceConsumeNum2 * _dictMats[_lstIndexTmp[i]]._nRobotCount));
            // Output uses the same robot count as the consumption; for example, 3 robots at 5 each
            // adds 15.
            ChangeCount(_lstIndexTmp[i], GetMaxOutputTurn(_lstIndexTmp[i]));
        }
    }

    public void GenerateByCount(int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            GenerateOnce();
        }
    }

    private void ChangeCount(BankItemID eType, int nOffCount)
    {
        if (eType == BankItemID.None)
        {
            return;
        }
        if (!_dictMats.ContainsKey(eType))
        {
            // A resource that appears only as a consumed or produced type gets a zero-robot entry
            // before its total is changed.
            AddConsumeMaterial(eType);
        }
        _dictMats[eType]._nTotalCount += nOffCount;
    }

    private bool CheckCanProduce(BankItemID eType)
    {
        if (eType == BankItemID.None)
        {
            return false;
        }

        CollectResource collectResource = CollectResource.dic[(int)eType];
        BankItemID consumeType1 = (BankItemID)collectResource.resourceConsumeType1;
        BankItemID consumeType2 = (BankItemID)collectResource.resourceConsumeType2;

        if ((consumeType1 != BankItemID.None && !CheckCanConsume(consumeType1))
            || (consumeType2 != BankItemID.None && !CheckCanConsume(consumeType2)))
        {
            return false;
        }
        return true;
    }


    private bool CheckCanConsume(BankItemID eType)
    {
        int nAdd = 0;
        if (_dictMats.ContainsKey(eType))
        {
            nAdd = _dictMats[eType]._nTotalCount;
        }
        // The available amount is the bank value plus this simulation's running total. It is
        // compared against what all producers together use per turn, not this producer alone.
        // Example: bank 10, total -4 and per-turn use 8 gives 6 < 8, so no producer using this
        // input runs.
        int nMyCount = BankInfo.Instance().GetReourceValueByID((int)eType) + nAdd;
        if (GetConsumePerTurn(eType) > nMyCount)
        {
            return false;
        }
        return true;
    }



    /// <summary>
    /// Per-resource record of the robots assigned and the net amount accumulated across simulated
    /// turns.
    /// </summary>
    public class ProductMaterial
    {
        public BankItemID _eType;
        public int _nRobotCount;
        public int _nTotalCount;
        public ProductMaterial(BankItemID eType, int nRobotCount)
        {
            _eType = eType;
            _nRobotCount = nRobotCount;
            _nTotalCount = 0;
        }
        public void ResetCount(int nRobotCount)
        {
            _nRobotCount = nRobotCount;
            _nTotalCount = 0;
        }
    }
}
