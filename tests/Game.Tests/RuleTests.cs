using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ClientProvider;
using CSVHelper;
using DataFormat;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The rules the jobs rest on: the frame layout on the wire, the table loader, and the notices' queue.</summary>
	public class RuleTests
	{
		[Fact]
		public void RequestFrameReadsBackThroughTheReplyHeaderParsing()
		{
			G.ToLogin();
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var wire = new MemoryStream();
			// a peer that sends back every byte it gets, so the client reads its own request as a reply
			Task echo = Task.Run(() =>
			{
				using TcpClient c = listener.AcceptTcpClient();
				var buf = new byte[4096];
				try
				{
					for (int n; (n = c.GetStream().Read(buf, 0, buf.Length)) > 0; )
					{
						lock (wire) wire.Write(buf, 0, n);
						c.GetStream().Write(buf, 0, n);
					}
				}
				catch (IOException) { }	// the client closes the link
			});
			ClientAssistant ca = ClientAssistant.Instance();
			var queue = (System.Collections.Generic.Queue<MsgPackage>)typeof(NetWorkCallBack).GetField("mEventQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PublicHolder.Instance.NetWorkCallBack);
			try
			{
				ca.Enable(GameHost.GameHost.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
				Assert.True(SpinWait.SpinUntil(() => ca.Status == ClientStatus.Connected, 5000));
				ca.LoginAccount("framing", "pw123456", SDK_TYPE.None);
				Assert.True(SpinWait.SpinUntil(() => queue.Count > 0, 5000));	// frames are not run: the reply stays queued
				MsgPackage back = queue.Dequeue();
				var body = new MemoryStream();
				Serializer.Serialize(body, new soltevia.sdk_sh_login_req { accountid = "framing", pwd = "pw123456", channelid = 0 });
				Assert.Equal((uint)BasicProtoBufSdkMsg.BasicMsg_Sdk_Login_Req, back.MsgId);
				Assert.Equal(body.ToArray(), back.Buffer);
				lock (wire) Assert.Equal(20 + body.Length, wire.Length);	// the 20-byte protohead, then the body
			}
			finally
			{
				ca.Disable();
				listener.Stop();
				echo.Wait(2000);
			}
		}

		/// <summary>Loads the table class from a file of a temporary data folder, then the shipped one again.</summary>
		static void LoadTable(string text, CsvHelper.OnResourceLoaded onLoaded)
		{
			G.H.Wait();	// the booted game's data folder is the one to come back to
			// a name of its own: the engine keeps each loaded asset
			string name = "Table" + Guid.NewGuid().ToString("N"), old = Engine.DataPath, dir = Path.Combine(Path.GetTempPath(), name);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, name + ".csv"), text);
			Engine.DataPath = dir;
			try { CsvHelper.ParseCSV(name, onLoaded); }
			finally { Engine.DataPath = old; Directory.Delete(dir, true); }
		}

		[Fact]
		public void QuotedCellsEmptyCellsAndTheThreeHeaderRows()
		{
			try
			{
				LoadTable("serverId,serverName,serverIP,serverPort,serverStatus,serverRecommend\nint,string,string,int,int,int\nid,\"name, shown\",ip,port,status,recommend\n" +
					"7,\"East, North\",127.0.0.1,,2,\n8,\"Say \"\"hi\"\"\",,9100,,1", ServerConfig.OnLoaded);
				Assert.Equal(new[] { 7, 8 }, ServerConfig.dic.Keys.OrderBy(k => k));
				Assert.Equal("East, North", ServerConfig.dic[7].serverName);
				Assert.Equal(0, ServerConfig.dic[7].serverPort);
				Assert.Equal(2, ServerConfig.dic[7].serverStatus);
				Assert.Equal("Say \"hi\"", ServerConfig.dic[8].serverName);
				Assert.Equal("", ServerConfig.dic[8].serverIP);
				Assert.Equal(1, ServerConfig.dic[8].serverRecommend);
			}
			finally { ServerConfig.load(); }
		}

		[Fact]
		public void MultiValueCell()
		{
			try
			{
				LoadTable("makeLevel,makeNeedLevel,makeOpen\r\nint,int,int[]\r\nlevel,need,open\r\n1,1,101:102:103\r\n2,3,\r\n", MakeBuilding.OnLoaded);
				Assert.Equal(new[] { 101, 102, 103 }, MakeBuilding.dic[1].makeOpen);
				Assert.Empty(MakeBuilding.dic[2].makeOpen);
				Assert.Equal(3, MakeBuilding.dic[2].makeNeedLevel);
			}
			finally { MakeBuilding.load(); }
		}

		[Fact]
		public void QueuedBuffNoticesPlayOneAfterAnother()
		{
			G.ToLogin();
			MessageBox.instance.PushBuffDescMessage("first");
			MessageBox.instance.PushBuffDescMessage("second");
			G.H.Frames(2);
			var notes = MessageBox.instance.GetComponentsInChildren<MessageBox_AnimCtrl>().Where(n => n._lbMessage.text == "first" || n._lbMessage.text == "second").ToArray();
			Assert.Equal(new[] { "first True", "second False" }, notes.Select(n => n._lbMessage.text + " " + n._lbMessage.enabled));
			G.H.Frames(20);	// the queue's half second
			Assert.True(notes[1]._lbMessage.enabled);
		}
	}
}
