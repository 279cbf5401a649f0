// Stands in for the game's servers: a stage run's start, end (win), failure and pause/exit, and the sweep of a passed stage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class Stages
	{
		/// <summary>Item ids below this are bank resources (BankItemID's distinct values, as TreasureInfo counts them).</summary>
		public const int BankIds = 18;
		const int Energy = 4;
		const int Gold = 2;

		static uint Ret(albeza_errordef e) { return (uint)e; }

		/// <summary>A CopyConfig list cell ("a:b:c") as ints.</summary>
		public static int[] Ints(string table, int id, string column)
		{
			return Tables.Cell(table, id, column).Split(':', StringSplitOptions.RemoveEmptyEntries)
				.Select(x => int.TryParse(x, out int v) ? v : 0).ToArray();
		}

		/// <summary>A list cell of decimals.</summary>
		static double[] Nums(string table, int id, string column)
		{
			return Tables.Cell(table, id, column).Split(':', StringSplitOptions.RemoveEmptyEntries)
				.Select(x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0).ToArray();
		}

		/// <summary>The star's entry of a CopyConfig per-star list, 0 when missing.</summary>
		static int ByStar(int copy, string column, int star)
		{
			var a = Ints("CopyConfig", copy, column);
			return star >= 1 && star <= a.Length ? a[star - 1] : 0;
		}

		static CopyRecord Record(Player p, int copy)
		{
			if (!p.Copies.TryGetValue(copy, out var r))
				p.Copies[copy] = r = new CopyRecord();
			if (r.Day != GameState.Today())
			{
				r.Day = GameState.Today();
				r.Runs = 0;
				r.VipResets = 0;
			}
			return r;
		}

		static bool Passed(Player p, int copy) { return p.Copies.TryGetValue(copy, out var r) && r.Scores.Count > 0; }

		/// <summary>A star counts as won once its best score reaches its copyLevelPoint (as the client counts stars).</summary>
		static bool StarWon(Player p, int copy, int star)
		{
			return p.Copies.TryGetValue(copy, out var r) && r.Scores.TryGetValue(star, out int score) && score >= ByStar(copy, "copyLevelPoint", star);
		}

		/// <summary>Adds an item or, for a bank id, a resource.</summary>
		public static void Give(Player p, int id, int num)
		{
			if (id <= 0 || num <= 0)
				return;
			if (id < BankIds)
				p.Bank[id] = p.GetBank(id) + num;
			else
				p.Items[id] = (p.Items.TryGetValue(id, out int n) ? n : 0) + num;
		}

		/// <summary>Adds each listed id's count (ids and counts side by side) to the player and to the list.</summary>
		static void GiveAll(Player p, int[] ids, int[] nums, List<itemdata> to, int times = 1)
		{
			for (int i = 0; i < ids.Length && i < nums.Length; i++)
				if (ids[i] > 0 && nums[i] * times > 0)
				{
					Give(p, ids[i], nums[i] * times);
					to.Add(new itemdata { itemid = (uint)ids[i], itemnum = (uint)(nums[i] * times) });
				}
		}

		/// <summary>
		/// What a run of the copy at the star needs, as the client checks it and more: the copy, the star
		/// below won, a passed prerequisite, the chapter's level, runs left today, the energy and the heroes.
		/// </summary>
		static albeza_errordef CanStart(Player p, int copy, int star, List<int> heroes)
		{
			if (Tables.Row("CopyConfig", copy) == null || star < 1 || star > Ints("CopyConfig", copy, "copyNeedGamePoint").Length)
				return albeza_errordef.ALBEZA_ERROR_COPY_CONFIG_NOTEXIST;
			if (star > 1 && !StarWon(p, copy, star - 1))
				return albeza_errordef.ALBEZA_ERROR_STARTCOPY_BEFSTAR_NOTPASS;
			var need = Ints("CopyConfig", copy, "copyNeed");
			if (need.Length > 0 && !need.Any(n => n <= 0 || Passed(p, n)))
				return albeza_errordef.ALBEZA_ERROR_STARTCOPY_BEFORE_COPY_NOTPASS;
			if (p.Level < Tables.Int("CopyConfig", copy, "copyGroupOpenLevel"))
				return albeza_errordef.ALBEZA_ERROR_STARTCOPY_BASE_LEVEL;
			if (Record(p, copy).Runs >= Tables.Int("CopyConfig", copy, "copyLimitTime"))
				return albeza_errordef.ALBEZA_ERROR_STARTCOPY_DAILYTIMES_OVER;
			if (p.GetBank(Energy) < ByStar(copy, "copyNeedGamePoint", star))
				return albeza_errordef.ALBEZA_ERROR_STARTCOPY_LACK_ENCRYSTAL;
			if (heroes.Count == 0 || heroes.Any(h => p.GetHero(h) == null))
				return albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST;
			return albeza_errordef.ALBEZA_SUCCESS;
		}

		/// <summary>Starts a run: takes the star's energy and hands out the run's uuid.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_StartIntDung_Req)]
		static void Start(Session s, byte[] body)
		{
			var req = Handlers.Parse<start_intdung_req>(body);
			var p = s.Player;
			int copy = (int)req.copyid, star = (int)req.copystar;
			var heroes = req.hero.Where(h => h != 0).Select(h => (int)h).Distinct().ToList();
			var resp = new start_intdung_resp { copyid = req.copyid, copystar = req.copystar };
			var e = p == null || p.Id != req.playerid ? albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN : CanStart(p, copy, star, heroes);
			resp.ret = Ret(e);
			if (e == albeza_errordef.ALBEZA_SUCCESS)
			{
				p.Bank[Energy] = p.GetBank(Energy) - ByStar(copy, "copyNeedGamePoint", star);
				p.Run = new StageRun { CopyId = req.copyid, Star = star, Heroes = heroes, Uuid = s.State.NewCode() };
				resp.uuid = p.Run.Uuid;
			}
			s.Send(resp);
		}

		/// <summary>The run's score: 10 a kill, 50 a hero left standing, 1 per 10 of distance.</summary>
		public static int Score(end_intdung_req req) { return (int)req.killmnum * 10 + req.remhero.Count * 50 + (int)req.distance / 10; }

		/// <summary>The copy's pass condition for the star, met by what the end reports (GameManager.CheckPass's types).</summary>
		static bool PassMet(int copy, int star, end_intdung_req req)
		{
			int pram1 = ByStar(copy, "copyCompletePram1", star);
			switch (ByStar(copy, "copyCompleteType", star))
			{
				case 1: return req.killmnum >= pram1;
				case 2: return req.kmboss.Count > 0;
				case 3: return req.distance >= pram1;
				case 4: return req.remtime >= pram1;
				case 5: return req.itemcollectlist.Sum(i => (long)i.num) >= ByStar(copy, "copyCompletePram2", star);
				default: return false;
			}
		}

		/// <summary>The heroes' hp as HeroProperty.ResetHp works it out from the tables (the ceiling of a hero's hp left).</summary>
		static int MaxHp(Player p, Hero h)
		{
			var grow = Nums("Hero", h.Id, "GrowNum");
			var rankHp = Nums("GameDefine", 2, "defineNum");
			double div = Nums("GameDefine", 3, "defineNum").FirstOrDefault();
			double hp = Ints("Hero", h.Id, "heroAttributeNum").FirstOrDefault() * (h.Star >= 1 && h.Star <= grow.Length ? grow[h.Star - 1] : 1) * (1 + (div > 0 ? h.Level / div : 0))
				+ (h.Rank >= 1 && h.Rank <= rankHp.Length ? rankHp[h.Rank - 1] : 0) * h.Level * Nums("GameDefine", 6, "defineNum").FirstOrDefault();
			foreach (int item in h.Equipment.Where(i => i > 0))
				hp += PropHp("ItemConfig", item, "itemPropertyAddition", "itemPropertyValue", null, 1);
			foreach (var g in p.Weapons.Where(w => w.HeroId == h.Id))
				hp += PropHp("WeaponConfig", g.Id, "weaponPropertyAddition", "weaponPropertyValue", "weaponPropertyPram", g.Level);
			foreach (var g in p.Widgets.Where(w => w.HeroId == h.Id))
				hp += PropHp("WidgetConfig", g.Id, "widgetPropertyAddition", "widgetPropertyValue", "widgetPropertyPram", g.Level);
			return (int)hp;
		}

		/// <summary>A piece's hp (property 1): value + pram * (level - 1).</summary>
		static double PropHp(string table, int id, string props, string values, string prams, int level)
		{
			var prop = Ints(table, id, props);
			var value = Nums(table, id, values);
			var pram = prams == null ? new double[0] : Nums(table, id, prams);
			double hp = 0;
			for (int i = 0; i < prop.Length; i++)
				if (prop[i] == 1)
					hp += (int)((i < value.Length ? value[i] : 0) + (i < pram.Length ? pram[i] : 0) * (level - 1));
			return hp;
		}

		/// <summary>The end of a run must match its start (the ENDCOPY_* codes) and report a pass within the copy's limits.</summary>
		static albeza_errordef CanEnd(Player p, end_intdung_req req)
		{
			var run = p.Run;
			int copy = (int)req.copyid, star = (int)req.copystar;
			if (run == null)
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_DIF_UUID;
			if (run.CopyId != req.copyid)
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_DIF_COPYID;
			if (run.Star != star)
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_DIF_COPYSTAR;
			var heroes = req.hero.Where(h => h != 0).Select(h => (int)h).Distinct().ToList();
			if (heroes.Count != run.Heroes.Count || heroes.Except(run.Heroes).Any())
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_DIF_FIGHTHERO;
			if (run.Uuid != req.uuid)
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_DIF_UUID;
			if (req.remhero.Any(r => !run.Heroes.Contains((int)r.remhero)) || req.lasthero != 0 && !run.Heroes.Contains((int)req.lasthero))
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_HERO_DOESNT_EXIST;
			if (req.remhero.Any(r => r.remhp > MaxHp(p, p.GetHero((int)r.remhero))))
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_HERO_REMHP_OVER;
			if (req.remhero.Count == 0 || !PassMet(copy, star, req))
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_NOT_PASS;
			if (req.profititem > ByStar(copy, "copyItemAwardNum", star))
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_AWARD_ITEMNUM;
			if (req.itemcollectlist.Any(i => i.itemid != 0 && i.num > 0 && Tables.Row("ItemConfig", (int)i.itemid) == null))
				return albeza_errordef.ALBEZA_ERROR_ENDCOPY_DROPITEM_CFG_NOTEXIST;
			if (req.goldprofit > ByStar(copy, "copyGoldAwardMaxNum", star))
				return albeza_errordef.ALBEZA_ERROR_END_INTDUNG_GOLD_OVER_MAX;
			return albeza_errordef.ALBEZA_SUCCESS;
		}

		/// <summary>
		/// A won run: counts the run, keeps the star's best score, gives the star's fixed award, the award
		/// items picked up (copyItemAwardId), the pass items, the gold picked up and the base exp with its level-ups.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_EndIntDung_Req)]
		static void End(Session s, byte[] body)
		{
			var req = Handlers.Parse<end_intdung_req>(body);
			var p = s.Player;
			var resp = new end_intdung_resp { copyid = req.copyid, copystar = req.copystar };
			var e = p == null || p.Id != req.playerid ? albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN : CanEnd(p, req);
			resp.ret = Ret(e);
			if (e == albeza_errordef.ALBEZA_SUCCESS)
			{
				int copy = (int)req.copyid, star = (int)req.copystar, score = Score(req);
				p.Run = null;
				var r = Record(p, copy);
				r.Runs++;
				r.Scores[star] = Math.Max(score, r.Scores.TryGetValue(star, out int best) ? best : 0);
				GiveAll(p, new[] { ByStar(copy, "copyLevelAwardId", star), ByStar(copy, "copyItemAwardId", star), Gold },
					new[] { ByStar(copy, "copyLevelAwardNum", star), (int)req.profititem, (int)req.goldprofit }, resp.itemaward);
				foreach (var i in req.itemcollectlist)
					GiveAll(p, new[] { (int)i.itemid }, new[] { (int)i.num }, resp.itemaward);
				int exp = ByStar(copy, "copyBaseExpAward", star);
				var up = PlayerArea.AddExp(s, p, exp);
				resp.lvlupaward.AddRange(up.Shown);
				resp.itemaward.AddRange(up.Added);
				resp.itemaward.AddRange(resp.lvlupaward);
				resp.score = (uint)score;
				resp.level = (uint)p.Level;
				resp.exp = (uint)p.Exp;
				resp.addexp = (uint)exp;
			}
			s.Send(resp);
		}

		/// <summary>A lost run: it ends without a count or an award (no reply).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerFailedPassIntDung_Req)]
		static void Failed(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_failed_pass_intdung_req>(body);
			if (s.Player != null && s.Player.Id == req.playerid && s.Player.Run != null && s.Player.Run.CopyId == req.copyid)
				s.Player.Run = null;
		}

		/// <summary>Quitting a run from the pause or lose screen: the run of that id ends (no reply).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Pause_Or_Exit_IntUng_Ulimit_Req)]
		static void PauseExit(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_pause_intung_ulimit_req>(body);
			if (s.Player != null && s.Player.Id == req.playerid && s.Player.Run != null && s.Player.Run.CopyId == req.copyid)
				s.Player.Run = null;
		}

		/// <summary>
		/// Sweeps a passed copy times times: each takes copySweepConsume energy and a run of today's limit and
		/// gives the sweep award; the copy's first drop (copyItemId) comes once more as the extra award.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_SweepingIntDung_Req)]
		static void Sweep(Session s, byte[] body)
		{
			var req = Handlers.Parse<sweeping_intdung_req>(body);
			var p = s.Player;
			int copy = (int)req.copyid, times = (int)Math.Min(req.times, 100);
			var resp = new sweeping_intdung_resp();
			int cost = Tables.Int("CopyConfig", copy, "copySweepConsume") * times;
			albeza_errordef e;
			if (p == null || p.Id != req.playerid)
				e = albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN;
			else if (Tables.Row("CopyConfig", copy) == null)
				e = albeza_errordef.ALBEZA_ERROR_COPY_CONFIG_NOTEXIST;
			else if (times <= 0)
				e = albeza_errordef.ALBEZA_ERROR_NUMBER_IS_ZEROORMAX;
			else if (!Passed(p, copy))
				e = albeza_errordef.ALBEZA_ERROR_SWEEPINGCOPY_NOT_PASS;
			else if (Record(p, copy).Runs + times > Tables.Int("CopyConfig", copy, "copyLimitTime"))
				e = albeza_errordef.ALBEZA_ERROR_SWEEPINGCOPY_TIMES_OVER;
			else if (p.GetBank(Energy) < cost)
				e = albeza_errordef.ALBEZA_ERROR_STARTCOPY_LACK_ENCRYSTAL;
			else
				e = albeza_errordef.ALBEZA_SUCCESS;
			resp.ret = Ret(e);
			if (e == albeza_errordef.ALBEZA_SUCCESS)
			{
				p.Bank[Energy] = p.GetBank(Energy) - cost;
				Record(p, copy).Runs += times;
				for (int i = 0; i < times; i++)
				{
					var t = new sweeping_intdung_times_item();
					GiveAll(p, Ints("CopyConfig", copy, "copySweepAwardId"), Ints("CopyConfig", copy, "copySweepAwardNum"), t.itemaward);
					resp.timesvect.Add(t);
				}
				GiveAll(p, Ints("CopyConfig", copy, "copyItemId").Take(1).ToArray(), new[] { 1 }, resp.espitemaward);
			}
			s.Send(resp);
		}
	}
}
