// The start: a second client that logs an account in from elsewhere (the account server, then the game server), over the game's framing, and may say a line in the world channel.
using System;
using System.IO;
using System.Net.Sockets;
using DataFormat;
using ProtoBuf;
using wind_common;

namespace GameHost
{
	public static class OtherClient
	{
		/// <summary>Logs in and returns the game server's answer (the server has then kicked the account's other connection); with a line to say, says it in the world channel and returns the chat's answer (the line has then gone out to the players online).</summary>
		public static string Login(int accountPort, int gamePort, string account, string password, string say = null)
		{
			string loginId;
			using (var acc = new TcpClient(GameHost.Loopback, accountPort))
			{
				Read<conn_tran_resp>(acc);
				Send(acc, (uint)BasicProtoBufSdkMsg.BasicMsg_Sdk_Login_Req, new soltevia.sdk_sh_login_req { accountid = account, pwd = password });
				var r = Read<soltevia.sdk_sh_login_resp>(acc);
				if (r.ret != 0) return "account login refused: " + r.ret;
				loginId = r.loginid;
			}
			using var game = new TcpClient(GameHost.Loopback, gamePort);
			Read<conn_tran_resp>(game);
			Send(game, (uint)BasicProtoBufGameMsg.BasicMsg_Login_Req, new sysaria.login_req { userid = loginId, ip = GameHost.Loopback });
			var l = Read<sysaria.login_resp>(game);
			if (l.ret != 0 || say == null) return l.ret == 0 ? "logged in elsewhere as player " + l.playerid : "game login refused: " + l.ret;
			Send(game, (uint)BasicProtoBufGameMsg.BasicMsg_Player_Chat_Content_Req, new sysaria.player_chat_content_req { playerid = l.playerid, channelid = sysaria.chat_channel_id.CHAT_CHANNEL_ID_WORLD, content = say });
			var c = Read<sysaria.player_chat_content_resp>(game);
			return c.ret == 0 ? "player " + l.playerid + " said: " + say : "chat refused: " + c.ret;
		}

		static void Send<T>(TcpClient c, uint id, T msg)
		{
			var body = new MemoryStream();
			Serializer.Serialize(body, msg);
			var frame = new MemoryStream();
			Serializer.Serialize(frame, new protohead { msgid = id, msglen = (uint)body.Length });
			body.WriteTo(frame);
			c.GetStream().Write(frame.ToArray());
		}

		// the first frame whose id is T's own msgid
		static T Read<T>(TcpClient c) where T : new()
		{
			uint want = Convert.ToUInt32(typeof(T).GetProperty("msgid").GetValue(new T()));
			c.ReceiveTimeout = 5000;
			for (byte[] head = new byte[20]; ;)
			{
				c.GetStream().ReadExactly(head);
				var h = Serializer.Deserialize<protohead>(new MemoryStream(head));
				byte[] body = new byte[h.msglen];
				c.GetStream().ReadExactly(body);
				if (h.msgid == want) return Serializer.Deserialize<T>(new MemoryStream(body));
			}
		}
	}
}
