/// <summary>
/// 状态
/// </summary>
public interface IBuffLogic
{
    int LogicID { get; }
    /// <summary>
    /// ref lets each stage update the caller's BuffLogicData variable in place.
    /// </summary>
    void BuffEnter(ref BuffLogicData data);
    void BuffExcute(ref BuffLogicData data);
    /// <summary>
    /// bAuto defaults to true when omitted.
    /// </summary>
    void BuffExit(ref BuffLogicData data, bool bAuto = true);
    bool CheckNeedExit(ref BuffLogicData data);
}
