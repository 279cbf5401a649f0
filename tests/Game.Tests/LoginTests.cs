using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ClientProvider;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The login jobs, typed and clicked like a player against the server stand-in.</summary>
	public class LoginTests
	{
		/// <summary>
		/// The path prefix of the server-list panel; the tests and PickServer append child names to
		/// it.
		/// </summary>
		const string List = "FrameLogin(Clone)/_trServerList/";

		/// <summary>Opens the server list and picks the server, through its area tab.</summary>
		static void PickServer(int id)
		{
			G.Click("FrameLogin(Clone)/OnBnClickChangeServer");
			G.Wait();
			// Areas are tabs of ten servers each, so the tab index is 1 + (id - 1) / 10 in integer
			// division: id 4 gives 1 + 3/10 = 1, and id 11 gives 1 + 10/10 = 2. This matches the
			// "1-10" and "11-12" tab labels asserted in the first test.
			G.Click(List + "_lstServerArea/comGrid/_perfabArea[" + (1 + (id - 1) / 10) + "]");
			G.Wait();
			// Finds the shown label whose text is the id plus the server suffix. Cutting the
			// label's name off its path leaves the item, which is where the click handler sits.
			string item = GameHost.GameHost.Active().First(kv => kv.Key.EndsWith("/_lbArea") && kv.Value.GetComponent<UILabel>().text == id + "区").Key;
			G.Click(item.Substring(0, item.Length - "_lbArea".Length) + "OnBnClickServerItem");
		}

		[Fact]
		public void ServerListShowsAreasRecommendedAndStatus()
		{
			G.ToLogin();
			G.Click("FrameLogin(Clone)/OnBnClickChangeServer");
			G.Wait();
			Assert.Equal("推荐", G.Label(List + "_lbAreaTitle"));
			Assert.Equal("1-10区", G.Label(List + "_lstServerArea/comGrid/_perfabArea[1]/_lbName"));
			Assert.Equal("11-12区", G.Label(List + "_lstServerArea/comGrid/_perfabArea[2]/_lbName"));
			// the recommended servers, highest id first, with their status
			Assert.Equal("12区", G.Label(List + "_lstServerItems/comGrid/_prefabItem/_lbArea"));
			Assert.Equal("爆满", G.Label(List + "_lstServerItems/comGrid/_prefabItem[1]/_lbState"));
			// Picking a server closes the list, which the next assertion relies on.
			PickServer(4);
			Assert.False(G.Shown("_trServerList"));
			Assert.Equal("4区 南岭", G.Label("FrameLogin(Clone)/_lbServer"));
			Assert.Equal(4, LoginManager.Instance._nServerId);
		}

		[Fact]
		public void LoginScreenOpensWithLastServerAndSavedName()
		{
			G.ToLogin();
			PickServer(3);
			G.LoginAccount("demo01", "123456");
			G.Enter();
			Assert.Equal("MainFrame", G.Scene);
			// The game is in the town now, so ToLogin is not fresh and goes back through RealKick.
			// The name and server shown afterwards are what the login screen restores.
			G.ToLogin();
			Assert.Equal("demo01", G.Label("FrameLogin(Clone)/_lbName"));
			Assert.Equal("3区 西山", G.Label("FrameLogin(Clone)/_lbServer"));
		}

		[Fact]
		public void RegisterNewAccount()
		{
			// NewName joins the process id to a rising serial, so this account does not exist yet
			// in this run.
			string name = G.NewName();
			G.Register(name, "secret1");
			Assert.False(G.Shown("_trRegister"));
			Assert.Equal(name, G.Label("FrameLogin(Clone)/_lbName"));
			// The server state is read under its own lock, the same lock GuideTests holds when it
			// writes to that state.
			lock (G.H.Server.State) Assert.Equal("secret1", G.H.Server.State.FindAccount(name).Password);
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			G.LoginAccount("demo01", "654321");
			Assert.Equal("密码错误", G.Message());
			Assert.True(G.Shown("_trInput"));
			// A refused login leaves the login id empty, which is also one of the checks in
			// ToLogin's freshness test.
			Assert.Equal("", LoginManager.Instance._strLoginId);
		}

		[Fact]
		public void EnterTheGameShowsPlayerInTopBar()
		{
			G.LoginAccount("demo01", "123456");
			Assert.False(G.Shown("_trInput"));
			G.Enter();
			Assert.True(G.Shown("MainFrame(Clone)"));
			Assert.Equal("星辰猎人", G.Label("commonFrame/playerInfo/playerNickName_UIlabel"));
			Assert.Equal("5", G.Label("commonFrame/playerInfo/playerLevel_UIlabel"));
			Assert.Equal("12000", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.Equal("300", G.Label("commonFrame/resourceInfo/diamond_UIlabel"));
			Assert.Equal(10001, PlayerInfo.Instance().playerId);
			Assert.Equal(2, BankInfo.Instance().BankLev);	// the warehouse level, from the extra-info push
		}

		[Fact]
		public void NewAccountCreatesItsRole()
		{
			string name = G.NewName();
			G.Register(name, "secret1");
			G.Enter();
			Assert.True(G.Shown("_trChooseChar"));
			// The role panel fills in a nickname in advance. The test keeps that nickname and
			// checks that both the top bar and the server's player show it.
			string nick = G.H.Find("_trChooseChar/_nickName/inputField_UIinput").GetComponent<UIInput>().value;
			Assert.NotEmpty(nick);
			// Choosing the second hero is what makes InitHero 102 below.
			G.Click("_trChooseChar/_hero2");
			G.Click("_trChooseChar/OnBnClickStart");
			G.Wait();
			Assert.Equal("MainFrame", G.Scene);
			Assert.Equal(nick, G.Label("commonFrame/playerInfo/playerNickName_UIlabel"));
			Assert.Equal("1", G.Label("commonFrame/playerInfo/playerLevel_UIlabel"));
			lock (G.H.Server.State)
			{
				var p = G.H.Server.State.Players.Single(x => x.Nick == nick);
				Assert.Equal(102, p.InitHero);
				Assert.Equal(PlayerInfo.Instance().playerId, p.Id);
			}
		}

		[Fact]
		public void SwitchAccountGoesBackToLogin()
		{
			G.ToTown("demo01", "123456");
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click("PlayerDetailFrame(Clone)/OnClickSystemSettings");
			G.Click("FrameSystemSetting(Clone)/OnBnClickChangeAccount");
			G.Wait();
			Assert.Equal("Login", G.Scene);
			Assert.Equal("demo01", G.Label("FrameLogin(Clone)/_lbName"));
			Assert.Equal(ClientStatus.Disconnected, ClientAssistant.Instance().Status);
		}

		[Fact]
		public void LoginElsewhereKicksTheFirst()
		{
			string name = G.NewRole();
			G.ToTown(name, "secret1");
			Assert.StartsWith("logged in elsewhere", G.H.OtherLogin(name, "secret1"));
			G.Wait();
			Assert.Equal("哈哈哈哈，你被踢了！", G.Label("Camera/NetworkMessage/message_UIlabel"));
			// At the thirty frames a second that the heartbeat test below assumes, 75 frames are
			// two and a half seconds for the kick to lead back to the login scene.
			G.H.Frames(75);
			G.Wait();
			Assert.Equal("Login", G.Scene);
			Assert.True(G.Shown("FrameLogin(Clone)"));
		}

		[Fact]
		public void HeartbeatKeepsRunning()
		{
			G.ToTown("demo01", "123456");
			int beats = 0;
			PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event += (ok, b) => beats++;
			// 330 frames over 5-second beats gives two beats, or three depending on where the
			// first one falls, hence the range.
			G.H.Frames(330);	// eleven seconds at one beat every five
			Assert.InRange(beats, 2, 3);
			Assert.True(PublicHolder.Instance.CallbackEvent.isHeartBeat);
		}

		[Fact]
		public void DroppedConnectionReconnectsWithLoginCode()
		{
			G.ToTown("demo01", "123456");
			string code = PlayerInfo.Instance().playerLoginCode;
			// 99 stays unless the login-by-code reply arrives, so the 0 asserted below comes from
			// that reply.
			uint ret = 99;
			PublicHolder.Instance.NetWorkCallBack.Callback_Login_By_Code_Event += (ok, b) => ret = ProtoBuf.Serializer.Deserialize<sysaria.login_bycode_resp>(new System.IO.MemoryStream(b)).ret;
			G.H.Drop();
			G.Wait();
			// Once the connection is dropped the heartbeat stops, and the reconnect below must
			// start it again.
			Assert.False(PublicHolder.Instance.CallbackEvent.isInHeartBeat);
			// the next request (a random nick in the change-nick frame) reconnects first
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click("PlayerDetailFrame(Clone)/OnClickChangeNickName");
			G.Click("ChangeNickFrame(Clone)/_change/OnClickRandomNick");
			G.Wait();
			Assert.Equal(0u, ret);
			Assert.Equal(ClientStatus.Connected, ClientAssistant.Instance().Status);
			Assert.True(PublicHolder.Instance.CallbackEvent.isInHeartBeat);
			// The server still holds a player under the code the client had before the drop.
			lock (G.H.Server.State) Assert.Equal(code, G.H.Server.State.FindPlayerByCode(code).LoginCode);
		}

		[Fact]
		public void AServerThatStaysDownIsReportedOnceTheRetriesAreSpent()
		{
			G.ToLogin();
			// Binding port 0 and stopping at once leaves a port that was free and now has no
			// listener, so connecting to it is refused.
			var closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			int downs = 0;
			// Only failures are counted. The handler runs off the test thread, hence Interlocked.
			ClientAssistant.OnConnectStatusChanged count = ok => { if (!ok) Interlocked.Increment(ref downs); };
			ClientAssistant.Instance().ConnectStatusChangedEvent += count;
			// The handler is removed in finally because ClientAssistant lives for the whole
			// process and would otherwise keep counting in later tests.
			try
			{
				Assert.True(ClientAssistant.Instance().Enable("127.0.0.1", port));
				// Waits up to 200 × 50 ms = 10 s for the first failure report, then 300 ms more so
				// that a second report would show before exactly one is asserted.
				for (int i = 0; i < 200 && downs == 0; i++) Thread.Sleep(50);
				Thread.Sleep(300);
				Assert.Equal(1, downs);
				Assert.Equal(ClientStatus.Disconnected, ClientAssistant.Instance().Status);
			}
			finally { ClientAssistant.Instance().ConnectStatusChangedEvent -= count; }
		}
	}
}
