/*
 * Tracks an arena-attacked red dot that only the server notification can raise and that is cleared
 * when the arena record list frame loads. ServerNtf sets the flag and the inherited push handler
 * then publishes it through SendCheckEvent. The frame-loaded handler clears the flag and
 * republishes it.
 */
using ProtoBuf;
using UnityEngine;
using sysaria;

public class RedPointCheckLogic_BeAttackedInArena : RedPointCheckLogic_ServerNtf
{
    public RedPointCheckLogic_BeAttackedInArena()
    {
    }

    public override void Init()
    {
        base.Init();

        CommonUIManager.Instance._event._eventLoaded += _event__eventLoaded;
    }

    public override void UnInit()
    {
        base.UnInit();
        CommonUIManager.Instance._event._eventLoaded -= _event__eventLoaded;
    }

	public override void ServerNtf(red_spot_notify_type serverType)
    {
		if (serverType == red_spot_notify_type.HAS_BEEN_ATTACK_INARENA_NOTIFY_TYPE)
        {
            _bServerCheckValue = true;
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        //向checkmanager 发送Checklogic的红点事件
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.BeAttackedInArena, _bServerCheckValue);
    }

    public override bool CheckParam(object objParam = null)
    {
        return _bServerCheckValue;
    }

    private void _event__eventLoaded(ID_FRAME idFrame)
    {
        // Only a raised flag is cleared, so loading the record list while no notification is
        // pending sends no event.
        if (_bServerCheckValue && idFrame == ID_FRAME.ID_FRAMEARENARECORDLIST)
        {
            _bServerCheckValue = false;
            SendCheckEvent();
        }    
    }

}
