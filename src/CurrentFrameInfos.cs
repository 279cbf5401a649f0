/*
 * Takes a snapshot of which frames are active by copying each frame's bActive flag into a
 * dictionary keyed by frame id.
 */
using UnityEngine;
using System.Collections.Generic;


//界面信息
public class CurrentFrameInfos
{
    public Dictionary<ID_FRAME, bool> CurrentFrameDic = new Dictionary<ID_FRAME, bool>();

    public CurrentFrameInfos(Dictionary<ID_FRAME, IFrame> _CurrentFrameDic)
    {
        foreach (var item in _CurrentFrameDic)
        {
            CurrentFrameDic[item.Key] = item.Value.bActive;
        }
    }
}
