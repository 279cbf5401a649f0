/*
 * Lazily creates one manager that maps each BattleSeqType to a single shared IBattleSeq, filled
 * once in the constructor with the player and defence sequences. GetBattleSeq and the indexer both
 * look up that dictionary and throw KeyNotFoundException for any other type.
 */
using System.Collections.Generic;

public class BattleSeqMgr
{
    static BattleSeqMgr _Instance;
    Dictionary<BattleSeqType, IBattleSeq> _dict = new Dictionary<BattleSeqType, IBattleSeq>();

    private BattleSeqMgr()
    {
        Init();
    }

    public static BattleSeqMgr Instance
    { 
        get
        {
            if(_Instance == null)
            {
                _Instance = new BattleSeqMgr();
            }

            return _Instance;
        }
    }

    private void Init()
    {
        _dict.Add(BattleSeqType.PlayerBattleSeq, new PlayerBattleSeq());
        _dict.Add(BattleSeqType.PlayerDefSeq, new PlayerDefSeq());
    }

    public IBattleSeq GetBattleSeq(BattleSeqType eType)
    {
        return _dict[eType];
    }

    public IBattleSeq this[BattleSeqType key]
    {
        get
        {
            return _dict[key];
        }
    }
}
