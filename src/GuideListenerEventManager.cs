/*
 * Keeps one listener instance per GuideListenerType and hands the same instance to every caller
 * that asks for that type. Init fills the table once and GetListenerEvent looks a listener up by
 * type. ClearEventData resets each listener's state but keeps the instances. Clear drops the
 * instances, so the next Init creates fresh ones.
 */
using UnityEngine;
using System.Collections.Generic;


public class GuideListenerEventManager
{
    Dictionary<GuideListenerType, GuideListener_Base> _dictEvent = new Dictionary<GuideListenerType, GuideListener_Base>();

    //外部接口
    public void Init()
    {
        // Makes Init a no-op after the first call, until Clear empties the table.
        if( _dictEvent.Count > 0 )
        {
            return;
        }

        // None maps to null, so a caller asking for it gets no listener.
        _dictEvent.Add( GuideListenerType.None, null );
        _dictEvent.Add( GuideListenerType.ListenOpenFrame, new GuideListener_OpenFrame() );
        _dictEvent.Add( GuideListenerType.ListenEnableWidget, new Guidelistener_EnableWidget() );
        _dictEvent.Add( GuideListenerType.ListenEnableGameobject, new GuideListener_EnableGameobject() );
        _dictEvent.Add( GuideListenerType.ListenUpdateCroutine, new GuideListener_UpdateCroutine() );
        _dictEvent.Add( GuideListenerType.ListenFrameMaskClick, new GuideListener_MaskClick() );
        _dictEvent.Add( GuideListenerType.ListenDialogEnd, new GuideListener_DialogEnd() );
        _dictEvent.Add( GuideListenerType.ListenPlayerInfo, new GuideListener_PlayerInfo() );
        _dictEvent.Add( GuideListenerType.ListenHeroInfo, new GuideListener_HeroInfo() );
        _dictEvent.Add( GuideListenerType.ListenPetInfo, new GuideListener_PetInfo() );
        _dictEvent.Add( GuideListenerType.ListenMultiCheck, new GuideListener_MultiListenerToUse() );
        _dictEvent.Add( GuideListenerType.ListenTimeDelay, new GuideListener_TimeDelay() );
        _dictEvent.Add( GuideListenerType.ListenDoAction, new GuideListener_Action() );
        _dictEvent.Add( GuideListenerType.ListenEnableWidgetChildIndex, new GuideListener_EnableChildByIndex() );
        _dictEvent.Add( GuideListenerType.ListenEnableSubObject, new GuideListener_EnableSubObject() );
        _dictEvent.Add( GuideListenerType.ListenEnableBagItem, new GuideListener_EnableBagItem() );
        _dictEvent.Add( GuideListenerType.ListenFrameOther, new GuideListener_FrameOther() );
        _dictEvent.Add( GuideListenerType.ListenBattleGround, new GuideListener_BattleGround() );
    }
    public GuideListener_Base GetListenerEvent( GuideListenerType eType )
    {
        // The dictionary indexer throws KeyNotFoundException if Init has not filled the table.
        return _dictEvent[eType];
    }

    public void ClearEventData()
    {
        // Walks the integer values from 0 up to the enum's length minus one, so only types whose
        // numeric values fall in that range are reset. The null entry for None is skipped by the
        // check below.
        for( int i = 0; i < ToolsUseful.GetEnumLength( typeof( GuideListenerType ) ); ++i )
        {
            GuideListenerType eType = ( GuideListenerType )i;
            if( _dictEvent.ContainsKey( eType ) && ( _dictEvent[eType] != null ) )
            {
                _dictEvent[eType].Clear();
            }
        }
    }
    public void Clear()
    {
        _dictEvent.Clear();
    }
}
