/*
 * Drives the mail box, the world chat panel and the task screen by clicking UI paths, then checks
 * both the labels shown and the server's player, read back through Own.Read. Each test seeds its
 * player in the lambda passed to Own.Town and keeps the returned player for those reads. The chat
 * tests add other players straight into the server state and make them speak through G.H.Run. The
 * split-word test swaps out the world chat and puts the kept lines back at its end.
 */
using Xunit;
using Player = GameServer.Player;

namespace Game.Tests
{
	/// <summary>The mail box, the world chat and the tasks.</summary>
	public class MailChatTaskTests
	{
		/// <summary>
		/// Path prefixes of the cloned chat and task frames; element paths below append child names
		/// to them.
		/// </summary>
		const string Chat = "FrameChat(Clone)/";
		const string Tasks = "FrameTask(Clone)/";

		static Player WithMail()
		{
			// Mail 7 carries 50 of bank entry 1 and two of item 2101; the claim test expects 150
			// diamonds and a bank entry 1 of 150, so that entry holds the diamonds and starts at
			// 100.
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
			// Opening, closing and reopening the detail checks that the close button hides it
			// before the content is read.
			G.Click(Item + "OnBnClickItem");
			G.Click("FrameMailDetail(Clone)/OnBnClose");
			Assert.False(G.Shown("FrameMailDetail(Clone)"));
			G.Click(Item + "OnBnClickItem");
			Assert.Equal("送你一些钻石和魂石。", G.Label("FrameMailDetail(Clone)/_lbContent"));
			Assert.Equal("50", G.Label("FrameMailDetail(Clone)/_awardList/comGrid/_prefabRes/_lbResCount"));
			G.Click("FrameMailDetail(Clone)/OnBnClickGetAward");
			G.Wait();
			// After the claim the list is empty: the no-mail marker shows and the row's title is
			// gone.
			Assert.True(G.Shown("FrameMailBox(Clone)/_trNoneMail"));
			Assert.False(G.Shown(Item + "_lbTitle"));
			G.Click("FrameMailBox(Clone)/OnBnClose");
			Assert.False(G.Shown("FrameMailBox(Clone)"));
			// 100 diamonds plus the mail's 50 give 150, and the two items land in the bag.
			Assert.Equal((150, 2), (Own.Diamonds, TreasureInfo.Instance().GetItemCount(2101)));
			// The server keeps the mail and flags it received, which is what makes a second claim
			// fail.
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
			// Diamonds stay at 150 on the client and the server, so the attachment paid out once.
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
			// Five free sends before the first; the label drops to four after one send.
			Assert.Equal("今日免费5次", G.Label(Chat + "_lbFreeTimes"));
			G.Type(Chat + "_input", "hello badword there");
			G.Click(Chat + "OnBnClickSend");
			G.Wait();
			// The seven letters of the filtered word become seven stars.
			Assert.Contains("hello ******* there", ChatLines());
			Assert.Equal("今日免费4次", G.Label(Chat + "_lbFreeTimes"));
			Assert.Equal("", G.H.Find(Chat + "_input").GetComponent<UIInput>().value);
			// The last server chat line holds the masked text, so the masked form is what was sent
			// and stored.
			lock (G.H.Server.State) Assert.Equal("hello ******* there", G.H.Server.State.Chat[G.H.Server.State.Chat.Count - 1].Content);
			OtherSays("大家晚上好");
			G.Wait();
			Assert.Contains("大家晚上好", ChatLines());
			G.Click(Chat + "OnBnClickShowOrHide");	// the panel's own tab hides it
			G.H.Frames(90);	// it slides out over the tween's second
			Assert.False(G.H.Find("FrameChat(Clone)").GetComponent<FrameChat>().CurIsShow);
			Assert.False(G.Shown(Chat + "_spShowOrHideBtn"));
		}

		[Fact]
		public void ChatMasksASplitWordAndShowsALateLineOnce()
		{
			System.Collections.Generic.List<GameServer.ChatLine> kept = null;
			// A world line stamped 3600 seconds ahead of now, later than any other line.
			var ahead = new GameServer.ChatLine { Channel = (int)sysaria.chat_channel_id.CHAT_CHANNEL_ID_WORLD, Content = "from the future", Time = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600 };
			Own.Town(x =>
			{
				x.Level = 5;
				var s = G.H.Server.State;
				ahead.PlayerId = s.AddPlayer(s.AddAccount(G.NewName(), "x").LoginId, "ahead").Id;
				kept = new System.Collections.Generic.List<GameServer.ChatLine>(s.Chat);
				s.Chat.Clear();	// the world's only line is an hour ahead
				s.Chat.Add(ahead);
			});
			// a line older than every line ChatManager holds, which the panel's list is built from when it opens
			OtherSays("late line");
			G.Wait();
			G.Click("commonFrame/OnBnClickShowOrHideChatFrame");
			G.H.Frames(30);
			Assert.Equal("from the future\nlate line\n", ChatLines());
			// the letters of a filtered word apart: the client's filter masks them, the server's only whole words
			G.Type(Chat + "_input", "big b-a-d-w-o-r-d");
			G.Click(Chat + "OnBnClickSend");
			G.Wait();
			lock (G.H.Server.State) Assert.Equal("big *************", G.H.Server.State.Chat[G.H.Server.State.Chat.Count - 1].Content);
			// Removes the future line and puts the kept lines back at the front, so later tests
			// see the world chat as it was.
			lock (G.H.Server.State) { G.H.Server.State.Chat.Remove(ahead); G.H.Server.State.Chat.InsertRange(0, kept); }
		}

		static string ChatLines()
		{
			// Joins each row's content with a trailing newline: two rows "a" and "b" give
			// "a\nb\n", an empty list gives "".
			var list = G.H.Find(Chat + "_lstChat").GetComponent<UIControl_List>();
			string all = "";
			for (int i = 0; i < list.ElemCount(); i++)
				all += ((Elem_ChatItem)list.GetItemAt(i))._lbContent.text + "\n";
			return all;
		}

		/// <summary>Another player online, who says a line in the world channel from the host's other client.</summary>
		static void OtherSays(string text)
		{
			// A fresh name each call, so every speaker is a new account and player.
			string name = G.NewName();
			lock (G.H.Server.State)
			{
				var s = G.H.Server.State;
				var o = s.AddPlayer(s.AddAccount(name, "x").LoginId, name);
				s.AddFirstHero(o, 102);
				o.Level = 5;
			}
			// The "x" after the name is the same "x" the account was created with.
			Assert.EndsWith(" said: " + text + "\n", G.H.Run("say " + name + " x " + text));
		}

		[Fact]
		public void SendingAnEmptyChatIsRefused()
		{
			var p = Own.Town(x => x.Level = 5);
			G.Click("commonFrame/OnBnClickShowOrHideChatFrame");
			G.Click(Chat + "OnBnClickSend");
			G.Wait();
			Assert.Equal("请输入聊天内容", G.Message());
			// A refused send leaves the day's count at 0.
			Assert.Equal(0, Own.Read(p, x => x.ChatTimes));
		}

		[Fact]
		public void ChatPastTheFreeLinesCostsDiamonds()
		{
			// Five sends dated today leave no free send for the current day.
			var p = Own.Town(x => { x.Level = 5; x.ChatTimes = 5; x.ChatDay = GameServer.GameState.Today(); });
			G.Click("commonFrame/OnBnClickShowOrHideChatFrame");
			G.Type(Chat + "_input", "one more");
			G.Click(Chat + "OnBnClickSend");
			// The cost dialog opens before anything is sent; its localization key carries the
			// price.
			Assert.Equal("今日免费次数已用完，发送一条需要2星钻", G.H.Find("ChooseWarningFrame(Clone)").GetComponent<ChooseWarningFrame>().content_UIlocalize.key);
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			// 100 diamonds less the 2 for the send leave 98.
			Assert.Equal(98, Own.Diamonds);
			// The server agrees: bank entry 1 at 98 and the count from 5 to 6.
			Assert.Equal((98L, 6), Own.Read(p, x => (x.GetBank(1), x.ChatTimes)));
		}

		static Player WithTasks()
		{
			// The first task, 201, is seeded at progress 2; task 101 starts at zero progress.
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
			// The third resource of the award window shows the 600 experience.
			Assert.Equal("600", G.Label(Tasks + "_wndAward/_lstRes/comGrid/_prefabRes[2]/_lbResCount"));
			Assert.Equal("Hero Master", G.Label(Ach + "_lbTitle"));	// the task 201 opens
			// The reward also brings diamonds to 150 and item 2101 to 2.
			Assert.Equal((150, 2), (Own.Diamonds, TreasureInfo.Instance().GetItemCount(2101)));
			// Frames for the level-up popup to appear.
			G.H.Frames(70);
			Assert.True(G.Shown("FramePlayerLevelUp(Clone)"));
			// Tasks[0] is the first task seeded (id 201), flagged received on the server.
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
			// The go button closes the task screen and opens the bag.
			Assert.False(G.Shown("FrameTask(Clone)"));
			Assert.True(G.Shown("BagFrame(Clone)"));
		}
	}
}
