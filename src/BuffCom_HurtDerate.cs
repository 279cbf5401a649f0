using UnityEngine;

/// <summary>
/// Damage reduction: each hit is lowered by buffParam1 per mille (+ buffParam11 per level above
/// 1; 0 means the whole hit). With buffParam2 (+ buffParam12 per level) above 0 it is a shield
/// that takes that much in total; once used up, with bAutoUnEquip it unequips itself and calls
/// back so the buff can end.
/// </summary>
public class BuffCom_HurtDerate : MonoBehaviour
{
    RunHealth _comHealth;
    float _fRate;
    bool _bShield;
    float _fShieldLeft;
    bool _bAutoUnEquip;
    System.Action _actionAutoUnEquip;

    public void Equip(RunHealth comHealth, BuffLogicData data, bool bAutoUnEquip, System.Action actionAutoUnEquip)
    {
        UnEquip();
        BuffConfig config = BuffConfig.dic[data._nBuffID];
        int nLevAdd = data._nLev - 1;
        _fRate = (config.buffParam1 + nLevAdd * config.buffParam11) / 1000f;
        if (_fRate <= 0)
        {
            _fRate = 1f;
        }
        _fShieldLeft = config.buffParam2 + nLevAdd * config.buffParam12;
        _bShield = _fShieldLeft > 0;
        _bAutoUnEquip = bAutoUnEquip;
        _actionAutoUnEquip = actionAutoUnEquip;

        _comHealth = comHealth;
        _comHealth._event._eventOnWillHurt += OnWillHurt;
    }

    public void UnEquip()
    {
        if (_comHealth != null)
        {
            _comHealth._event._eventOnWillHurt -= OnWillHurt;
            _comHealth = null;
        }
    }

    void OnWillHurt(ref float fWillHurt, int nSkillID)
    {
        if (fWillHurt <= 0)
        {
            return;
        }
        float fReduce = Mathf.Min(fWillHurt, fWillHurt * _fRate);
        if (_bShield)
        {
            fReduce = Mathf.Min(fReduce, _fShieldLeft);
            _fShieldLeft -= fReduce;
        }
        fWillHurt -= fReduce;

        if (_bShield && _fShieldLeft <= 0 && _bAutoUnEquip)
        {
            UnEquip();
            if (_actionAutoUnEquip != null)
            {
                _actionAutoUnEquip();
            }
        }
    }

    void OnDestroy()
    {
        UnEquip();
    }
}
