/*
 * Controls the network waiting overlay, switching between a waiting circle and a reconnect panel.
 * On a wait click it either reconnects or just hides itself.
 */
using UnityEngine;
using ClientProvider;

public class WaitingCircle : MonoBehaviour {

    private const int maxDelayTime = 15;

    public UILabel message_UIlabel;
    public Transform trWaitingCircle;
    public Transform trReconnect;

    public void ChangeText( string _text )
    {
        message_UIlabel.text = _text;
    }


    public void ShowNetMessage()
    {
        trWaitingCircle.gameObject.SetActive( true );
    }

    public void ShowWaitingCircle()
    {
        trWaitingCircle.gameObject.SetActive( true );
        // trReconnect is optional here, but ShowReConnect requires it.
        if (trReconnect != null)
        {
            trReconnect.gameObject.SetActive(false);
        }
        
    }

    public void ShowReConnect()
    {
		trWaitingCircle.gameObject.SetActive (false);
		trReconnect.gameObject.SetActive (true);
    }

    public void OnClickWaitBtn()
    {
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

        // 延迟小于15秒的时候，(已经恢复网络的情况下)，再次连接到服务器的时候，不会断开连接在连接，
        //只会检查ClientAssistant的publicBuffer的内容，如果有指令，则进行等待操作
        // 如果没有指令，则完成心跳检测，取消等待框
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat == false
          || ClientAssistant.Instance().HeartBeatOff > maxDelayTime)
        {
            // Reached only when the heartbeat flag is off or HeartBeatOff exceeds maxDelayTime
            // (15). For example, a value of 10 with the flag on skips the reconnect. Either way
            // the overlay then hides.
            ClientProvider.ClientAssistant.Instance().ReConnect2Server();
        }

        gameObject.SetActive(false);
    }

    public void OnClickReLoginBtn()
    {
        PublicHolder.Instance.RealKick(); 
    }
}
