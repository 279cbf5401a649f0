/*
 * While a combined skill plays, each configured camera gets a different culling mask, and if it
 * clears to a solid color, a different background color. Camera following is paused for that time.
 * Enter saves each camera's mask, clear flags and color in a list; Exit restores them in the same
 * order and resumes following.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Per-camera target settings; Serializable, so they can be set from the inspector.
/// </summary>
[Serializable]
public class CamCullingData
{
    public Camera _cam;
    public LayerMask _maskTranslateTo;
    public Color _colorTranslateTo = Color.black;
}

/// <summary>
/// 在合体技的时候需要改变摄像机可见
/// </summary>
[Serializable]
public class MainCameraState_CombineSkill : FSMState<MainCameraMgr, MainCameraMgr.States>
{
    public CamCullingData[] _camCullingData;

    /// <summary>
    /// Snapshot of the three camera settings that Exit puts back.
    /// </summary>
    struct CamStateData
    {
        public int _nCullingMask;
        public CameraClearFlags _nClearFlag;
        public Color _color;
    }

    /// <summary>
    /// Holds the snapshots in the order of _camCullingData; Exit pairs them by index, so the array
    /// must not change while this state is active.
    /// </summary>
    List<CamStateData> _lstSrc = new List<CamStateData>();

    public override MainCameraMgr.States StateID
    {
        get { return MainCameraMgr.States.CombineSkill; }
    }

    public override void Enter()
    {
        base.Enter();
        _lstSrc.Clear();
        for (int i = 0; i < _camCullingData.Length; i++)
        {
            CamStateData pTmp;
            pTmp._nCullingMask = _camCullingData[i]._cam.cullingMask;
            pTmp._color = _camCullingData[i]._cam.backgroundColor;
            pTmp._nClearFlag = _camCullingData[i]._cam.clearFlags;
            _lstSrc.Add(pTmp);
            _camCullingData[i]._cam.cullingMask = _camCullingData[i]._maskTranslateTo;
            // The color is changed only for Color clear flags, but Exit restores the color and
            // flags for every camera.
            if (_camCullingData[i]._cam.clearFlags == CameraClearFlags.Color)
                _camCullingData[i]._cam.backgroundColor = _camCullingData[i]._colorTranslateTo;
        }
        entity.cameraFollow.IsPaused = true;

    }

    public override void Exit()
    {
        base.Exit();
        for (int i = 0; i < _lstSrc.Count; i++)
        {
            Camera pCam = _camCullingData[i]._cam;
            pCam.backgroundColor = _lstSrc[i]._color;
            pCam.clearFlags = _lstSrc[i]._nClearFlag;
            pCam.cullingMask = _lstSrc[i]._nCullingMask;
        }
        _lstSrc.Clear();
        entity.cameraFollow.IsPaused = false;
    }
}
