/*
 * Tracks cooldown timers keyed by integer ID and raises start and update notifications for them.
 * PlayAction looks an action up in ActionConfig.dic, converts its cooldown from seconds to
 * milliseconds and passes it to StartCD. StartCD creates or restarts the ActionCD stored under
 * that ID and fires the start event. Timers advance only when UpdateCD runs, using Time.time. The
 * query methods read the same dictionary and treat unknown IDs as having no cooldown.
 * ActionManager adds a shared instance created on first use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ActionManager : ActionManagerBase
{
    /// <summary>
    /// Created by the first call to CreateInstance or Instance and reused afterwards.
    /// </summary>
    private static ActionManager mInstance = null;

    public ActionManager()
    {
    }

    public static void CreateInstance()
    {
        if (mInstance == null)
        {
            mInstance = new ActionManager();
        }
    }


    public static ActionManager Instance
    {
        get
        {
            // Creates the instance if needed, so this getter never returns null.
            CreateInstance();
            return mInstance;
        }
    }
}

public class ActionManagerBase
{
    /// <summary>
    /// Keyed by cooldown ID. PlayAction uses the action's actionId as this key, which is why
    /// StopAction can look entries up by action ID.
    /// </summary>
    private Dictionary<int, ActionCD> m_cdList = new Dictionary<int, ActionCD>();
    public ActionManagerEvent _event = new ActionManagerEvent();

    public ActionManagerBase()
    {
    }

    public virtual void CleanCD()
    {
        this.m_cdList.Clear();
    }

    public virtual bool IsCooldownFinished(int cdID)
    {
        // An ID that was never started counts as finished, so an action with no entry is usable at
        // once.
        if (!this.m_cdList.ContainsKey(cdID))
        {
            return true;
        }
        return this.m_cdList[cdID].IsFinished;
    }

    public virtual float GetLeftPercent(int cdID)
    {
        if (!this.m_cdList.ContainsKey(cdID))
        {
            // Unknown IDs report no remaining cooldown: 0 here, and 0 ms in GetCDLeftMS.
            return 0f;
        }
        return this.m_cdList[cdID].GetLeftPercent();
    }

    public virtual int GetCDLeftMS(int cdID)
    {
        if (!this.m_cdList.ContainsKey(cdID))
        {
            return 0;
        }
        return this.m_cdList[cdID].GetLeftMS();
    }

    public virtual bool PlayAction(int actionID)
    {
        // IDs missing from the config table return false and start nothing.
        if (!ActionConfig.dic.ContainsKey(actionID))
        {
            return false;
        }
        return this.PlayAction(ActionConfig.dic[actionID]);
    }

    public virtual bool PlayAction(ActionConfig action)
    {
        bool flag = true;
        // The three known types, listed in ActionType, all start the same cooldown. Any other type
        // logs a warning and returns false.
        switch (action.actionType)
        {
            case 0:
                // Converts seconds to milliseconds and truncates in the cast: 1.5 s gives 1500,
                // and 0.0004 s gives 0.
                this.StartCD(action.actionId, (int) (action.actionCDTime * 1000f));
                break;

            case 1:
                this.StartCD(action.actionId, (int) (action.actionCDTime * 1000f));
                break;

            case 2:
                this.StartCD(action.actionId, (int) (action.actionCDTime * 1000f));
                break;

            default:
                UnityEngine.Debug.LogWarning("Unknown action type : " + action.actionType);
                flag = false;
                break;
        }
        return flag;
    }

    public virtual void StartCD(int cdID, int milesec)
    {
        // Reuses the existing ActionCD when this ID has been started before, so each ID holds at
        // most one timer. The start event fires in both branches.
        if (this.m_cdList.ContainsKey(cdID))
        {
            this.m_cdList[cdID].StartCooldown(milesec);
        }
        else
        {
            ActionCD cd = new ActionCD(cdID);
            cd.StartCooldown(milesec);
            this.m_cdList.Add(cdID, cd);
        }
        this._event.OnActionStartEvent(cdID);
    }

    public virtual void StopAction(int actionID)
    {
        // Acts only when the action is configured and has been started at least once. The existing
        // timer is restarted with a zero duration, not removed.
        if (ActionConfig.dic.ContainsKey(actionID) &&
            this.m_cdList.ContainsKey(actionID))
        {
            this.m_cdList[actionID].StartCooldown(0);
        }
    }

    public virtual void UpdateCD()
    {
        // Reads the time once so every timer in this pass advances against the same timestamp.
        float time = UnityEngine.Time.time;
        foreach (ActionCD current in this.m_cdList.Values)
        {
            // Skips finished timers, so update events fire only for cooldowns still running.
            if (!current.IsFinished)
            {
                current.Update(time);
                this._event.OnActionUpdateEvent(current.cdID);
            }
        }
    }

    public class ActionManagerEvent
    {
        private OnActionStart onActionStart;
        private OnActionUpdate onActionUpdate;

        public event OnActionStart _eventOnActionStart
        {
            // Synchronized locks on this object, so concurrent subscribe and unsubscribe calls do
            // not overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onActionStart = (OnActionStart)Delegate.Combine(this.onActionStart, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onActionStart = (OnActionStart)Delegate.Remove(this.onActionStart, value);
            }
        }

        public event OnActionUpdate _eventOnActionUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onActionUpdate = (OnActionUpdate)Delegate.Combine(this.onActionUpdate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onActionUpdate = (OnActionUpdate)Delegate.Remove(this.onActionUpdate, value);
            }
        }

        public void OnActionStartEvent(int cdID)
        {
            // With no subscribers the delegate is null, so the call is skipped.
            if (this.onActionStart != null)
            {
                this.onActionStart(cdID);
            }
        }

        public void OnActionUpdateEvent(int cdID)
        {
            if (this.onActionUpdate != null)
            {
                this.onActionUpdate(cdID);
            }
        }

        public delegate void OnActionStart(int cdID);

        public delegate void OnActionUpdate(int cdID);
    }

    /// <summary>
    /// These values match the actionType cases that PlayAction accepts.
    /// </summary>
    public enum ActionType
    {
        Skill = 0,
        HeroSwitch = 1,
        HeroActivate = 2
    }
}
