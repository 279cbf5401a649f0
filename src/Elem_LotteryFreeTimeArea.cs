/*
 * Drives the free-draw area of a lottery button with a three-state machine: no free draws left,
 * free draws waiting on a cooldown, and a free draw ready now. Init stores the lottery id, the
 * free count, the remaining cooldown and the moment that cooldown was received, then picks the
 * starting state. Each state's Enter switches between showing the price line and the free label.
 * Only the cooldown state does work per frame, counting down from the stored values and moving on
 * when the time runs out.
 */
using System;
using UnityEngine;

public class Elem_LotteryFreeTimeArea : FSMMono<Elem_LotteryFreeTimeArea, Elem_LotteryFreeTimeArea.State>
{
    public enum State
    {
		NoFreeTimes,
        HasFreeTimesInCD,
        HasFreeTimesNotInCD
    }

	public UILabel _lbFreeTime;
	public UILabel _lbConsumeFree;
	public Elem_ResLine _resConsume;

	private int _nLotteryId;
	private int _nLeftFreeTimes;
	/// <summary>
	/// Local time at which _nLeftCD was received; the countdown is measured from this moment.
	/// </summary>
	private DateTime _dtGetCDTime;
	/// <summary>
	/// Cooldown in seconds that remained at _dtGetCDTime.
	/// </summary>
	private int _nLeftCD;

	private Elem_LotteryFreeTimeAreaState_NoFreeTimes stateNoFreeTimes = new Elem_LotteryFreeTimeAreaState_NoFreeTimes();
	private Elem_LotteryFreeTimeAreaState_HasFreeTimesInCD stateHasFreeTimesInCD = new Elem_LotteryFreeTimeAreaState_HasFreeTimesInCD();
	private Elem_LotteryFreeTimeAreaState_HasFreeTimesNotInCD stateHasFreeTimesNotInCD = new Elem_LotteryFreeTimeAreaState_HasFreeTimesNotInCD();

	public override void FSMInit()
	{
		base.FSMInit();
		FSM = new FiniteStateMachine<Elem_LotteryFreeTimeArea, State>(this);
		FSM.RegisterState(stateNoFreeTimes);
		FSM.RegisterState(stateHasFreeTimesInCD);
		FSM.RegisterState(stateHasFreeTimesNotInCD);
	}

	public int LotteryId
	{
		get
		{
			return _nLotteryId;
		}
	}

	public int LeftFreeTimes
	{
		get
		{
			return _nLeftFreeTimes;
		}
	}

	public DateTime GetCDTime
	{
		get
		{
			return _dtGetCDTime;
		}
	}

	public int LeftCD
	{
		get
		{
			return _nLeftCD;
		}
	}

	private void Awake()
	{
		FSMInit();
	}

	private void Update()
	{
		FSM.Update();
	}

	public void Init(int nLotteryId, int nLeftFreeTimes, int nLeftFreeCD, DateTime dtGetCdTime)
	{
		_nLotteryId = nLotteryId;
		// Negative counts are stored as zero. The state choice below tests the raw value, which
		// gives the same result because it only checks for greater than zero.
		_nLeftFreeTimes = Mathf.Max(0, nLeftFreeTimes);
		_dtGetCDTime = dtGetCdTime;
		_nLeftCD = nLeftFreeCD;

		if (nLeftFreeTimes > 0)
		{
			if (nLeftFreeCD > 0)
			{
				ChangeState(State.HasFreeTimesInCD);
			}
			else
			{
				ChangeState(State.HasFreeTimesNotInCD);
			}
		}
		else
		{
			ChangeState(State.NoFreeTimes);
		}
	}
}

public class Elem_LotteryFreeTimeAreaState_NoFreeTimes : FSMState<Elem_LotteryFreeTimeArea, Elem_LotteryFreeTimeArea.State>
{
    public override Elem_LotteryFreeTimeArea.State StateID
    {
        get
        {
            return Elem_LotteryFreeTimeArea.State.NoFreeTimes;
        }
    }

    public override void Enter()
    {
        base.Enter();

		entity._lbFreeTime.gameObject.SetActive(true);
		entity._lbConsumeFree.gameObject.SetActive(false);
		entity._resConsume.gameObject.SetActive(true);
		LotteryConfig config = LotteryConfig.dic[entity.LotteryId];
	
		entity._resConsume.InitSet((BankItemID)config.LotteryResourceType, config.LotteryResourceNum1);
		// Shows free draws left against the total. A configured total of 0 is shown as 1, matching
		// Elem_LotteryWnd, which treats such a lottery as having one free draw.
		entity._lbFreeTime.text = string.Format(Localization.Get("mianfeicishu"), entity.LeftFreeTimes, config.LotteryFreeTimes == 0 ? 1 : config.LotteryFreeTimes);	
    }
}

public class Elem_LotteryFreeTimeAreaState_HasFreeTimesInCD : FSMState<Elem_LotteryFreeTimeArea, Elem_LotteryFreeTimeArea.State>
{
    public override Elem_LotteryFreeTimeArea.State StateID
    {
        get
        {
			return Elem_LotteryFreeTimeArea.State.HasFreeTimesInCD;
        }
    }

    public override void Enter()
    {
        base.Enter();

		entity._lbFreeTime.gameObject.SetActive(true);
		entity._lbConsumeFree.gameObject.SetActive(false);
		entity._resConsume.gameObject.SetActive(true);
		// The countdown text is written by Execute, not here.
		LotteryConfig config = LotteryConfig.dic[entity.LotteryId];
		
		entity._resConsume.InitSet((BankItemID)config.LotteryResourceType, config.LotteryResourceNum1);
    }

	public override void Execute()
	{
		base.Execute();

		// Seconds left equal the stored cooldown minus the whole seconds elapsed since it was
		// received. For example, a cooldown of 300 with 120 s elapsed gives 180.
		int nLeftTime = entity.LeftCD - (int)(DateTime.Now - entity.GetCDTime).TotalSeconds;
		if (nLeftTime <= 0)
		{
			nLeftTime = 0;

			// At zero the area moves to NoFreeTimes if no free draws remain, otherwise to the
			// ready state. The label is not updated on this frame.
			if (entity.LeftFreeTimes <= 0)
			{
				entity.ChangeState(Elem_LotteryFreeTimeArea.State.NoFreeTimes);
			}
			else
			{
				entity.ChangeState(Elem_LotteryFreeTimeArea.State.HasFreeTimesNotInCD);
			}
		}
		else
		{
			entity._lbFreeTime.text = string.Format(Localization.Get("Xhoumianfei"), ToolsUseful.GenerateCoolDownTime_hms(nLeftTime));
		}
	}
}

public class Elem_LotteryFreeTimeAreaState_HasFreeTimesNotInCD : FSMState<Elem_LotteryFreeTimeArea, Elem_LotteryFreeTimeArea.State>
{
    public override Elem_LotteryFreeTimeArea.State StateID
    {
        get
        {
			return Elem_LotteryFreeTimeArea.State.HasFreeTimesNotInCD;
        }
    }

    public override void Enter()
    {
        base.Enter();

		entity._lbFreeTime.gameObject.SetActive(true);
		// The ready state hides the price and shows the free label in its place.
		entity._lbConsumeFree.gameObject.SetActive(true);
		entity._resConsume.gameObject.SetActive(false);
		LotteryConfig config = LotteryConfig.dic[entity.LotteryId];
		
		entity._lbFreeTime.text = string.Format(Localization.Get("mianfeicishu"), entity.LeftFreeTimes, config.LotteryFreeTimes == 0 ? 1 : config.LotteryFreeTimes);
    }
}
