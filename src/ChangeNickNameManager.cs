/*
 * Client-side singleton that runs two nickname round trips with the server: fetching a random
 * suggestion and committing a change. Each Req_ method makes sure a connection exists,
 * reconnecting and continuing in the callback if needed, then subscribes a one-shot response
 * handler, shows the wait indicator and sends the request. The handler unsubscribes itself, hides
 * the indicator, deserializes the protobuf reply and reports through the nested event object that
 * UI elements subscribe to.
 */
using UnityEngine;
using System.IO;

public class ChangeNickNameManager {
	/// <summary>
	/// Raising either event with no handlers attached does nothing.
	/// </summary>
	public class ChangeNickNameMgrEvent
	{
		public delegate void OnRandomNickName(string strName);
		public delegate void OnChangeNickName();

		public event OnRandomNickName _eventRandomNickName;
		public event OnChangeNickName _eventChangeNickName;

		public void OnRandomNickNameAct(string strName){
			if (_eventRandomNickName != null){
				_eventRandomNickName(strName);
			}
		}
		public void OnChangeNickNameAct(){
			if (_eventChangeNickName != null){
				_eventChangeNickName();
			}
		}
	}


	// 静态实体
	private static ChangeNickNameManager instance;
	public ChangeNickNameMgrEvent _event = new ChangeNickNameMgrEvent();

	/// <summary>
	/// Holds the requested name until the possibly asynchronous reconnect finishes, because the
	/// send happens in the callback.
	/// </summary>
	private string _strTmpNickName = string.Empty;
	
	public ChangeNickNameManager() { }

	/// <summary>
	/// 获得实体
	/// </summary>
	/// <returns></returns>
	public static ChangeNickNameManager Instance() {
		if (instance == null) {
			instance = new ChangeNickNameManager();
		}
		return instance;
	}


	#region 随机获得昵称
	/// <summary>
	/// 请求随机获得昵称
	/// </summary>
	public void Req_OnGetRandomNick() {
		// This request checks the server socket, while Req_ChangeNickName checks the heartbeat
		// flag instead.
		if (ClientProvider.ClientAssistant.Instance().mServerSocket == null) {
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_RandomNick);
		} else {
			OnConnect2Server_RandomNick(true);
		}
	}

	void OnConnect2Server_RandomNick(bool isSuccess) {
		if (isSuccess) {
			// Removing before adding keeps one subscription when the request repeats before a
			// reply arrives.
			PublicHolder.Instance.NetWorkCallBack.Callback_Random_Nick_Event -= AfterClickRandomNick;
			PublicHolder.Instance.NetWorkCallBack.Callback_Random_Nick_Event += AfterClickRandomNick;
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().PlayerRandomNickNameRequeset(true);
		} else {
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
		}
	}
	
	void AfterClickRandomNick(bool isSuccess, byte[] _buffer) {
		// Unsubscribes even on failure, so each request gets exactly one handled reply.
		PublicHolder.Instance.NetWorkCallBack.Callback_Random_Nick_Event -= AfterClickRandomNick;
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		if (isSuccess == false) return;

		MemoryStream MS = new MemoryStream(_buffer);
		sysaria.player_rand_nick_resp msg = ProtoBuf.Serializer.Deserialize<sysaria.player_rand_nick_resp>(MS);
		
		_event.OnRandomNickNameAct(msg.nick);
	}
	#endregion

	#region 改变昵称
	/// <summary>
	/// 请求改变昵称
	/// </summary>
	/// <param name="strNickName"></param>
	public void Req_ChangeNickName(string strNickName) {
		// Each call overwrites the stored name, so overlapping requests send the latest name.
		_strTmpNickName = strNickName;
		if (PublicHolder.Instance.CallbackEvent.isHeartBeat == false) {
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ChangeNickName);
		} else {
			OnConnect2Server_ChangeNickName(true);
		}
	}

	void OnConnect2Server_ChangeNickName(bool isSuccess) {
		if (isSuccess) {
			PublicHolder.Instance.NetWorkCallBack.Callback_Change_Nick_Event -= AfterClickChangeNickName;
			PublicHolder.Instance.NetWorkCallBack.Callback_Change_Nick_Event += AfterClickChangeNickName;
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().ChangePlayerNickName( (uint)PlayerInfo.Instance().playerId, _strTmpNickName, true );
		} else {
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
		}
	}

	void AfterClickChangeNickName(bool isSuccess, byte[] _buffer) {
		PublicHolder.Instance.NetWorkCallBack.Callback_Change_Nick_Event -= AfterClickChangeNickName;
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		if (isSuccess == false) return;
		
		//将收到的ByteBuffer数组转换成MemoryStream
		MemoryStream MS = new MemoryStream(_buffer);
		//将MemoryStream反序列化成对象
		sysaria.player_change_nick_resp msg = ProtoBuf.Serializer.Deserialize<sysaria.player_change_nick_resp>(MS);

		// A ret of 0 means success: the server's nick and diamond balance are applied before
		// listeners are told. Any other ret goes to ShowNetMessage unchanged.
		if (msg.ret == 0) {
			PlayerInfo.Instance().SetPlayerNickName(msg.nick);
			BankInfo.Instance().ResetDiamond((int)msg.diamond);

			_event.OnChangeNickNameAct();
		} else {
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(msg.ret, 2f);
		}
	}
	#endregion


}
