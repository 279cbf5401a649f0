using System;
using System.IO;
using System.Net.Sockets;
using DataFormat;
using ProtoBuf;
using sysaria;
using Xunit;
using Player = GameServer.Player;

namespace Game.Tests
{
	/// <summary>The mail box, the world chat and the tasks.</summary>
	public class MailChatTaskTests
	{
		const string Chat = "FrameChat(Clone)/";
		const string Tasks = "FrameTask(Clone)/";

		static Player WithMail()
		{
			return Own.Town(x => x.Mails.Add(new GameServer.Mail { Id = 7, Title = "礼物", Text = "送你一些钻石和魂石。", Bank = { [1] = 50 }, Items = { [2101] = 2 } }));
		}

		[Fact]
		public void ReadAMailAndClaimItsAttachments()
		{
			var p = WithMail();
			G.Click("MainFrame(Clone)/OnClickMailBox");
			G.Wait();
			const string Item = "FrameMailBox(Clone)/_lstMail/comGrid/_prefabMailItem/";
			Assert.Equal("System Mail", G.Label(Item + "_lbTitle"));
			Assert.Equal("Game Team", G.Label(Item + "_attrSender/_lbValueScale"));
			G.Click(Item + "OnBnClickItem");
			Assert.Equal("送你一些钻石和魂石。", G.Label("FrameMailDetail(Clone)/_lbContent"));
			Assert.Equal("50", G.Label("FrameMailDetail(Clone)/_awardList/comGrid/_prefabRes/_lbResCount"));
			G.Click("FrameMailDetail(Clone)/OnBnClickGetAward");
			G.Wait();
			Assert.True(G.Shown("FrameMailBox(Clone)/_trNoneMail"));
			Assert.False(G.Shown(Item + "_lbTitle"));
			Assert.Equal((150, 2), (Own.Diamonds, TreasureInfo.Instance().GetItemCount(2101)));
			Assert.True(Own.Read(p, x => x.Mails[0].Received));
		}

		[Fact]
		public void ClaimingAMailTwiceIsRefused()
		{
			var p = WithMail();
			// the box drops a mail once claimed, so no button sends the second claim: the manager's request, twice
			MailManager.Instance.Req_GetMailAward(7);
			G.Wait();
			MailManager.Instance.Req_GetMailAward(7);
			G.Wait();
			Assert.Equal("邮件不存在或已领取", G.Message());
			Assert.Equal(150, Own.Diamonds);
			Assert.Equal(150L, Own.Read(p, x => x.GetBank(1)));
		}

		[Fact]
		public void ChatShowsTheWorldSendsFilteredAndGetsOthersLines()
		{
			var p = Own.Town(x => x.Level = 5);
			G.Click("commonFrame/OnBnClickShowOrHideChatFrame");
			G.H.Frames(30);
			Assert.Equal("liaotianback", G.H.Find(Chat + "_spShowOrHideBtn").GetComponent<UISprite>().spriteName);
			Assert.Equal("今日免费5次", G.Label(Chat + "_lbFreeTimes"));
			G.Type(Chat + "_input", "hello badword there");
			G.Click(Chat + "OnBnClickSend");
			G.Wait();
			Assert.Contains("hello ******* there", ChatLines());
			Assert.Equal("今日免费4次", G.Label(Chat + "_lbFreeTimes"));
			Assert.Equal("", G.H.Find(Chat + "_input").GetComponent<UIInput>().value);
			lock (G.H.Server.State) Assert.Equal("hello ******* there", G.H.Server.State.Chat[G.H.Server.State.Chat.Count - 1].Content);
			using (OtherSays("大家晚上好"))
			{
				G.Wait();
				Assert.Contains("大家晚上好", ChatLines());
			}
			G.Click(Chat + "OnBnClickShowOrHide");	// the panel's own tab hides it
			G.H.Frames(90);	// it slides out over the tween's second
			Assert.False(G.H.Find("FrameChat(Clone)").GetComponent<FrameChat>().CurIsShow);
			Assert.False(G.Shown(Chat + "_spShowOrHideBtn"));
		}

		static string ChatLines()
		{
			var list = G.H.Find(Chat + "_lstChat").GetComponent<UIControl_List>();
			string all = "";
			for (int i = 0; i < list.ElemCount(); i++)
				all += ((Elem_ChatItem)list.GetItemAt(i))._lbContent.text + "\n";
			return all;
		}

		/// <summary>Another player online on a second raw connection, who says a line in the world channel.</summary>
		static TcpClient OtherSays(string text)
		{
			string name = G.NewName(), login;
			uint id;
			lock (G.H.Server.State)
			{
				var s = G.H.Server.State;
				login = s.AddAccount(name, "x").LoginId;
				var o = s.AddPlayer(login, name);
				s.AddFirstHero(o, 102);
				o.Level = 5;
				id = (uint)o.Id;
			}
			var c = new TcpClient(GameHost.GameHost.Loopback, G.H.Server.GamePort) { ReceiveTimeout = 5000 };
			Send(c, BasicProtoBufGameMsg.BasicMsg_Login_Req, new login_req { userid = login, ip = GameHost.GameHost.Loopback });
			Send(c, BasicProtoBufGameMsg.BasicMsg_Player_Chat_Content_Req, new player_chat_content_req { playerid = id, channelid = chat_channel_id.CHAT_CHANNEL_ID_WORLD, content = text });
			// the reply comes after the line went out to the others
			for (byte[] head = new byte[20]; ;)
			{
				c.GetStream().ReadExactly(head);
				var h = Serializer.Deserialize<wind_common.protohead>(new MemoryStream(head));
				byte[] body = new byte[h.msglen];
				c.GetStream().ReadExactly(body);
				if (h.msgid == (uint)wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_RESP)
				{
					Assert.Equal(0u, Serializer.Deserialize<player_chat_content_resp>(new MemoryStream(body)).ret);
					return c;
				}
			}
		}

		static void Send<T>(TcpClient c, BasicProtoBufGameMsg id, T msg)
		{
			var body = new MemoryStream();
			Serializer.Serialize(body, msg);
			var frame = new MemoryStream();
			Serializer.Serialize(frame, new wind_common.protohead { msgid = (uint)id, msglen = (uint)body.Length });
			body.WriteTo(frame);
			c.GetStream().Write(frame.ToArray());
		}

		[Fact]
		public void SendingAnEmptyChatIsRefused()
		{
			var p = Own.Town(x => x.Level = 5);
			G.Click("commonFrame/OnBnClickShowOrHideChatFrame");
			G.Click(Chat + "OnBnClickSend");
			G.Wait();
			Assert.Equal("请输入聊天内容", G.Message());
			Assert.Equal(0, Own.Read(p, x => x.ChatTimes));
		}

		[Fact]
		public void ChatPastTheFreeLinesCostsDiamonds()
		{
			var p = Own.Town(x => { x.Level = 5; x.ChatTimes = 5; x.ChatDay = GameServer.GameState.Today(); });
			G.Click("commonFrame/OnBnClickShowOrHideChatFrame");
			G.Type(Chat + "_input", "one more");
			G.Click(Chat + "OnBnClickSend");
			Assert.Equal("今日免费次数已用完，发送一条需要2星钻", G.H.Find("ChooseWarningFrame(Clone)").GetComponent<ChooseWarningFrame>().content_UIlocalize.key);
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			Assert.Equal(98, Own.Diamonds);
			Assert.Equal((98L, 6), Own.Read(p, x => (x.GetBank(1), x.ChatTimes)));
		}

		static Player WithTasks()
		{
			return Own.Town(x => { x.Level = 5; x.Exp = 120; x.Tasks.Add(new GameServer.TaskState { Id = 201, Progress = 2 }); x.Tasks.Add(new GameServer.TaskState { Id = 101 }); });
		}

		[Fact]
		public void ClaimATasksRewardThatRaisesTheLevel()
		{
			var p = WithTasks();
			G.Click("commonFrame/OnClickTask");
			G.Wait();
			const string Day = Tasks + "_scrollView/_lstDayTask/comGrid/_prefabTaskItem/";
			Assert.Equal("Daily Items", G.Label(Day + "_lbTitle"));
			Assert.Equal("0 / 1", G.Label(Day + "_lbProcessValue"));
			G.Click(Tasks + "_toggleAchMission");
			const string Ach = Tasks + "_scrollView/_lstAchMission/comGrid/_prefabTaskItem/";
			Assert.Equal("2 / 2", G.Label(Ach + "_lbProcessValue"));
			Assert.True(G.Shown(Ach + "_trComplete"));
			G.Click(Ach + "OnBnClickGetAward");
			G.Wait();
			Assert.Equal(6, PlayerInfo.Instance().playerLevel);	// 120 + 600 exp at level 5
			Assert.Equal("600", G.Label(Tasks + "_wndAward/_lstRes/comGrid/_prefabRes[2]/_lbResCount"));
			Assert.Equal("Hero Master", G.Label(Ach + "_lbTitle"));	// the task 201 opens
			Assert.Equal((150, 2), (Own.Diamonds, TreasureInfo.Instance().GetItemCount(2101)));
			G.H.Frames(70);
			Assert.True(G.Shown("FramePlayerLevelUp(Clone)"));
			Assert.Equal((6, true), Own.Read(p, x => (x.Level, x.Tasks[0].Received)));
		}

		[Fact]
		public void ATasksGoButtonOpensItsScreen()
		{
			WithTasks();
			G.Click("commonFrame/OnClickTask");
			G.Wait();
			G.Click(Tasks + "_scrollView/_lstDayTask/comGrid/_prefabTaskItem/OnBnClickGoLookLook");
			G.Wait();
			Assert.False(G.Shown("FrameTask(Clone)"));
			Assert.True(G.Shown("BagFrame(Clone)"));
		}
	}
}
