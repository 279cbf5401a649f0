// Stands in for the game's servers: the mail box and its attachments, world chat (sent, filtered and relayed to the other players online) and tasks with their rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class MailChatTask
	{
		/// <summary>The MailConfig row every mail of the state shows (title, greeting, signature); its content "{0}" takes the mail's text.</summary>
		public const int MailConfigId = 1;
		/// <summary>The chat lines the state keeps at most.</summary>
		public const int ChatKept = 200;

		static uint Ret(albeza_errordef e) { return (uint)e; }

		#region mail
		/// <summary>The mails not yet received, each with its bank and item attachments as "id;id" lists.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_View_Mail_Brief_Info_Req)]
		static void MailList(Session s, byte[] body)
		{
			var p = Vip.Me(s, Handlers.Parse<player_view_mail_brief_info_req>(body).playerid);
			if (p == null)
				return;
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			var resp = new player_view_mail_brief_info_resp();
			foreach (var m in p.Mails.Where(m => !m.Received))
			{
				if (!p.MailTimes.ContainsKey(m.Id))
					p.MailTimes[m.Id] = now;
				var items = m.Bank.Select(b => (id: b.Key, n: (long)b.Value)).Concat(m.Items.Select(i => (id: i.Key, n: (long)i.Value))).ToList();
				resp.mailvect.Add(new mail_info_item
				{
					id = (uint)m.Id, playerid = (uint)p.Id, mailid = MailConfigId, sender = "", giftid = 0,
					itemid = string.Join(";", items.Select(i => i.id)), itemnum = string.Join(";", items.Select(i => i.n)),
					paramlist = m.Text ?? "", flag = 0, time = (uint)p.MailTimes[m.Id], content = m.Title ?? "",
				});
			}
			resp.count = (uint)resp.mailvect.Count;
			s.Send(resp);
		}

		/// <summary>Receives a mail's attachments once; a mail received already, or unknown, is MAIL_DONT_EXIST.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Mail_Receive_Award_Req)]
		static void MailAward(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_mail_receive_award_req>(body);
			var p = Vip.Me(s, req.playerid);
			var mail = p?.Mails.Find(m => m.Id == req.id && !m.Received);
			var resp = new player_mail_receive_award_resp { id = req.id };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (mail == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_MAIL_DONT_EXIST);
			else
			{
				mail.Received = true;
				foreach (var b in mail.Bank)
					Vip.Give(p, b.Key, (int)Math.Min(b.Value, int.MaxValue), resp.itemvect);
				foreach (var i in mail.Items)
					Vip.Give(p, i.Key, i.Value, resp.itemvect);
			}
			s.Send(resp);
		}
		#endregion

		#region chat
		/// <summary>
		/// A line for a channel, under the client's own rules: 1 to 150 bytes (a non-ASCII character counts 2),
		/// level GameDefine 47, the ActionConfig cooldown of GameDefine 48's action; after GameDefine 49 free
		/// lines a day each costs GameDefine 51 diamonds. StringFilter words are masked; the line goes back to
		/// the sender and, as player_chat_info_notify, to every other player online.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Chat_Content_Req)]
		static void Chat(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_chat_content_req>(body);
			var p = Vip.Me(s, req.playerid);
			var resp = new player_chat_content_resp { channelid = req.channelid };
			string text = req.content ?? "";
			long nowMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			int today = GameState.Today();
			if (p != null && p.ChatDay != today)
			{
				p.ChatDay = today;
				p.ChatTimes = 0;
			}
			int action = (int)Vip.At(Vip.Floats(Tables.Cell("GameDefine", 48, "defineNum")), 1);
			float cd = float.TryParse(Tables.Cell("ActionConfig", action, "actionCDTime"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float c) ? c : 0;
			bool paid = p != null && p.ChatTimes >= (int)Def(49);
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (req.channelid == chat_channel_id.CHAT_CHANNEL_ID_NONE || text.Trim().Length == 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else if (text.Sum(ch => ch < 128 ? 1 : 2) > 150)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_CHAT_CONTENT_TOO_LENGTH);
			else if (p.Level < (int)Def(47))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_CHAT_CONTENT_LEVEL_SO_LITTLE);
			else if (nowMs - p.LastChatAt < (long)(cd * 1000))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_CHAT_CONTENT_CHAT_SO_QUICKLY);
			else if (paid && p.GetBank(1) < (int)Def(51))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_CHAT_CONTENT_CHAT_DIAMOND_LACK);
			else
			{
				if (paid)
				{
					p.Bank[1] = p.GetBank(1) - (int)Def(51);
					resp.resvect = new res_item_data { resid = 1, count = (uint)p.GetBank(1) };
				}
				p.LastChatAt = nowMs;
				resp.chattimes = (uint)++p.ChatTimes;
				var line = new ChatLine { Channel = (int)req.channelid, PlayerId = p.Id, Content = Mask(text), Time = nowMs / 1000 };
				s.State.Chat.Add(line);
				if (s.State.Chat.Count > ChatKept)
					s.State.Chat.RemoveAt(0);
				resp.chatvect.Add(Town.ChatItem(p, line));
				var ntf = new player_chat_info_notify { channelid = req.channelid };
				ntf.chatvect.Add(Town.ChatItem(p, line));
				foreach (var o in s.Server.Online().Where(o => o != s))
					o.Send(ntf);
			}
			s.Send(resp);
		}

		static float Def(int id) { return Vip.At(Vip.Floats(Tables.Cell("GameDefine", id, "defineNum")), 0); }

		static List<string> _words;
		/// <summary>Each StringFilter word (case ignored) masked with one '*' a character, as ChatWordFilter does.</summary>
		public static string Mask(string text)
		{
			_words ??= Vip.Ids("StringFilter").Select(id => Tables.Cell("StringFilter", id, "word")).Where(w => w.Length > 0).ToList();
			foreach (var w in _words)
				text = Regex.Replace(text, Regex.Escape(w), new string('*', w.Length), RegexOptions.IgnoreCase);
			return text;
		}

		#endregion

		#region tasks
		/// <summary>
		/// The MissionConfig tasks not yet received whose MissionGroupOpen is met (an entry 0 or received; the
		/// client checks the level or guide step), with the progress towards the target; the received ones in finvect.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Get_All_TaskItem_Req)]
		static void TaskList(Session s, byte[] body)
		{
			var p = Vip.Me(s, Handlers.Parse<player_get_all_taskitem_req>(body).playerid);
			var resp = new player_get_all_taskitem_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else
			{
				resp.finvect.AddRange(p.Tasks.Where(t => t.Received).Select(t => (uint)t.Id));
				resp.itemvect.AddRange(Vip.Ids("MissionConfig").Where(id => Open(p, id) && !Task(p, id).Received).Select(id => TaskItem(p, id)));
			}
			s.Send(resp);
		}

		/// <summary>
		/// A done task's MissionCompletePrizeID/Num and MissionCompleteEXP (levels gained give BaseLevel's
		/// levelGift); the tasks it opens come back in newtask.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Receive_Task_Award_Req)]
		static void TaskAward(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_receive_task_award_req>(body);
			var p = Vip.Me(s, req.playerid);
			int id = (int)req.taskid;
			var resp = new player_receive_task_award_resp { taskid = req.taskid };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("MissionConfig", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_TASK_DONT_EXIST);
			else if (Task(p, id).Received)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_TASK_HAD_BEEN_RECEIVED);
			else if (!Open(p, id) || !Town.TaskDone(Task(p, id)))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_TASK_DONT_FINISH);
			else
			{
				var t = Task(p, id);
				t.Received = true;
				if (!p.Tasks.Contains(t))
					p.Tasks.Add(t);
				var ids = Vip.Ints(Tables.Cell("MissionConfig", id, "MissionCompletePrizeID"));
				var nums = Vip.Ints(Tables.Cell("MissionConfig", id, "MissionCompletePrizeNum"));
				for (int i = 0; i < ids.Count && i < nums.Count; i++)
					Vip.Give(p, ids[i], nums[i], resp.itemvect);
				int exp = Tables.Int("MissionConfig", id, "MissionCompleteEXP");
				var up = PlayerArea.AddExp(s, p, exp);
				resp.lvlupaward.AddRange(up.Shown);
				resp.itemvect.AddRange(up.Added);
				resp.level = (uint)p.Level;
				resp.exp = (uint)p.Exp;
				resp.awardexp = (uint)Math.Max(0, exp);
				resp.state = 1;
				resp.mistype = (uint)Tables.Int("MissionConfig", id, "MissionType");
				resp.newtask.AddRange(Vip.Ids("MissionConfig").Where(n => Vip.Ints(Tables.Cell("MissionConfig", n, "MissionGroupOpen")).Contains(id) && Open(p, n) && !Task(p, n).Received).Select(n => TaskItem(p, n)));
			}
			s.Send(resp);
			if (resp.ret == 0)
				Town.SendRedSpots(s);
		}

		/// <summary>The player's record of a task, a new (unsaved) one when there is none.</summary>
		static TaskState Task(Player p, int id) { return p.Tasks.Find(t => t.Id == id) ?? new TaskState { Id = id }; }

		/// <summary>MissionGroupOpen as the client reads it: one entry 0 or received is enough.</summary>
		static bool Open(Player p, int id)
		{
			return Vip.Ints(Tables.Cell("MissionConfig", id, "MissionGroupOpen")).Any(n => n == 0 || Task(p, n).Received);
		}

		static task_item_info TaskItem(Player p, int id)
		{
			int target = Tables.Int("MissionConfig", id, "MissionCompletePram2");
			if (target <= 0)
				target = Tables.Int("MissionConfig", id, "MissionCompletePram1");
			return new task_item_info { taskid = (uint)id, mprogparam1 = (uint)Math.Clamp(Task(p, id).Progress, 0, Math.Max(0, target)), mprogparam2 = (uint)Math.Max(0, target), state = 0 };
		}
		#endregion
	}
}
