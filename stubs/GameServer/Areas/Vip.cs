// Stands in for the game's servers: VIP purchases (gold for diamonds, stage and arena resets), the recharge receipt check and its log, the first-charge award and activation codes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class Vip
	{
		const int Diamond = 1, Gold = 2;
		/// <summary>VIPTimes.VIPBuyTypes (the client's VIPBuyTypes).</summary>
		const int GoldBuy = 1, ResetCopy = 2, ResetEliteCopy = 3, ResetArena = 4;

		static uint Ret(albeza_errordef e) { return (uint)e; }

		/// <summary>The session's player when the request names it, else null.</summary>
		internal static Player Me(Session s, uint playerId)
		{
			return s.Player != null && s.Player.Id == playerId ? s.Player : null;
		}

		#region gold for diamonds
		/// <summary>
		/// times purchases in one go (more than one needs VIP.VIPBuyLot), within the day's VIPBuyTmies; each
		/// costs its VIPTimes band and gives GameDefine 54's base + level * step + purchase number * step gold.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Vip_Buy_GoldByDiamond_Req)]
		static void BuyGold(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_vip_buy_goldbydiamond_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_vip_buy_goldbydiamond_resp();
			var vip = p == null ? null : Tables.Row("VIP", p.Vip);
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (vip == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_CONFIG_NOT_EXIST);
			else if (req.times == 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_NUMBER_IS_ZEROORMAX);
			else if (req.times > 1 && Tables.Int("VIP", p.Vip, "VIPBuyLot") == 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_BATCH_BUY_VIP_LEVEL_LESS);
			else
			{
				NewDay(p);
				int n = (int)Math.Min(req.times, 1000);
				if (p.VipBuyGoldTimes + n > Tables.Int("VIP", p.Vip, "VIPBuyTmies"))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_BUY_TIMES_OVER_TODTIMES);
				else if (p.GetBank(Diamond) < Enumerable.Range(p.VipBuyGoldTimes + 1, n).Sum(i => Price(GoldBuy, i)))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
				else
				{
					var rule = Floats(Tables.Cell("GameDefine", 54, "defineNum"));
					for (int i = 0; i < n; i++)
					{
						int times = ++p.VipBuyGoldTimes, cost = Price(GoldBuy, times);
						int gold = (int)At(rule, 0) + p.Level * (int)At(rule, 1) + times * (int)At(rule, 2);
						p.Bank[Diamond] = p.GetBank(Diamond) - cost;
						p.Bank[Gold] = p.GetBank(Gold) + gold;
						resp.buyvect.Add(new player_vip_buygoldbydiamond_item { goldadd = (uint)gold, diamondcost = (uint)cost, crittimes = 1 });
					}
					resp.todtimes = (uint)p.VipBuyGoldTimes;
					resp.gold = (uint)p.GetBank(Gold);
					resp.diamond = (uint)p.GetBank(Diamond);
				}
			}
			s.Send(resp);
		}
		#endregion

		#region resets
		/// <summary>
		/// Gives a copy its day's runs again once they are used up (COPY_CLEARS_LESS_TODTIMES before), up to
		/// VIP.VIPCopyTime1 (elite copies VIPCopyTime2) a day, each at its VIPTimes band.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Vip_Clear_Copy_Times_Req)]
		static void ClearCopyTimes(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_vip_clear_copy_todtimes_req>(body);
			var p = Me(s, req.playerid);
			int copy = (int)req.copyid;
			var resp = new player_vip_clear_copy_todtimes_resp { copyid = req.copyid };
			bool elite = Tables.Int("CopyConfig", copy, "copyType") == 2;
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("CopyConfig", copy) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_COPY_CONFIG_NOTEXIST);
			else if (Tables.Row("VIP", p.Vip) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_CONFIG_NOT_EXIST);
			else
			{
				if (!p.Copies.TryGetValue(copy, out var rec))
					p.Copies[copy] = rec = new CopyRecord();
				int today = GameState.Today();
				if (rec.Day != today)
				{
					rec.Day = today;
					rec.Runs = rec.VipResets = 0;
				}
				int cost = Price(elite ? ResetEliteCopy : ResetCopy, rec.VipResets + 1);
				if (rec.Runs < Tables.Int("CopyConfig", copy, "copyLimitTime"))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_COPY_CLEARS_LESS_TODTIMES);
				else if (rec.VipResets >= Tables.Int("VIP", p.Vip, elite ? "VIPCopyTime2" : "VIPCopyTime1"))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_COPY_CLEARS_ISOVER);
				else if (p.GetBank(Diamond) < cost)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
				else
				{
					p.Bank[Diamond] = p.GetBank(Diamond) - cost;
					rec.Runs = 0;
					resp.todtimes = (uint)++rec.VipResets;
					resp.diamondcost = (uint)cost;
				}
			}
			s.Send(resp);
		}

		/// <summary>Gives back the day's arena challenges (GameDefine 41) once used up, up to VIP.VIPArenaTimes a day.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Vip_Clear_Arena_Challege_Times_Req)]
		static void ClearArenaTimes(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_vip_clear_arena_challenge_times_req>(body).playerid);
			var resp = new player_vip_clear_arena_challenge_times_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("VIP", p.Vip) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_CONFIG_NOT_EXIST);
			else
			{
				NewDay(p);
				int max = (int)At(Floats(Tables.Cell("GameDefine", 41, "defineNum")), 0);
				int cost = Price(ResetArena, p.VipArenaResetTimes + 1);
				if (p.ArenaChallengesUsed < max)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_ARENA_CLEARS_LESS_TODTIMES);
				else if (p.VipArenaResetTimes >= Tables.Int("VIP", p.Vip, "VIPArenaTimes"))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_VIP_AREN_CLEARS_ISOVER);
				else if (p.GetBank(Diamond) < cost)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
				else
				{
					p.Bank[Diamond] = p.GetBank(Diamond) - cost;
					p.ArenaChallengesUsed = 0;
					resp.todtimes = (uint)++p.VipArenaResetTimes;
					resp.diamondcost = (uint)cost;
					resp.arenatimes = (uint)max;
				}
			}
			s.Send(resp);
		}

		/// <summary>A new day clears the day's VIP purchase counts and arena challenges.</summary>
		static void NewDay(Player p)
		{
			int today = GameState.Today();
			if (p.VipDay != today)
			{
				p.VipDay = today;
				p.VipBuyGoldTimes = p.VipArenaResetTimes = 0;
			}
			if (p.ArenaDay != today)
			{
				p.ArenaDay = today;
				p.ArenaChallengesUsed = 0;
			}
		}

		/// <summary>The VIPTimes band of the type holding the purchase number (VIPUp 0: no upper end), as VIPManager.GetPrice reads it.</summary>
		static int Price(int type, int times)
		{
			foreach (int id in Ids("VIPTimes"))
			{
				if (Tables.Int("VIPTimes", id, "VIPBuyTypes") != type)
					continue;
				int up = Tables.Int("VIPTimes", id, "VIPUp");
				if (times >= Tables.Int("VIPTimes", id, "VIPDown") && (times <= up || up == 0))
					return Tables.Int("VIPTimes", id, "VIPBuyPrize");
			}
			return 0;
		}
		#endregion

		#region recharge
		/// <summary>
		/// Credits a store receipt: the billing stand-in's receipt is base64 of "receipt:product:transaction",
		/// for a Money row's APPID; a receipt credited before is refused, and a month card while it has
		/// Money.MoneyBuytime days or more left. Gives MoneyNum diamonds plus MoneyFirstGiveNuM the first time
		/// (MoneyGiveNuM after), adds MoneyTime days to a month card and raises the VIP level by VIP.VIPNeed.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Ios_Recharge_Req)]
		static void CheckReceipt(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_ios_recharge_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_ios_recharge_resp { tranid = req.tranid ?? "", receiptbase64 = req.receiptbase64 ?? "", origintranid = req.origintranid ?? "", product_id = req.product_id ?? "" };
			int money = MoneyOf(req.product_id);
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (money == 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_APPLE_RECHARGE_PRODUCTID_NOTEXIST_CSVCFG);
			else if (Decode(req.receiptbase64) != "receipt:" + req.product_id + ":" + req.tranid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_APPLE_RECHARGE_ORDER_CHECK_FAIL);
			else if (s.State.UsedReceipts.Contains(req.tranid))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_APPLE_RECHARGE_CHEAT_USEREPEAT_RECEIPTBASE);
			else
			{
				bool month = Tables.Int("Money", money, "MoneyType") == 0;
				p.Recharges.TryGetValue(money, out var r);
				int buyDays = Tables.Int("Money", money, "MoneyBuytime");
				if (month && r != null && buyDays > 0 && Days(r.End - now) >= buyDays)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_APPLE_RECHARGE_MONTH_PERIOD_OVER);
				else
				{
					if (r == null)
						p.Recharges[money] = r = new Recharge();
					int bought = Tables.Int("Money", money, "MoneyNum");
					int extra = Tables.Int("Money", money, r.Count == 0 ? "MoneyFirstGiveNuM" : "MoneyGiveNuM");
					r.Count++;
					if (month)
						r.End = Math.Max(r.End, now) + Tables.Int("Money", money, "MoneyTime") * 86400L;
					s.State.UsedReceipts.Add(req.tranid);
					p.Bank[Diamond] = p.GetBank(Diamond) + bought + extra;
					p.VipTotal += bought;
					while (Tables.Row("VIP", p.Vip + 1) != null && p.VipTotal >= Tables.Int("VIP", p.Vip + 1, "VIPNeed") / 100)
						p.Vip++;
					p.HasCharged = 1;
					resp.moneyid = (uint)money;
					resp.entime = LogValue(r, month, now);
					resp.vip = (uint)p.Vip;
					resp.viptotal = (uint)p.VipTotal;
					resp.diamondtotal = (uint)p.GetBank(Diamond);
				}
			}
			s.Send(resp);
		}

		/// <summary>
		/// The recharge log the client keeps by Money id (VIPManager reads each endtime as the package's
		/// "time"): a month card's seconds left, another package's number of purchases.
		/// </summary>
		public static player_apple_recharge_log_notify_resp RechargeLog(Player p)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			var m = new player_apple_recharge_log_notify_resp();
			foreach (var r in p.Recharges.OrderBy(r => r.Key))
				m.applerechlogvect.Add(new player_apple_recharge_log_item
				{
					csvrechid = r.Key,
					endtime = (int)LogValue(r.Value, Tables.Int("Money", r.Key, "MoneyType") == 0, now),
				});
			return m;
		}

		static uint LogValue(Recharge r, bool month, long now) { return (uint)(month ? Math.Max(0, r.End - now) : r.Count); }
		static int Days(long seconds) { return seconds <= 0 ? 0 : (int)((seconds + 86399) / 86400); }

		static int MoneyOf(string productId)
		{
			return string.IsNullOrEmpty(productId) ? 0 : Ids("Money").FirstOrDefault(id => Tables.Cell("Money", id, "APPID") == productId);
		}

		static string Decode(string base64)
		{
			try { return Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? "")); }
			catch (FormatException) { return null; }
		}
		#endregion

		#region awards
		/// <summary>The first-charge award (the seed's FirstChargeGift), once, after a first recharge.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Activity_Finish_Award_Req)]
		static void ActivityAward(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_activity_finish_award_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_activity_finish_award_resp { acttype = req.acttype, actsubtype = req.actsubtype };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (req.acttype != player_activity_type.ACTIVITY_TYPE_RECHARGE || req.actsubtype != player_activity_subtype.ACTIVITY_SUB_TYPE_RECHARGE_FIRST)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ACTIVITY_UNKNOWN);
			else if (p.HasCharged == 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ACTIVITY_NOT_FINISHED);
			else if (p.FirstChargeAwardTaken != 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ACTIVITY_FINISHED_AWARD_RECEIVED);
			else
			{
				p.FirstChargeAwardTaken = 1;
				GiveGift(p, s.State.FirstChargeGift, resp.awardvect);
			}
			s.Send(resp);
		}

		/// <summary>An activation code of the state that no one has used grants its gift; any other (empty, unknown, used) is refused.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Sh_Actcode_Exchange_Award_Req)]
		static void ActivationCode(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_sh_actcode_exchange_award_req>(body);
			var p = Me(s, req.playerid);
			var code = s.State.ActivationCodes.Find(c => c.Code == (req.activecode ?? "").Trim());
			var resp = new player_sh_actcode_exchange_award_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (code == null || code.UsedBy != 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ACTCODE_EXCHANGE_AWARD_RETURN_ERROR);
			else
			{
				code.UsedBy = p.Id;
				GiveGift(p, code.GiftId, resp.awardvect);
			}
			s.Send(resp);
		}

		/// <summary>Gives a GiftConfig row's prizes, listing each.</summary>
		internal static void GiveGift(Player p, int gift, List<itemdata> added)
		{
			var ids = Ints(Tables.Cell("GiftConfig", gift, "GiftPrizeID"));
			var nums = Ints(Tables.Cell("GiftConfig", gift, "GiftPrizeNum"));
			for (int i = 0; i < ids.Count && i < nums.Count; i++)
				Give(p, ids[i], nums[i], added);
		}

		/// <summary>Adds count of an item: ids below 18 (BankItemID) to the bank, others to the bag; listed in added.</summary>
		internal static void Give(Player p, int id, int count, List<itemdata> added)
		{
			if (id <= 0 || count <= 0)
				return;
			if (id < 18)
				p.Bank[id] = p.GetBank(id) + count;
			else
				p.Items[id] = (p.Items.TryGetValue(id, out int n) ? n : 0) + count;
			added.Add(new itemdata { itemid = (uint)id, itemnum = (uint)count });
		}
		#endregion

		/// <summary>A table's row ids in file order (Tables reads rows by id only).</summary>
		internal static List<int> Ids(string table)
		{
			string path = Tables.Dir == null ? null : Path.Combine(Tables.Dir, table + ".csv");
			var ids = new List<int>();
			if (path != null && File.Exists(path))
				foreach (var line in File.ReadLines(path).Skip(3))
					if (int.TryParse(line.Split(',')[0], out int id))
						ids.Add(id);
			return ids;
		}

		internal static List<int> Ints(string cell) { return Floats(cell).Select(f => (int)f).ToList(); }

		internal static List<float> Floats(string cell)
		{
			var r = new List<float>();
			foreach (var c in (cell ?? "").Split(':'))
				if (float.TryParse(c, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v))
					r.Add(v);
			return r;
		}

		internal static float At(List<float> values, int i) { return i < values.Count ? values[i] : 0; }
	}
}
