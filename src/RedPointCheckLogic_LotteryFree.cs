/// <summary>
/// 抽奖免费使用
/// </summary>
public class RedPointCheckLogic_LotteryFree : BaseRedPointCheckLogic
{

    /// <summary>
    /// 具体情况；
    /// </summary>
    private System.Collections.Generic.Dictionary<int, bool> _dicCheck = new System.Collections.Generic.Dictionary<int, bool>();

    /// <summary>
    /// 总结果；
    /// </summary>
    bool _bOrValue = false;

    public RedPointCheckLogic_LotteryFree()
    {

    }

    /// <summary>
    /// The state is refreshed when the main frame finishes loading and when lottery data is
    /// initialised.
    /// </summary>
    public override void Init()
    {
        base.Init();

        CommonUIManager.Instance._event._eventLoaded += _event__eventLoaded;
        LotteryManager.Instance._event._eventOnInitLottery += _event__eventOnInitLottery;
    }

    public override void UnInit()
    {
        base.UnInit();

        CommonUIManager.Instance._event._eventLoaded -= _event__eventLoaded;
        LotteryManager.Instance._event._eventOnInitLottery -= _event__eventOnInitLottery;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();

        // Only keys 1 and 2 are ever checked, so _bOrValue is true when CheckCanUseFree returns
        // true for either one.
        _dicCheck[1] =
            LotteryManager.Instance.CheckCanUseFree(1);

        _dicCheck[2] =
            LotteryManager.Instance.CheckCanUseFree(2);

        // Recomputed here so that CheckParam and SendCheckEvent see the new combined value as soon
        // as GenerateCheck returns.
        ReGenerateOrValue();
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);

        // Null or 0 returns the combined flag. 1 or 2 returns that single result, and any other
        // int returns false.
        if (objParam == null || (int)objParam == 0)
        {
            return _bOrValue;
        }

        if (!_dicCheck.ContainsKey((int)objParam))
        {
            return false;
        }

        return _dicCheck[(int)objParam];
    }

    /// <summary>
    /// ORs every stored entry; when both are false, the flag is false.
    /// </summary>
    private void ReGenerateOrValue()
    {
        _bOrValue = false;

        foreach (var each in _dicCheck)
        {
            _bOrValue |= each.Value;
        }
    }

    /// <summary>
    /// Only the combined flag is sent; per-key results are read through CheckParam.
    /// </summary>
    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.LotteryFree, _bOrValue, null);
    }

    void _event__eventLoaded(ID_FRAME idFrame)
    {
        // When any other frame loads, the state is left unchanged.
        if(idFrame == ID_FRAME.ID_MAINFRAME)
        {
            GenerateCheck();
            SendCheckEvent();
        }
    }

    void _event__eventOnInitLottery()
    {
        GenerateCheck();
        SendCheckEvent();
    }
}
