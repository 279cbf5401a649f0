/// <summary>
/// Read-write attack stats: power as a float, and type, level, hit and restrain values as ints.
/// </summary>
public interface IAttacker
{
    float _attackPower { get; set; }
    int _myType { get; set; }
    int _myLevel { get; set; }
    int _myHitRate { get; set; }
    int _myRestrainAdd { get; set; }
    int _myRestrainReduce { get; set; }
    int _myHitRateHurt { get; set; }
}
