/*
 * Shows the current player's MP as a slider that fades out when MP is full and fades in when it is
 * not. A global state, set in Start, reads the player's MP, picks the full or not-full state and
 * updates the slider; entering a state starts the matching fade. Awake enters the full state
 * before _bInit is set, so the first hide happens at once instead of animating. With no current
 * player the bar goes to Normal, which makes it transparent immediately.
 */
using UnityEngine;

public class Elem_MPShow : FSMMono<Elem_MPShow, Elem_MPShow.State>
{
	public enum State
	{
		Normal,
		PercentFillFull,
		PercentNotFull
		,GS_CheckMP
	}

	public UISlider _sldProgress;
	public UISprite _sldRoot;
	public Transform _fillEffect;

	/// <summary>
	/// Set in Start. Until then the full state hides the bar with zero duration.
	/// </summary>
	bool _bInit ;

	//默认状态
	MPShowState_GSCheckMP stateGSCheckMP = new MPShowState_GSCheckMP();
	MPShowState_Normal stateNormal = new MPShowState_Normal();
	MPShowState_PercentFillFull stateFillFull = new MPShowState_PercentFillFull();
	MPShowState_PercentNotFill stateNotFull = new MPShowState_PercentNotFill();

	public override void FSMInit()
	{
		base.FSMInit();
		FSM = new FiniteStateMachine<Elem_MPShow, State>(this);
		FSM.RegisterState(stateGSCheckMP);
		FSM.RegisterState(stateNormal);
		FSM.RegisterState(stateFillFull);
		FSM.RegisterState(stateNotFull);
	}

	public bool Inited
	{
		get
		{
			return _bInit;
		}
	}

	private void Awake()
	{
		FSMInit();

		ChangeState(State.PercentFillFull);
    }

	void Start()
	{
		_bInit = true;
		ChangeGlobalState(State.GS_CheckMP);
	}

	void Update()
	{
		FSM.Update();
	}

	public void Anim_TranslateToShow(float fDur = 0.5f)
	{
		// Stopping any running fade first keeps a show and a hide from competing over the sprite's
		// alpha.
		StopAllCoroutines();
		_fillEffect.gameObject.SetActive(true);
		StartCoroutine(ToolsUseful.OnFadeInOrOutSpriteEx(fDur, _sldRoot, 0.0f, 1.0f));
	}

	public void Anim_TranslateToHide(float fDur = 0.5f)
	{
		StopAllCoroutines();
		// The fill effect is switched off only once the fade-out finishes.
		StartCoroutine(ToolsUseful.OnFadeInOrOutSpriteEx(fDur, _sldRoot, 1.0f, 0.0f, delegate()
		{
			_fillEffect.gameObject.SetActive(false);
		}));
	}

	public void UpdateValue(float fCurValue, float fMaxValue)
	{
		// Ratio for the slider; for example, 30 of 120 MP gives 0.25.
		_sldProgress.value = fCurValue / fMaxValue;
	}



}

public class MPShowState_Normal : FSMState<Elem_MPShow, Elem_MPShow.State>
{
	public override Elem_MPShow.State StateID
	{
		get
		{
			return Elem_MPShow.State.Normal;
		}
	}

	public override void Enter()
	{
		base.Enter();
		Color color = entity._sldRoot.color;
		color.a = 0;
		entity._sldRoot.color = color;
		entity._fillEffect.gameObject.SetActive(false);
	}
}

public class MPShowState_PercentFillFull : FSMState<Elem_MPShow, Elem_MPShow.State>
{
	public override Elem_MPShow.State StateID
	{
		get
		{
			return Elem_MPShow.State.PercentFillFull;
		}
	}

	public override void Enter()
	{
		base.Enter();
		
		//starttostart时候不要动画
		if ( entity.Inited == false)
		{
			// Zero duration hides the bar at once during the Awake setup.
			entity.Anim_TranslateToHide(0.0f);
			return;                   
		}
		entity.Anim_TranslateToHide();
	}
}

public class MPShowState_PercentNotFill : FSMState<Elem_MPShow, Elem_MPShow.State>
{
	public override Elem_MPShow.State StateID
	{
		get
		{
			return Elem_MPShow.State.PercentNotFull;
		}
	}

	public override void Enter()
	{
		base.Enter();
		entity.Anim_TranslateToShow();
	}
}

public class MPShowState_GSCheckMP : FSMState<Elem_MPShow, Elem_MPShow.State>
{
	public override Elem_MPShow.State StateID
	{
		get
		{
			return Elem_MPShow.State.GS_CheckMP;
		}
	}

	public override void Enter()
	{
		base.Enter();
	}

	public override void Exit()
	{
		base.Exit();
	}

	/// <summary>
	/// These helpers skip ChangeState when already in the target state, so the fade is not
	/// restarted every frame.
	/// </summary>
	private void ChangeToFillFull()
	{
		if (entity.GetCurStateID() == Elem_MPShow.State.PercentFillFull)
		{
			return;
		}
		entity.ChangeState(Elem_MPShow.State.PercentFillFull);
	}

	private void ChangeToNotFull()
	{
		if (entity.GetCurStateID() == Elem_MPShow.State.PercentNotFull)
		{
			return;
		}
		entity.ChangeState(Elem_MPShow.State.PercentNotFull);
	}

	private void ChangeToNormal()
	{
		if (entity.GetCurStateID() == Elem_MPShow.State.Normal)
		{
			return;
		}
		entity.ChangeState(Elem_MPShow.State.Normal);

	}

	public override void Execute()
	{
		base.Execute();

		RunPlayerController curPlayerCtrl = GameManager.Instance.playerTeam.curPlayer;
		if(curPlayerCtrl == null)
		{
			ChangeToNormal();
			return;
		}

		// Approximately counts MP within float rounding of the maximum as full.
		bool isFull = Mathf.Approximately(curPlayerCtrl.PlayerMP, curPlayerCtrl.maxMP);
		if (isFull)
		{
			ChangeToFillFull();
		}
		else
		{
			ChangeToNotFull();
		}
		
		// The slider is updated even while hidden, so it shows the current value when it fades in.
		entity.UpdateValue(curPlayerCtrl.PlayerMP, curPlayerCtrl.maxMP);
	}
}
