using UnityEngine;

/// <summary>
/// Life steal: while equipped, every hit of the given skill on another role heals the hero by
/// fRatio of the health it took plus nAddValue.
/// </summary>
public class BuffCom_BloodSucke : MonoBehaviour
{
    RunHealth _comHealth;
    int _nSkillID;
    float _fRatio;
    int _nAddValue;
    bool _bEquiped;

    public void Equip(RunHealth comHealth, int nSkillID, float fRatio, int nAddValue)
    {
        UnEquip();
        _comHealth = comHealth;
        _nSkillID = nSkillID;
        _fRatio = fRatio;
        _nAddValue = nAddValue;
        GlobalDelegate.Instacne().AnythingOnHurtEvent += OnAnythingOnHurt;
        _bEquiped = true;
    }

    public void UnEquip()
    {
        if (_bEquiped)
        {
            GlobalDelegate.Instacne().AnythingOnHurtEvent -= OnAnythingOnHurt;
            _bEquiped = false;
        }
    }

    void OnAnythingOnHurt(RunHealth comHealth, float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        if (_comHealth == null || comHealth == _comHealth || fHurtOff <= 0 || nSkillID != _nSkillID)
        {
            return;
        }
        _comHealth.AddLife(fHurtOff * _fRatio + _nAddValue);
    }

    void OnDestroy()
    {
        UnEquip();
    }
}
