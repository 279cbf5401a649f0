/*
 * Runs one buff on one target through its lifetime. ReEnable binds the buff id, attacker, hitter
 * and level into a BuffLogicData. It caches the config from BuffConfig.dic and fetches the logic
 * object shared for that config's logic id. AppearProcess plays the start effect, runs the logic's
 * enter and execute steps once and turns updating on. The owner then calls UpdateProcess each tick
 * with the elapsed time, and a true result asks it to remove the buff. DisappearProcess turns
 * updating off, swaps to the end effect and calls the logic's exit. The logic receives the same
 * BuffLogicData by ref at every step, so values stored at execute are still there at exit.
 */
using UnityEngine;
using System.Collections;
/*************************************************
 * Buff基类
*************************************************
 */
public class BuffBase
{
    /// <summary>
    /// Subscribers are told each time the logic executes: once in AppearProcess and again on every
    /// interval tick.
    /// </summary>
    public BuffEvent _event = new BuffEvent();

    /// <summary>
    /// Owned by this buff and reused by ReEnable; per-buff values live here because the logic
    /// object is shared between buffs.
    /// </summary>
    private BuffLogicData _logicData;
    private BuffConfig _config;
    private IBuffLogic _logic;

    /// <summary>
    /// Time since the last interval execution; only Update_Interval reads it.
    /// </summary>
    private float _fCurIntervalTime;
    /// <summary>
    /// Time since AppearProcess or the last CoverProcess; read by both timed update modes and by
    /// GetLeftTimePer.
    /// </summary>
    private float _fCurTotalTime;
    /// <summary>
    /// Set true only at the end of AppearProcess and false in DisappearProcess; while false,
    /// UpdateProcess keeps the buff without ticking it.
    /// </summary>
    private bool _bCanUpdate;

    private GameObject _effectObj;


    public BuffBase(int nBuffID, GameObject goAttacker, GameObject goHitter, int nLev = 1)
    {
        _logicData = new BuffLogicData();
        ReEnable(nBuffID, goAttacker, goHitter, nLev);
    }

    #region 方法
    /// <summary>
    /// Looks the config up again on every read from the stored id, while _config is the copy cached
    /// by ReEnable.
    /// </summary>
    public BuffConfig config
    {
        get { return BuffConfig.dic[_logicData._nBuffID]; }
    }
    /// <summary>
    /// Returns elapsed time over duration, e.g. 3 s into a 10 s buff gives 0.3; a duration of zero
    /// gives 1, and Once or unknown types give 0.
    /// </summary>
    public float GetLeftTimePer()
    {
        switch ((BuffEffectType)_config.buffEffectType)
        {
            case BuffEffectType.Continuous:
            case BuffEffectType.Interval:
                if (_config.buffContinuousTime == 0)
                {
                    return 1;
                }
                return _fCurTotalTime / _config.buffContinuousTime;
            case BuffEffectType.Once:
                return 0;
            default: return 0;
        }
    }
    /// <summary>
    /// Clears the stored backup values first, so values saved by an earlier Change do not carry
    /// over when the instance is reused for a new buff.
    /// </summary>
    public void ReEnable(int nBuffID, GameObject goAttacker, GameObject goHitter, int nLev)
    {
        _logicData.ClearBackUpData();
        _logicData._nBuffID = nBuffID;
        _logicData._goAttacker = goAttacker;
        _logicData._goHitter = goHitter;
        _logicData._nLev = nLev;

        _config = BuffConfig.dic[nBuffID];

        // The logic is looked up only when CheckNull reports that the config is present.
        if (!ToolsUseful.CheckNull(_config, "Buff : " + nBuffID + " Config Not Found!!!!!!!"))
        {
            _logic = BuffLogicManager.Instance().GetLogicByID(_config.buffLogicId);
            ToolsUseful.CheckNull(_logic, "BuffLogic: " + _config.buffLogicId + " Not Found !!!!!!!");
        }
    }
    /// <summary>
    /// Enter runs before the first execute. Timers are zeroed after it, so the first interval and
    /// the duration both count from this call.
    /// </summary>
    public void AppearProcess()
    {
        PlayBuffEffect();

        UnityEngine.Debug.LogWarning("显示特效");

        _logic.BuffEnter(ref _logicData);
        _logic.BuffExcute(ref _logicData);
        _event.OnExcuteEvent(this);

        _fCurIntervalTime = 0;
        _fCurTotalTime = 0;

        _bCanUpdate = true;
    }

    /// <summary>
    /// Only sets the new level and restarts both timers; the logic is not called, so what the last
    /// execute applied stays in place until exit.
    /// </summary>
    public void CoverProcess(int nNewLev)
    {
        _logicData._nLev = nNewLev;
        _fCurTotalTime = 0;
        _fCurIntervalTime = 0;
    }

    /// <summary>
    /// bAuto is passed on unchanged to the logic's BuffExit.
    /// </summary>
    public void DisappearProcess(bool bAuto = true)
    {
        _bCanUpdate = false;
        UnityEngine.Debug.LogWarning("销毁特效");
        PlayBuffEffect(false);
        _logic.BuffExit(ref _logicData, bAuto);
    }
    #endregion

    #region Effect

    public GameObject effectObj
    {
        get { return _effectObj; }
    }

    /// <summary>
    /// With true, plays the start effect at buffBindNode. With false, drops the running effect for
    /// non-Once buffs and plays the end effect at buffEndBindNode. The local isAppearEffect is true
    /// only for Once buffs and is passed as destroyAuto.
    /// </summary>
    private void PlayBuffEffect(bool bIsAppearEffect = true)
    {
        //一次性的新Buff直接放后台
        bool isAppearEffect = _config.buffEffectType == (int)BuffEffectType.Once ? true : false;

        // On disappear, the running start effect of a timed buff goes back to the pool before the
        // end effect is loaded.
        if (!bIsAppearEffect && _config.buffEffectType != (int)BuffEffectType.Once)
        {
            ObjectPool.Instance().DestroyObject(_effectObj, 0);
            _effectObj = null;
        }

        if (_config == null)
        {
            return;
        }

        string strBindNode = string.Empty;
        string strEffectName = string.Empty;

        //获取相关字段
        if (bIsAppearEffect)
        {
            // A missing prefab id ends the call quietly, so that buff shows no effect.
            if (!SkillPrefabConfig.dic.ContainsKey(_config.buffEffectId))
            {
                return;
            }

            strBindNode = _config.buffBindNode;
            strEffectName = SkillPrefabConfig.dic[_config.buffEffectId].effectName;
        }
        else
        {
            if (!SkillPrefabConfig.dic.ContainsKey(_config.buffEffectEndId))
            {
                return;
            }
            strBindNode = _config.buffEndBindNode;
            strEffectName = SkillPrefabConfig.dic[_config.buffEffectEndId].effectName;
        }

        ObjectBindPointCom bindPointCom = ToolsUseful.DefaultGetComponent<ObjectBindPointCom>(_logicData._goHitter);

        Transform trans = bindPointCom.GetPoint(strBindNode);
        // If the named bind node is not found, the effect attaches to the hitter's root transform.
        if (null == trans)
        {
            trans = _logicData._goHitter.transform;
        }


        //加载特效
        Hashtable tabParam = ToolsUseful.Hash
            (
                "name", strEffectName,
                "folder", "Particle/Bullet",
                "position", trans.position,
                "bindPoint", trans,
                "destroyAuto", isAppearEffect
            );

        // Both branches keep the loaded effect, so after disappear _effectObj refers to the end
        // effect.
        OneShotEffectMgr.Instance().OneShotParticleEffect(tabParam, null, (GameObject effect) =>
        {
            if (bIsAppearEffect)
            {
                _effectObj = effect;
            }
            else
            {
                _effectObj = effect;
            }
        });
    }
    #endregion
    #region Update
    /// <summary>
    /// 循环Buff
    /// 间隔型Buff
    /// 一次性Buff
    /// </summary>
    /// <returns>需要移除</returns>
    public bool UpdateProcess(float fInterval)
    {
        // Returning false keeps a buff that has not appeared yet, or has already disappeared; an
        // unknown effect type returns true and is removed.
        if (!_bCanUpdate)
        {
            return false;
        }
        switch (_config.buffEffectType)
        {
            case (int)BuffEffectType.Continuous:
                return Update_Continunity(fInterval);
            case (int)BuffEffectType.Interval:
                return Update_Interval(fInterval);
            case (int)BuffEffectType.Once:
                return Update_Once(fInterval);
            default:
                return true;
        }
    }
    /// <summary>
    /// 间隔效果类型的Buff Update
    /// </summary>
    private bool Update_Interval(float fInterval)
    {
        // Example with buffInterval 1 and ticks of 0.4: the third tick reaches 1.2, executes, and
        // resets to 0, dropping the extra 0.2.
        _fCurIntervalTime += fInterval;

        if (_fCurIntervalTime >= _config.buffInterval)
        {
            _logic.BuffExcute(ref _logicData);
            _event.OnExcuteEvent(this);
            _fCurIntervalTime = 0;
        }

        _fCurTotalTime += fInterval;

        //退出条件
        if ((_config.buffContinuousTime > 0 && _fCurTotalTime > _config.buffContinuousTime)
        || _logic.CheckNeedExit(ref _logicData))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 持续效果类型的Buff Update
    /// </summary>
    private bool Update_Continunity(float fInterval)
    {
        // Unlike the interval mode, this uses >=, so the buff ends on the tick that reaches the
        // duration exactly.
        _fCurTotalTime += fInterval;
        //退出条件
        if ((config.buffContinuousTime > 0 && _fCurTotalTime >= _config.buffContinuousTime)
        || _logic.CheckNeedExit(ref _logicData))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 一次性类型的Buff Update
    /// </summary>
    private bool Update_Once(float fInterval)
    {
        // A Once buff has already executed in AppearProcess, so it is removed on its first update.
        return true;
    }
    #endregion
	//////////////////////////event//////////////////////////
	#region 事件委托 [作为监听]
    public class BuffEvent
	{
		public delegate void OnExcute(BuffBase buff);
		public event OnExcute _eventOnExcute;

		public void OnExcuteEvent(BuffBase buff)
		{
			// Raising the event with no subscribers does nothing.
			if (_eventOnExcute != null)
			{
				_eventOnExcute( buff );
			}
		}
	}
	#endregion
}
