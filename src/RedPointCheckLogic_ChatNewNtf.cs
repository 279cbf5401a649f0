/*
 * Mirrors the chat manager's ChatNewNtfCheck flag as a red dot. Each new-chat notification copies
 * the flag and publishes it. CheckParam reads the flag again on every call instead of trusting the
 * cached copy.
 */
using ProtoBuf;
using sysaria;

public class RedPointCheckLogic_ChatNewNtf : BaseRedPointCheckLogic
{
    protected bool _bCheckState = false;

    public RedPointCheckLogic_ChatNewNtf()
    {
    }

    public override void Init()
    {
        base.Init();

        ChatManager.Instance._event._eventOnChatInfoNewNtf += _event__eventOnChatInfoNewNtf;
    }

    public override void UnInit()
    {
        base.UnInit();

       ChatManager.Instance._event._eventOnChatInfoNewNtf -= _event__eventOnChatInfoNewNtf;
    }

    public override bool CheckParam(object objParam = null)
    {
        GenerateCheck();
        return _bCheckState;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();

        _bCheckState = ChatManager.Instance.ChatNewNtfCheck;

    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        //向checkmanager 发送Checklogic的红点事件
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.ChatNewNtf, _bCheckState);
    }


    /// <summary>
    /// The event carries no data, so the state is read from ChatManager each time.
    /// </summary>
    private void _event__eventOnChatInfoNewNtf()
    {
        GenerateCheck();
        SendCheckEvent();
    }
}
