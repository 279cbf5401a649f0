/*
 * Base for red dots driven by the server's red-spot push. Each push is deserialized with protobuf,
 * and every notify type in it is passed to the virtual ServerNtf. SendCheckEvent runs once after
 * the whole list, so subclasses only need to set their flag in ServerNtf.
 */
using System.IO;
using ProtoBuf;
using sysaria;

public class RedPointCheckLogic_ServerNtf : BaseRedPointCheckLogic 
{
    //直接服务器推, 每一个都会有一个bool值做标记
    protected bool _bServerCheckValue = false;

    public RedPointCheckLogic_ServerNtf()
    {
    }

    public override void Init()
    {
        base.Init();

        PublicHolder.Instance.NetWorkCallBack.Callback_SpotNotification += OnGetSpotNtf;
    }

    public override void UnInit()
    {
        base.UnInit();

        PublicHolder.Instance.NetWorkCallBack.Callback_SpotNotification -= OnGetSpotNtf;
    }

    public override bool CheckParam(object objParam = null)
    {
        return base.CheckParam(objParam);
    }

    //对应每一个服务器结果的进行的操作
	// sysaria.red_spot_notify_type
    public virtual void ServerNtf(red_spot_notify_type serverType)
    {
        CheckParam();
    }

    private void OnGetSpotNtf(bool isSuccess, byte[] buffer)
    {
        // A failed callback is dropped without changing any flag or sending an event.
        if (!isSuccess) return;

        MemoryStream ms = new MemoryStream(buffer);

		player_red_spot_notification_resp res = Serializer.Deserialize<player_red_spot_notification_resp>(ms);

        for (var i = 0; i < res.notifyvect.Count; i++)
        {
            ServerNtf(res.notifyvect[i]);
        }

        //进行最后的判断
        SendCheckEvent();
    }
}
