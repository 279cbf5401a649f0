/*
 * Default camera state; it only reports its state ID and adds no behaviour of its own.
 */
using UnityEngine;

public class MainCameraState_Normal : FSMState<MainCameraMgr, MainCameraMgr.States>
{
    public override MainCameraMgr.States StateID
    {
        get { return MainCameraMgr.States.Normal; }
    }
}
