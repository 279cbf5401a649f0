/*
 * A camera controller built on a two-state machine (Normal and CombineSkill) that also gives
 * access to the scene's cameras. Awake sets the static Instance and finds CameraFollow on the
 * "Cameras" object and CameraShake on this object. It then builds the machine and enters Normal,
 * and Update advances the machine every frame. The main, UI, player and effect cameras are looked
 * up by name on first use and cached.
 */
using UnityEngine;
using DataFormat;

public class MainCameraMgr : FSMMono<MainCameraMgr, MainCameraMgr.States>
{
    public enum States
    {
        Normal,
        CombineSkill,
    }
    public static MainCameraMgr Instance;
    private Camera _main;
    CameraFollow _comFollow;
    CameraShake _comShake;
    private Camera _camPlayer;
    private Camera _camUI;
    private Camera _camEffect;
    /// <summary>
    /// Kept as fields so each registered state keeps its data, such as the combine-skill camera
    /// list, between entries.
    /// </summary>
    public MainCameraState_Normal stateNormal = new MainCameraState_Normal();
    public MainCameraState_CombineSkill stgateCombineSkill = new MainCameraState_CombineSkill();

    public override void FSMInit()
    {
        base.FSMInit();

        // Must run before ChangeState, since the states become usable only once registered here.
        FSM = new FiniteStateMachine<MainCameraMgr, States>(this);
        FSM.RegisterState(stateNormal);
        FSM.RegisterState(stgateCombineSkill);
    }

    public Camera mainCam
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed camera as null, so a new main
            // camera is picked up on the next access.
            if (_main == null)
            {
                _main = Camera.main;
            }
            return _main;
        }
    }

    public CameraFollow cameraFollow { get { return _comFollow; } }
    public CameraShake cameraShake { get { return _comShake; } }

    public Camera cameraUI
    {
        get
        {
            if (_camUI == null)
            {
                // Takes the first Camera found under the "UI Root" object.
                GameObject cobNGUI = GameObject.Find("UI Root");
                _camUI = cobNGUI.GetComponentInChildren<Camera>();
            }
            return _camUI;
        }
    }

    public Camera camPlayer
    {
        get
        {
            if (_camPlayer == null)
            {
                // Looks for a child named "cameraPlayer" under the current main camera's
                // transform.
                Transform temp = Camera.main.transform.FindChild("cameraPlayer");
                _camPlayer = temp.GetComponent<Camera>();
            }
            return _camPlayer;
        }
    }

    public Camera camEffect
    {
        get
        {
            if (_camEffect == null)
            {
                // Looks for a child named "cameraEffect" under the current main camera's
                // transform.
                Transform temp = Camera.main.transform.FindChild("cameraEffect");
                _camEffect = temp.GetComponent<Camera>();
            }

            return _camEffect;
        }
    }

    void Awake()
    {
        Instance = this;

        _comFollow = GameObject.Find("Cameras").GetComponent<CameraFollow>();
        _comShake = GetComponent<CameraShake>();
        // A missing component only logs a warning; setup continues.
        if (_comFollow == null)
        {
            Debug.LogWarning("<color=red>[Warning]</color>---CameraFollow 在Cameras上找不到");
        }
        if (_comShake == null)
        {
            Debug.LogWarning("<color=red>[Warning]</color>---CameraShake没找到！");
        }
        FSMInit();

        // The machine starts in Normal; the combine-skill state is entered later through
        // ChangeState.
        ChangeState(States.Normal);
    }

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }
}
