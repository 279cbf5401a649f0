/*
 * Shows a new-mail red dot that the server notification raises. It is cleared when claiming a mail
 * award leaves no other mail. The award handler publishes the state every time, whether or not it
 * cleared the flag.
 */
using ProtoBuf;
using sysaria;

public class RedPointCheckLogic_NewMail : RedPointCheckLogic_ServerNtf
{
    public RedPointCheckLogic_NewMail()
    {
    }

    public override void Init()
    {
        base.Init();

        MailManager.Instance._event._eventOnGeMailAward += _event__eventOnGeMailAward;
    }

	public override void ServerNtf(red_spot_notify_type serverType)
    {
		if (serverType ==red_spot_notify_type.HAS_NEW_MAIL_NOTIFY_TYPE)
        {
            _bServerCheckValue = true;
        }
    }

    public override void SendCheckEvent()
    {
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.NewMail, _bServerCheckValue);
    }

    public override void UnInit()
    {
        base.UnInit();

        MailManager.Instance._event._eventOnGeMailAward -= _event__eventOnGeMailAward;
    }

    public override bool CheckParam(object objParam = null)
    {
        return _bServerCheckValue;
    }

    private void _event__eventOnGeMailAward(int nMailId)
    {
        // The flag is cleared when the mail list is empty or holds only the claimed mail; with two
        // mails left, the dot stays on.
        if (MailManager.Instance.DictMails.Count == 0 ||
			(MailManager.Instance.DictMails.Count == 1 && MailManager.Instance.DictMails.ContainsKey(nMailId)))
        {
            _bServerCheckValue = false;
        }

        SendCheckEvent();
    }
}
