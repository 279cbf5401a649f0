// Stands in for the game's servers: the endless mode (entry info, buying and using its items, a run's start and end).
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;
using static GameServer.Bag;

namespace GameServer
{
	public static class Endless
	{
		/// <summary>UseItemConfig profitType of the items raising the score, the gold and the exp by their addPer percent.</summary>
		public const int ScoreProfit = 4, GoldProfit = 3, ExpProfit = 5;
		/// <summary>The item whose addPer/addNum raise each kill's score (UnlimitedModeMgr.CheckAddKilScoreItem).</summary>
		public const int KillItem = 5;
		/// <summary>Floors a run's box list covers (index = floor, as BossAI reads it), and one box in this many floors.</summary>
		public const int BoxFloors = 100, BoxEvery = 3;

		// seeded, as the stand-in's other draws: the same session draws the same boxes on every run
		static readonly Random random = new Random(0);

		static int Day(int back = 0) { var d = DateTime.Now.AddDays(-back); return d.Year * 10000 + d.Month * 100 + d.Day; }
		static EndlessDay OnDay(Player p, int back = 0) { return p.EndlessDays.TryGetValue(Day(back), out var d) ? d : new EndlessDay(); }
		public static int TodayBest(Player p) { return OnDay(p).Score; }
		public static int Items(Player p, int id) { return p.EndlessItems.TryGetValue(id, out int n) ? n : 0; }
		static int Use(string column, int id) { return Tables.Int("UseItemConfig", id, column); }
		static int Define(int id) { var v = Ints("GameDefine", id, "defineNum"); return v.Length > 0 ? v[0] : 0; }

		/// <summary>The player's place on the best-score list (RankConfig 201), 0 when not on it.</summary>
		static int Place(GameState st, Player p) { return Arena.Board(st, 201).FindIndex(x => x.p == p) + 1; }

		/// <summary>The best score and its place, the last run's, the top three and the items held.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Ulimit_Rungun_InitInfo_req)]
		static void Info(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_ulimit_rungun_initinfo_req>(body).playerid);
			if (p == null)
				return;
			var resp = new player_ulimit_rungun_initinfo_resp
			{
				bestscore = (uint)p.EndlessBest, bestbill = (uint)Place(s.State, p), lastbscore = (uint)p.EndlessLastScore, lastbbill = (uint)p.EndlessLastPlace,
			};
			foreach (var (who, _) in Arena.Board(s.State, 201).Take(3))
				resp.billvect.Add(new player_ulimit_billboard_data { playerid = (uint)who.Id, nick = who.Nick, headimg = (uint)who.HeadIcon, headframe = (uint)who.HeadFrame });
			foreach (var i in p.EndlessItems.Where(i => i.Value > 0).OrderBy(i => i.Key))
				resp.itemvect.Add(new player_ulimit_item_info_data { itemid = (uint)i.Key, num = (uint)i.Value });
			s.Send(resp);
		}

		/// <summary>An item of the entry screen (unlimitedMode 1; random ones are not sold) for its itemPrice of its itemSellType resource.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Ulimit_Rungun_Buyitem_Req)]
		static void Buy(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_ulimit_rungun_buyitem_req>(body);
			var p = Me(s, req.playerid);
			int id = (int)req.itemid, res = Use("itemSellType", id);
			long cost = (long)Use("itemPrice", id) * req.num;
			var resp = new player_ulimit_rungun_buyitem_resp { itemid = req.itemid };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("UseItemConfig", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ITEM_CSVCONFIG);
			else if (Use("unlimitedMode", id) == 2)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ULIMIT_MODEL_BUY_RNDITEM_NOT);
			else if (Use("unlimitedMode", id) != 1)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else if (req.num == 0 || req.num > 99)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_NUMBER_IS_ZEROORMAX);
			else if (Count(p, res) < cost)
				resp.ret = Ret(res == Gold ? albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK : albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else
			{
				Add(p, res, -cost);
				p.EndlessItems[id] = Items(p, id) + (int)req.num;
			}
			s.Send(resp);
		}

		/// <summary>Items used in the run (auto-used at its start, the dashes at its end): each held, taken, noted for the end's bonuses.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Ulimit_Rungun_Useitem_Req)]
		static void UseItems(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_ulimit_useitem_rungun_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_ulimit_useitem_rungun_resp();
			var need = req.uitemvect.GroupBy(i => (int)i.itemid).ToDictionary(g => g.Key, g => g.Sum(i => (int)i.num));
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (p.EndlessUuid == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_ULIMIT_DONT_START);
			else if (need.Keys.Any(id => Tables.Row("UseItemConfig", id) == null))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_NOT_USE);
			else if (need.Any(n => Items(p, n.Key) < n.Value))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_LACK);
			else
				foreach (var n in need)
				{
					p.EndlessItems[n.Key] = Items(p, n.Key) - n.Value;
					p.EndlessUsed.Add(n.Key);
					resp.uitemvect.Add(new player_ulimit_item_info_data { itemid = (uint)n.Key, num = (uint)Items(p, n.Key) });
				}
			s.Send(resp);
		}

		/// <summary>A run of owned heroes for GameDefine 22 energy crystals: its uuid, the floors with a boss box, the distances to beat.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Start_Ulimit_Rungun_Req)]
		static void Start(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_start_ulimit_rungun_req>(body);
			var p = Me(s, req.playerid);
			int cost = Define(22);
			var resp = new player_start_ulimit_rungun_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (req.hero.Count == 0 || req.hero.Any(id => p.GetHero((int)id) == null))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (p.GetBank(4) < cost)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_STARTCOPY_LACK_ENCRYSTAL);
			if (resp.ret != 0)
			{
				s.Send(resp);
				return;
			}
			Add(p, 4, -cost);
			p.EndlessUuid = s.State.NewCode();
			p.EndlessUsed.Clear();
			resp.uuid = p.EndlessUuid;
			for (int i = 0; i < BoxFloors; i++)
				resp.boxvect.Add(i > 0 && random.Next(BoxEvery) == 0 ? 1u : 0u);
			resp.maxdisyes = (uint)OnDay(p, 1).Distance;
			resp.maxdistod = (uint)OnDay(p).Distance;
			var best = s.State.Players.Where(x => x != p).OrderByDescending(x => OnDay(x).Distance).FirstOrDefault(x => OnDay(x).Distance > 0);
			if (best != null)
			{
				resp.pmaxdtod = (uint)OnDay(best).Distance;
				resp.pmdtod_headimg = (uint)best.HeadIcon;
				resp.pmdtod_headframe = (uint)best.HeadFrame;
				resp.pmdtod_nick = best.Nick;
			}
			s.Send(resp);
		}

		/// <summary>Percent the items used in the run add by their profit type.</summary>
		static int Bonus(Player p, int profit) { return p.EndlessUsed.Distinct().Where(id => Use("profitType", id) == profit).Sum(id => Ints("UseItemConfig", id, "addPer").FirstOrDefault()); }

		/// <summary>
		/// The end of the run started: the score (the client's combo and distance scores, each kill's MonsterConfig
		/// baseScore raised by the kill item, the score items picked up (less in the later loops), the score bonus), gold (a tenth of the score
		/// and the coin items picked up) and exp (a twentieth, with its level-ups), each raised by the run's bonus items; records and place.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_End_Ulimit_Rungun_Req)]
		static void End(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_end_ulimit_rungun_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_end_ulimit_rungun_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (p.EndlessUuid == null || p.EndlessUuid != req.uuid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_ULIMIT_DONT_START);
			if (resp.ret != 0)
			{
				s.Send(resp);
				return;
			}
			bool killItem = p.EndlessUsed.Contains(KillItem);
			int killPer = killItem ? Ints("UseItemConfig", KillItem, "addPer").FirstOrDefault() : 0, killAdd = killItem ? Ints("UseItemConfig", KillItem, "addNum").FirstOrDefault() : 0;
			long score = req.snkscore + req.disscore, coins = 0;
			// a scene level lower than the last one's starts a new loop, whose pick-ups count roundItemParam * (loop - 1) (SceneItem.CheckAdd)
			int loop = 1, last = 0;
			foreach (var level in req.caculvect)
			{
				int sceneLevel = Tables.Int("UnlimitedModeConfig", (int)level.ulid, "sceneLevel");
				if (sceneLevel < last)
					loop++;
				last = sceneLevel;
				float round = loop > 1 ? float.Parse(Tables.Cell("UnlimitedModeConfig", (int)level.ulid, "roundItemParam"), System.Globalization.CultureInfo.InvariantCulture) * (loop - 1) : 1;
				foreach (var m in level.monstervect)
					score += Tables.Int("MonsterConfig", (int)m, "baseScore") * (100 + killPer) / 100 + killAdd;
				foreach (var b in level.bossvect)
					score += Tables.Int("MonsterConfig", (int)b.bossid, "baseScore");
				foreach (var c in level.itemcollectlist)
				{
					int each = Ints("UseItemConfig", (int)c.itemid, "addNum").FirstOrDefault(), type = Use("itemType", (int)c.itemid);
					int add = (loop > 1 ? (int)(each * round) : each) * (int)c.num;
					if (type == 3)
						score += add;
					else if (type == 4)
						coins += add;
				}
			}
			score = score * (100 + Bonus(p, ScoreProfit)) / 100;
			long gold = (score / 10 + coins) * (100 + Bonus(p, GoldProfit)) / 100;
			int exp = (int)(score / 20 * (100 + Bonus(p, ExpProfit)) / 100);
			int sc = (int)Math.Min(score, int.MaxValue), today = Day();
			var day = OnDay(p);
			p.EndlessDays[today] = new EndlessDay { Score = Math.Max(day.Score, sc), Distance = Math.Max(day.Distance, (int)req.distance) };
			foreach (int old in p.EndlessDays.Keys.Where(d => d < Day(1)).ToList())
				p.EndlessDays.Remove(old);
			p.EndlessBest = Math.Max(p.EndlessBest, sc);
			p.EndlessLastScore = sc;
			p.EndlessLastPlace = Place(s.State, p);
			p.EndlessUuid = null;
			Add(p, Gold, gold);
			var up = PlayerArea.AddExp(s, p, exp);
			resp.lvlupaward.AddRange(up.Shown);
			resp.itemaward.AddRange(up.Added);
			resp.score = (uint)sc;
			resp.billboard = (uint)p.EndlessLastPlace;
			resp.level = (uint)p.Level;
			resp.exp = (uint)p.Exp;
			resp.addexp = (uint)exp;
			resp.resvect.Add(new res_item_data { resid = Gold, count = (uint)Math.Clamp(p.GetBank(Gold), 0, uint.MaxValue) });
			s.Send(resp);
		}
	}
}
