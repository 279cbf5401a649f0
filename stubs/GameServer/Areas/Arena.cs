// Stands in for the game's servers: the arena (ranks, rivals, defence, challenges, cooldown, records), the rank lists and a player's detail.
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;
using static GameServer.Bag;

namespace GameServer
{
	public static class Arena
	{
		/// <summary>Rivals offered at once, picked from the nearest this many ranks above.</summary>
		public const int Rivals = 3, RivalPool = 6;
		/// <summary>Rows of a rank list page (Elem_RankList shows five).</summary>
		public const int PageSize = 5;
		/// <summary>The pause/exit copy id of an arena fight (CopyInfo.GetPauseExitID).</summary>
		public const uint ExitId = 0xFFFFFF01;

		// seeded, as the stand-in's other draws: the same session draws the same rivals on every run
		static readonly Random random = new Random(0);

		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
		static int Define(int id, int i = 0) { var v = Ints("GameDefine", id, "defineNum"); return i < v.Length ? v[i] : 0; }

		/// <summary>Challenges started today.</summary>
		public static int TimesUsed(Player p) { return p.ArenaDay == GameState.Today() ? p.ArenaChallengesUsed : 0; }
		/// <summary>Challenges left today: GameDefine 41 a day.</summary>
		public static int TimesLeft(Player p) { return Math.Max(0, Define(41) - TimesUsed(p)); }
		public static int CdLeft(Player p) { return (int)Math.Clamp(p.ArenaCdEnd - Now, 0, int.MaxValue); }

		/// <summary>The stand-in's estimate of a hero's power: level, rank, star and skill levels.</summary>
		public static int Power(Hero h) { return h.Level * 10 + (h.Rank - 1) * 50 + (h.Star - 1) * 100 + h.Skills.Sum(k => k.Level) * 10; }
		public static int Power(Player p, IEnumerable<int> team) { return team.Select(p.GetHero).Where(h => h != null).Sum(Power); }

		/// <summary>The line-up that defends: the defence array, or the battle team while no defence is set.</summary>
		public static int[] Defence(Player p) { return p.DefendArray.Any(id => id != 0) ? p.DefendArray : p.BattleArray; }

		static IEnumerable<Player> Ranked(GameState st) { return st.Players.Where(x => x.ArenaRank > 0).OrderBy(x => x.ArenaRank); }

		/// <summary>A player entering the arena takes the rank after the last.</summary>
		static void Enter(GameState st, Player p)
		{
			if (p.ArenaRank > 0)
				return;
			p.ArenaRank = st.Players.Count(x => x.ArenaRank > 0) + 1;
			p.ArenaBestRank = p.ArenaRank;
		}

		/// <summary>Up to three of the nearest ranks above (those below when too few are above), a random pick each time.</summary>
		static List<Player> PickRivals(GameState st, Player p)
		{
			var others = Ranked(st).Where(x => x != p).ToList();
			var pool = others.Where(x => x.ArenaRank < p.ArenaRank).Reverse().Take(RivalPool).ToList();
			pool.AddRange(others.Where(x => x.ArenaRank > p.ArenaRank).Take(Math.Max(0, Rivals - pool.Count)));
			return pool.OrderBy(x => random.Next()).Take(Rivals).OrderBy(x => x.ArenaRank).ToList();
		}

		static bool BeingFought(GameState st, Player p) { return st.Players.Exists(x => x != p && x.ArenaRival == p.Id); }

		public static player_herobrief_item HeroBrief(Player p, Hero h)
		{
			var m = new player_herobrief_item { heroid = (uint)h.Id, level = (uint)h.Level, rank = (uint)h.Rank, star = (uint)h.Star };
			m.ipvect.AddRange(h.Equipment.Where(e => e > 0).Select(e => Item(e, 0)));
			m.weaponvect.AddRange(p.Weapons.Where(w => w.HeroId == h.Id).Select(w => Item(w.Id, w.Level)));
			m.widgetvect.AddRange(p.Widgets.Where(w => w.HeroId == h.Id).Select(w => Item(w.Id, w.Level)));
			m.skillvect.AddRange(h.Skills.Select(k => Item(k.Id, k.Level)));
			var pet = p.Pets.Find(x => x.HeroId == h.Id);
			if (pet != null)
			{
				m.petid = (uint)pet.Id; m.petlevel = (uint)pet.Level; m.petrank = (uint)pet.Rank; m.petstar = (uint)pet.Star;
				m.peteqvect.AddRange(pet.Equipment.Select(e => Item(Math.Max(0, e), 0)));
			}
			return m;
		}

		/// <summary>A config id with its level, as a hero's brief lists its equipment, weapon, widget, skills and pet's equipment.</summary>
		static player_detailinfo_idlevel_item Item(int id, int level) { return new player_detailinfo_idlevel_item { id = (uint)id, level = (uint)level }; }

		static IEnumerable<player_herobrief_item> Briefs(Player p, IEnumerable<int> team)
		{
			return team.Select(p.GetHero).Where(h => h != null).Select(h => HeroBrief(p, h));
		}

		#region arena
		/// <summary>Rank, best rank, challenges left, the cooldown's seconds and the rivals; a first visit takes a rank.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Arena_Init_Info_Req)]
		static void Init(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_arena_init_info_req>(body).playerid);
			if (p == null)
				return;
			Enter(s.State, p);
			var resp = new player_arena_init_info_resp
			{
				selfpower = (uint)Power(p, Defence(p)), times = (uint)TimesLeft(p), selfboard = (uint)p.ArenaRank,
				nextenemy = (uint)CdLeft(p), historyboard = (uint)p.ArenaBestRank,
			};
			foreach (var r in PickRivals(s.State, p))
				resp.enemy.Add(new player_arena_init_info_item
				{
					playerid = (uint)r.Id, nick = r.Nick, level = (uint)r.Level, headimg = (uint)r.HeadIcon, headframe = (uint)r.HeadFrame,
					fightpower = (uint)Power(r, Defence(r)), boardsn = (uint)r.ArenaRank,
					isbefighted = BeingFought(s.State, r) ? arena_fight_type.ARENA_FIGHT_TYPE_BEEN : arena_fight_type.ARENA_FIGHT_TYPE_NORMAL,
				});
			s.Send(resp);
		}

		/// <summary>The defence line-up: heroes owned, each once, at least one.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Arena_DefendArraySet_Req)]
		static void SetDefence(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_defend_array_set_req>(body);
			var p = Me(s, req.playerid);
			var ids = new[] { (int)req.array_hero_1, (int)req.array_hero_2, (int)req.array_hero_3 };
			var resp = new player_defend_array_set_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (ids.Any(id => id != 0 && p.GetHero(id) == null))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (ids.All(id => id == 0) || ids.Where(id => id != 0).GroupBy(id => id).Any(g => g.Count() > 1))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else
			{
				p.DefendArray = ids;
				resp.array_hero_1 = req.array_hero_1;
				resp.array_hero_2 = req.array_hero_2;
				resp.array_hero_3 = req.array_hero_3;
			}
			s.Send(resp);
		}

		/// <summary>
		/// A challenge: a challenge left today, no cooldown, a rival in the arena not being fought; it takes a
		/// challenge, starts the cooldown (GameDefine 38 seconds) and hands out the uuid and the rival's line-up.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Arena_Challenge_Once_Req)]
		static void Start(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_arena_start_challenge_req>(body);
			var p = Me(s, req.playerid);
			var rival = s.State.FindPlayer((int)req.enemyid);
			var resp = new player_arena_start_challenge_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (TimesLeft(p) <= 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_START_CHALLENGE_OVER_DAILYTIMES);
			else if (CdLeft(p) > 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_START_CHALLENGE_CDTIME);
			else if (rival == null || rival == p)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_NOTEXIST);
			else if (rival.ArenaRank <= 0 || p.ArenaRank <= 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_NOT_INQUEUE);
			else if (BeingFought(s.State, rival))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_BEEN);
			else
			{
				p.ArenaChallengesUsed = TimesUsed(p) + 1;
				p.ArenaDay = GameState.Today();
				p.ArenaCdEnd = Now + Define(38);
				p.ArenaRival = rival.Id;
				p.ArenaUuid = s.State.NewCode();
				resp.uuid = p.ArenaUuid;
				resp.enemy.AddRange(Briefs(rival, Defence(rival)));
			}
			s.Send(resp);
		}

		/// <summary>
		/// The end of the challenge started (its rival and uuid): a win in the time limit (GameDefine 34) over a
		/// better rank swaps the ranks; either way level x GameDefine 39 gold, and a new best rank its RankAward
		/// rankHighAward diamonds. The defender sees it in the record list.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Arena_Challenge_End_Req)]
		static void End(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_arena_challenge_end_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_arena_challenge_end_resp();
			var rival = p == null ? null : s.State.FindPlayer(p.ArenaRival);
			bool won = req.isvictory == 1;
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (rival == null || rival.Id != req.enemyid || p.ArenaUuid != req.uuid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_END_CHALLENGE_INVALID);
			else if (won && req.spendtime > Define(34))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_END_CHALLENGE_VICTORY_BUT_OVERTIME);
			if (resp.ret != 0)
			{
				s.Send(resp);
				return;
			}
			var rec = new ArenaRecord { Attacker = p.Id, Defender = rival.Id, AttackerBefore = p.ArenaRank, DefenderBefore = rival.ArenaRank, Won = won, Time = Now };
			if (won && rival.ArenaRank < p.ArenaRank)
				(p.ArenaRank, rival.ArenaRank) = (rival.ArenaRank, p.ArenaRank);
			rec.AttackerAfter = p.ArenaRank;
			rec.DefenderAfter = rival.ArenaRank;
			s.State.ArenaRecords.Add(rec);
			rival.ArenaAttacksUnseen++;
			p.ArenaRival = 0;
			p.ArenaUuid = null;
			resp.enemyid = req.enemyid;
			resp.isvictory = req.isvictory;
			resp.boardsn = (uint)p.ArenaRank;
			int gold = p.Level * Define(39);
			if (gold > 0)
			{
				Add(p, Gold, gold);
				resp.awardvect.Add(new itemdata { itemid = Gold, itemnum = (uint)gold });
			}
			if (p.ArenaRank < p.ArenaBestRank)
			{
				p.ArenaBestRank = p.ArenaRank;
				resp.ishistory = 1;
				int diamonds = Tables.Int("RankAward", AwardTier(p.ArenaRank), "rankHighAward");
				if (diamonds > 0)
				{
					Add(p, 1, diamonds);
					resp.awardvect.Add(new itemdata { itemid = 1, itemnum = (uint)diamonds });
				}
			}
			resp.historyboard = (uint)p.ArenaBestRank;
			s.Send(resp);
		}

		/// <summary>The RankAward row whose rank range holds the rank, 0 when none.</summary>
		public static int AwardTier(int rank)
		{
			for (int id = 1; Tables.Row("RankAward", id) != null; id++)
			{
				var r = Ints("RankAward", id, "rank");
				if (r.Length > 1 && rank >= r[0] && rank <= r[1])
					return id;
			}
			return 0;
		}

		/// <summary>Ends a running cooldown for GameDefine 37 diamonds; the reply carries the diamonds left.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Arena_Clear_Challege_CDTime_Req)]
		static void ClearCd(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_arena_clear_challengecdtime_req>(body).playerid);
			var resp = new player_arena_clear_challengecdtime_resp();
			int cost = Define(37);
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (CdLeft(p) <= 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else if (p.GetBank(1) < cost)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else
			{
				Add(p, 1, -cost);
				p.ArenaCdEnd = 0;
			}
			if (p != null)
			{
				resp.diamond = (uint)Math.Clamp(p.GetBank(1), 0, uint.MaxValue);
				resp.nextenemy = (uint)CdLeft(p);
			}
			s.Send(resp);
		}

		/// <summary>The player's fights, challenged or defended, each with the other side's head, level and nick; seen, they clear the red spot.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_View_Arena_Challenge_Rec_Req)]
		static void Records(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_view_arena_challenge_rec_req>(body).playerid);
			if (p == null)
				return;
			var resp = new player_view_arena_challenge_rec_resp();
			foreach (var r in s.State.ArenaRecords.Where(r => r.Attacker == p.Id || r.Defender == p.Id))
			{
				var other = s.State.FindPlayer(r.Attacker == p.Id ? r.Defender : r.Attacker);
				resp.viewvect.Add(new arena_challenge_rec_item
				{
					playerid = (uint)r.Attacker, enemy = (uint)r.Defender, pbboard = (uint)r.AttackerBefore, paboard = (uint)r.AttackerAfter,
					enbboard = (uint)r.DefenderBefore, enaboard = (uint)r.DefenderAfter, flag = r.Won ? 1u : 0u, cltime = (uint)r.Time,
					headimg = (uint)(other?.HeadIcon ?? 0), headframe = (uint)(other?.HeadFrame ?? 0), level = (uint)(other?.Level ?? 0), nick = other?.Nick ?? "",
				});
			}
			p.ArenaAttacksUnseen = 0;
			s.Send(resp);
		}
		#endregion

		#region rank lists
		/// <summary>A rank list's players in order, each with the value it ranks by (RankConfig ids: 101 power, 102 level, 201/202 endless best and today's, 301 arena).</summary>
		public static List<(Player p, int value)> Board(GameState st, int boardType)
		{
			var roles = st.Players.Where(x => x.InitHero != 0);
			switch (boardType)
			{
				case 101: return roles.Select(x => (x, Power(x, x.BattleArray))).OrderByDescending(x => x.Item2).ToList();
				case 102: return roles.Select(x => (x, x.Level)).OrderByDescending(x => x.Item2).ThenByDescending(x => x.x.Exp).ToList();
				case 201: return roles.Where(x => x.EndlessBest > 0).Select(x => (x, x.EndlessBest)).OrderByDescending(x => x.Item2).ToList();
				case 202: return roles.Select(x => (x, Endless.TodayBest(x))).Where(x => x.Item2 > 0).OrderByDescending(x => x.Item2).ToList();
				case 301: return Ranked(st).Select(x => (x, Power(x, Defence(x)))).ToList();
				default: return new List<(Player, int)>();
			}
		}

		/// <summary>A page of the list (at most RankConfig rankpeopleNum players), with the player's own place and value.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_View_Billboard_Req)]
		static void RankList(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_view_billboard_req>(body);
			var p = Me(s, req.playerid);
			if (p == null)
				return;
			int type = (int)req.boardtype, max = Tables.Int("RankConfig", type, "rankpeopleNum");
			var full = Board(s.State, type);
			var board = max > 0 ? full.Take(max).ToList() : full;
			int pages = (board.Count + PageSize - 1) / PageSize, page = Math.Clamp((int)req.page, 1, Math.Max(1, pages));
			int mine = board.FindIndex(x => x.p == p), value = full.Find(x => x.p == p).value;
			var resp = new player_view_billboard_resp
			{
				boardtype = req.boardtype, page = (uint)page, totalpage = (uint)pages,
				selfboardsn = mine < 0 ? 0 : (uint)Place(type, board, mine), selfvalue = (uint)Math.Max(0, value),
			};
			for (int i = (page - 1) * PageSize; i < board.Count && i < page * PageSize; i++)
			{
				var who = board[i].p;
				resp.boardvect.Add(new player_billboard_item_data
				{
					boardsn = (uint)Place(type, board, i), playerid = (uint)who.Id, nick = who.Nick, level = (uint)who.Level,
					headimg = (uint)who.HeadIcon, headframe = (uint)who.HeadFrame, value = (uint)Math.Max(0, board[i].value),
				});
			}
			s.Send(resp);
		}

		/// <summary>The place shown: the arena rank on the arena's list, else the position.</summary>
		static int Place(int type, List<(Player p, int value)> board, int i) { return type == 301 ? board[i].p.ArenaRank : i + 1; }

		/// <summary>
		/// A player's head, level, nick and heroes for the view: the battle team (fight and endless views) or the
		/// defence (arena views); param1/param2 as the tooltips label them (RankConfig ranktips1/2).
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_View_Detailinfo_Req)]
		static void Detail(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_view_detailinfo_req>(body);
			var who = s.State.FindPlayer((int)req.playerid);
			if (s.Player == null || who == null)
				return;
			bool arena = req.viewtype == view_detailinfo_type.VIEW_DETAILINFO_TYPE_ARENA_REAL || req.viewtype == view_detailinfo_type.VIEW_DETAILINFO_TYPE_ARENA_DAILY;
			var team = arena ? Defence(who) : who.BattleArray;
			var resp = new player_view_detailinfo_resp { nick = who.Nick, level = (uint)who.Level, headimg = (uint)who.HeadIcon, headframe = (uint)who.HeadFrame };
			switch (req.viewtype)
			{
				case view_detailinfo_type.VIEW_DETAILINFO_TYPE_REAL_ULIMIT: resp.param1 = (uint)who.EndlessBest; break;
				case view_detailinfo_type.VIEW_DETAILINFO_TYPE_DAILY_ULIMIT: resp.param1 = (uint)Endless.TodayBest(who); break;
				case view_detailinfo_type.VIEW_DETAILINFO_TYPE_FIGHT: resp.param1 = (uint)who.Level; break;
				default: resp.param1 = (uint)who.ArenaRank; break;
			}
			resp.param2 = (uint)Power(who, team);
			resp.herovect.AddRange(Briefs(who, team));
			s.Send(resp);
		}
		#endregion
	}
}
