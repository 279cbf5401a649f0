/*
 * Waits a set number of milliseconds after StartListener, then runs the step's process. The wait
 * runs as a coroutine on the hanger, either with scaled WaitForSeconds or with a real-time loop.
 * CheckNow reports done when the delay is zero or less, or once the wait has finished. Each setup
 * call adds to _nInitCount, and Clear resets state only when at most one setup remains pending.
 */
using System.Collections;
using UnityEngine;
using System;

public class GuideListener_TimeDelay : GuideListener_Base
{
    bool _bIsIgnoreTimeScale;
    /// <summary>
    /// The delay in milliseconds. For example, 1500 waits 1.5 seconds.
    /// </summary>
    int _nDelay;
    MonoBehaviour _monoHanger;
    bool _bStartingDelayIsFinish;
    /// <summary>
    /// Counts the setups not yet cleared. Clear resets state when at most one setup is pending;
    /// each further setup absorbs one Clear.
    /// </summary>
    int _nInitCount;
    //================================================//
    public GuideListener_TimeDelay()
    {

    }

    public override void Clear()
    {
        // For example, after two setups the first Clear drops the count from 2 to 1 and returns.
        // The second Clear resets everything.
        if (_nInitCount > 1)
        {
            _nInitCount--;
            return;
        }
        _nInitCount = 0;
        base.Clear();
        _nDelay = 0;
        _monoHanger = null;
        _bStartingDelayIsFinish = false;
        _bIsIgnoreTimeScale = false;
    }

    public override GuideListener_Base SetListenerData(Hashtable tableParam, Action actionRunProcess)
    {
        base.SetListenerData(tableParam, actionRunProcess);

        ToolsUseful.GetTableParam<bool>(tableParam, "ignoreTimeScale", ref _bIsIgnoreTimeScale);

        // Without monoHanger the method returns before _nInitCount is raised.
        if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
        {
            Debug.LogError("<color=red>[Error]</color>---没有设置monoHanger !!");
            return this;
        }
        if (!ToolsUseful.GetTableParam<int>(tableParam, "delay", ref _nDelay))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有设置延迟时间(delay)，大丈夫？？");
        }

        _nInitCount++;
        return this;
    }

    public override void StartListener()
    {
        base.StartListener();

        // The coroutine belongs to the hanger, so deactivating or destroying the hanger's
        // GameObject stops the wait before RunProcess is reached.
        _monoHanger.StartCoroutine(OnStarting());
    }

    //这里必须要重写！！！！不然看不到延迟时间效果
    public override bool CheckNow()
    {
        // A delay of zero or less passes at once, whether or not the coroutine has run.
        if (_nDelay <= 0)
        {
            return true;
        }
        return _bStartingDelayIsFinish;
    }

    public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
    {
        // nParam1 becomes the delay. Any nParam2 above 0 turns on ignoreTimeScale.
        return new GuideListenerSeqData(GuideListenerType.ListenTimeDelay,
                                                                        ToolsUseful.Hash(
                                                                            "ignoreTimeScale", config.nParam2 > 0 ? true : false,
                                                                            "delay", config.nParam1,
                                                                            "monoHanger", (MonoBehaviour)extraData));
    }

    public GuideListener_Base SetListenerData(Action actionRunProcess, bool bIsOneShot, int nDelay, bool bIsIgnoreTimeScale,
                                                MonoBehaviour monoHanger = null)
    {
        base.SetListenerData(actionRunProcess, bIsOneShot);
        _nDelay = nDelay;
        _bIsIgnoreTimeScale = bIsIgnoreTimeScale;
        _monoHanger = monoHanger;
        _nInitCount++;
        return this;
    }
    IEnumerator OnStarting()
    {
        // Reset first, so a restarted wait is reported as unfinished until it ends.
        _bStartingDelayIsFinish = false;
        if (!_bIsIgnoreTimeScale)
        {
            // Scaled time, so a timeScale of 0 holds the wait indefinitely.
            yield return new WaitForSeconds((float)_nDelay / 1000);
        }
        else
        {
            // Checked each frame against realtimeSinceStartup, which timeScale does not affect.
            float nNeedWaitSec = (float)_nDelay / 1000;
            float nStartTime = Time.realtimeSinceStartup;
            while (true)
            {
                float nOff = Time.realtimeSinceStartup - nStartTime;
                Debug.Log("TimeDelay waitOff:" + nOff);
                if (nOff >= nNeedWaitSec)
                {
                    break;
                }
                yield return null;
            }
        }

        // The flag is set before RunProcess, so a CheckNow made during the process sees the wait
        // as finished.
        _bStartingDelayIsFinish = true;
        RunProcess();
    }
}
