// Stands in for the game's servers: what the town asks for on entering (items, heroes, pets, copies and their best players, lottery, chat) and the red-spot push.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class Town
	{
		/// <summary>The chat lines a channel's init carries at most (the newest).</summary>
		public const int ChatInitLines = 50;

		/// <summary>The session's player when the request names it, else null (logged, left unanswered where the reply has no ret).</summary>
		static Player Me(Session s, uint playerId, string what)
		{
			if (s.Player != null && s.Player.Id == playerId)
				return s.Player;
			s.Server.Log(what + " from a session not logged in as player " + playerId);
			return null;
		}

		/// <summary>The bag: items, and the weapons and widgets no hero wears. The town's first request, so the red spots and the world chat follow it.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_GetallItem_Req)]
		static void GetAllItems(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<getallitem_req>(body).playerid, "getallitem_req");
			var resp = new getallitem_resp();
			if (p == null)
				resp.ret = (uint)albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN;
			else
			{
				foreach (var i in p.Items.Where(i => i.Value > 0).OrderBy(i => i.Key))
					resp.itemvect.Add(new itemdata { itemid = (uint)i.Key, itemnum = (uint)i.Value });
				resp.weaponvect.AddRange(p.Weapons.Where(w => w.HeroId == 0).Select(WeaponItem));
				resp.widgetvect.AddRange(p.Widgets.Where(w => w.HeroId == 0).Select(WidgetItem));
			}
			s.Send(resp);
			if (p == null)
				return;
			SendRedSpots(s);
			s.Send(ChatInit(s.State, p, chat_channel_id.CHAT_CHANNEL_ID_WORLD));
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_GetAllHero_Req)]
		static void GetAllHeroes(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<getallhero_req>(body).playid, "getallhero_req");
			var resp = new getallhero_resp();
			if (p == null)
				resp.ret = (uint)albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN;
			else
				resp.herolist.AddRange(p.Heroes.Select(h => HeroItem(p, h)));
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Get_Pet_List_Req)]
		static void GetPets(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_get_pet_list_req>(body).playerid, "player_get_pet_list_req");
			if (p == null)
				return;
			var resp = new player_get_pet_list_resp();
			resp.petvect.AddRange(p.Pets.Select(PetItem));
			s.Send(resp);
		}

		/// <summary>The copies passed, each with today's runs and the best score per star, and every passed copy's best player.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerCopyPassList_Req)]
		static void GetCopies(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<passcopy_list_req>(body).playerid, "passcopy_list_req");
			if (p == null)
				return;
			int today = GameState.Today();
			var resp = new passcopy_list_resp();
			foreach (var c in p.Copies.Where(c => c.Value.Scores.Count > 0).OrderBy(c => c.Key))
			{
				bool now = c.Value.Day == today;
				var item = new passcopy_item { copyid = (uint)c.Key, dailycount = now ? (uint)c.Value.Runs : 0, vipclears = now ? (uint)c.Value.VipResets : 0 };
				foreach (var star in c.Value.Scores.Where(x => x.Key > 0).OrderBy(x => x.Key))
					item.startvect.Add(new passcopy_star_item { star = (uint)star.Key, score = (uint)Math.Max(0, star.Value) });
				resp.passcopyvect.Add(item);
			}
			resp.bestpassrecvect.AddRange(BestPlayers(s.State));
			s.Send(resp);
		}

		/// <summary>Asked again on coming back to the town from a stage (and by the stage button).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerBestIntListReq)]
		static void GetBestPlayers(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<best_copy_pass_list_req>(body).playerid, "best_copy_pass_list_req");
			var resp = new best_copy_pass_list_resp();
			if (p == null)
				resp.ret = (uint)albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN;
			else
				resp.bestpassrecvect.AddRange(BestPlayers(s.State));
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Init_Lottery_View_Req)]
		static void GetLottery(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_init_lottery_view_req>(body).playerid, "player_init_lottery_view_req");
			if (p == null)
				return;
			var resp = new player_init_lottery_view_resp();
			resp.initvect.AddRange(p.Lotteries.OrderBy(l => l.Id).Select(LotteryItem));
			s.Send(resp);
		}

		/// <summary>The client never asks (it waits for the push after getallitem_req), but the request has its answer.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Init_Chat_Channel_Req)]
		static void GetChat(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_init_chat_channel_req>(body);
			var p = Me(s, req.playerid, "player_init_chat_channel_req");
			if (p != null)
				s.Send(ChatInit(s.State, p, req.channelid));
		}

		#region replies' parts, for other areas too
		public static weapon_item_data WeaponItem(Gear g) { return new weapon_item_data { id = (uint)g.Uid, equipid = (uint)g.Id, level = (uint)g.Level }; }
		public static widget_item_data WidgetItem(Gear g) { return new widget_item_data { id = (uint)g.Uid, widgetid = (uint)g.Id, level = (uint)g.Level }; }

		public static user_pet_info_item PetItem(Pet pet)
		{
			var e = Slots(pet.Equipment, 4);
			return new user_pet_info_item
			{
				petid = (uint)pet.Id, rank = (uint)pet.Rank, star = (uint)pet.Star, level = (uint)pet.Level,
				suit_1 = e[0], suit_2 = e[1], suit_3 = e[2], suit_4 = e[3], heroid = (uint)pet.HeroId,
			};
		}

		/// <summary>
		/// A hero with its six equipment slots, the weapons and widgets it wears, its pet and its skills
		/// (a skill's unique id is its config id). The stats (hp, attack...) stay 0: the client works
		/// them out from its own tables and reads none of these.
		/// </summary>
		public static getallhero_item HeroItem(Player p, Hero h)
		{
			var e = Slots(h.Equipment, 6);
			var m = new getallhero_item
			{
				id = (uint)h.Id, heroid = (uint)h.Id, herotype = (uint)Tables.Int("Hero", h.Id, "heroType"),
				star = (uint)h.Star, rank = (uint)h.Rank, exp = (uint)h.Exp, level = (uint)h.Level,
				suit_1 = e[0], suit_2 = e[1], suit_3 = e[2], suit_4 = e[3], suit_5 = e[4], suit_6 = e[5],
				isfight = p.BattleArray.Contains(h.Id) ? 1u : 0u,
			};
			m.weaponvect.AddRange(p.Weapons.Where(w => w.HeroId == h.Id).Select(WeaponItem));
			m.widgetvect.AddRange(p.Widgets.Where(w => w.HeroId == h.Id).Select(WidgetItem));
			var pet = p.Pets.Find(x => x.HeroId == h.Id);
			if (pet != null)
				m.petitem = PetItem(pet);
			foreach (var sk in h.Skills)
				m.skillvect.Add(new user_hero_skill_itemdata { id = (uint)sk.Id, heroid = (uint)h.Id, skillid = (uint)sk.Id, level = (uint)sk.Level });
			return m;
		}

		/// <summary>Free draws used today and the cooldown's seconds left, as the view counts them from its arrival.</summary>
		public static player_init_lottery_view_item LotteryItem(Lottery l)
		{
			long left = l.FreeAt - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			return new player_init_lottery_view_item
			{
				lotteryid = (uint)l.Id,
				todfrees = l.FreeDay == GameState.Today() ? (uint)l.FreeUsed : 0,
				cdtime = (uint)Math.Clamp(left, 0, uint.MaxValue),
				lottimes = (uint)l.Times,
			};
		}

		/// <summary>Each passed copy's best score over all players and stars, with that player's nick and head.</summary>
		public static IEnumerable<bestcopymax_item> BestPlayers(GameState state)
		{
			var best = new SortedDictionary<int, (Player p, int score)>();
			foreach (var p in state.Players.Where(p => p.InitHero != 0))
				foreach (var c in p.Copies.Where(c => c.Value.Scores.Count > 0))
				{
					int score = c.Value.Scores.Values.Max();
					if (!best.TryGetValue(c.Key, out var b) || score > b.score)
						best[c.Key] = (p, score);
				}
			return best.Select(b => new bestcopymax_item
			{
				copyid = (uint)b.Key, nick = b.Value.p.Nick, headimg = (uint)b.Value.p.HeadIcon,
				headframe = (uint)b.Value.p.HeadFrame, score = (uint)Math.Max(0, b.Value.score),
			});
		}

		/// <summary>A channel's newest lines (as its speakers are now) and the chat lines the player sent today.</summary>
		public static player_init_chat_channel_resp ChatInit(GameState state, Player p, chat_channel_id channel)
		{
			var m = new player_init_chat_channel_resp
			{
				channelid = channel,
				chattimes = p.ChatDay == GameState.Today() ? (uint)p.ChatTimes : 0,
			};
			foreach (var line in state.Chat.Where(l => l.Channel == (int)channel).Reverse())
			{
				var who = state.FindPlayer(line.PlayerId);
				if (who == null)
					continue;
				m.chatvect.Add(ChatItem(who, line));
				if (m.chatvect.Count == ChatInitLines)
					break;
			}
			m.chatvect.Reverse();
			return m;
		}

		public static chat_info_item_data ChatItem(Player who, ChatLine line)
		{
			return new chat_info_item_data
			{
				playerid = (uint)who.Id, headimg = (uint)who.HeadIcon, headframe = (uint)who.HeadFrame, nick = who.Nick,
				content = line.Content ?? "", time = (uint)Math.Max(0, line.Time), level = (uint)who.Level,
			};
		}

		/// <summary>The red spots the player's state raises: mail not yet received, a task done and not received, arena defences not yet seen.</summary>
		public static player_red_spot_notification_resp RedSpots(Player p)
		{
			var m = new player_red_spot_notification_resp();
			if (p.Mails.Exists(x => !x.Received))
				m.notifyvect.Add(red_spot_notify_type.HAS_NEW_MAIL_NOTIFY_TYPE);
			if (p.Tasks.Exists(t => !t.Received && TaskDone(t)))
				m.notifyvect.Add(red_spot_notify_type.HAS_DOT_RECV_TASK_NOTIFY_TYPE);
			if (p.ArenaAttacksUnseen > 0)
				m.notifyvect.Add(red_spot_notify_type.HAS_BEEN_ATTACK_INARENA_NOTIFY_TYPE);
			return m;
		}

		/// <summary>Pushes the player's red spots, when there is any.</summary>
		public static void SendRedSpots(Session s)
		{
			var m = RedSpots(s.Player);
			if (m.notifyvect.Count > 0)
				s.Send(m);
		}

		/// <summary>A task reached its MissionConfig target (MissionCompletePram2 when set, else Pram1).</summary>
		public static bool TaskDone(TaskState t)
		{
			int target = Tables.Int("MissionConfig", t.Id, "MissionCompletePram2");
			if (target <= 0)
				target = Tables.Int("MissionConfig", t.Id, "MissionCompletePram1");
			return target > 0 && t.Progress >= target;
		}

		static uint[] Slots(List<int> ids, int n)
		{
			var r = new uint[n];
			for (int i = 0; i < n && i < ids.Count; i++)
				r[i] = (uint)Math.Max(0, ids[i]);
			return r;
		}
		#endregion
	}
}
