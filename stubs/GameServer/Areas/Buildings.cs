// Stands in for the game's servers: the buildings (resource creator, storage, time building, workshop).
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class BuildingArea
	{
		/// <summary>Ids up to this are bank resources (BankItemID), above it items, as the client's make and upgrade code splits them.</summary>
		public const int LastBankId = 17;
		const int Diamond = 1, Gold = 2;

		static uint Ret(albeza_errordef e) { return (uint)e; }
		static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

		static Player Me(Session s, uint playerId)
		{
			return s.Player != null && s.Player.Id == playerId ? s.Player : null;
		}

		#region resource creator
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerBuildingResource_Req)]
		static void GetResCreator(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_building_resource_req>(body).playerid);
			if (p == null)
				return;
			var resp = new player_building_resource_resp
			{
				level = (uint)p.Buildings.ResCreator,
				robotmax = (uint)RobotMax(p),
				starttime = (uint)Elapsed(p),
			};
			resp.resprovect.AddRange(RobotItems(p));
			s.Send(resp);
		}

		/// <summary>Settles the time passed with the old robots, then takes the new split: open resources only, no more than robotmax in all.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerResourceChangeRobot_Req)]
		static void ChangeRobots(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_resource_change_robot_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_resource_change_robot_resp();
			var open = OpenResources(p?.Buildings.ResCreator ?? 0);
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (req.resprovect.Select(r => r.resid).Distinct().Count() != req.resprovect.Count)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PRODUCE_RES_ROBOT_OR_RESCOUNT);
			else if (req.resprovect.Any(r => r.robot > 0 && !open.Contains((int)r.resid)))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PRODUCE_RES_NOT_OPEN);
			else if (req.resprovect.Sum(r => (long)r.robot) > RobotMax(p))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PRODUCE_RES_OVER_MAXROBOT);
			else
			{
				var (add, sub) = Settle(p);
				p.Robots = req.resprovect.Where(r => r.robot > 0).ToDictionary(r => (int)r.resid, r => (int)r.robot);
				resp.starttime = (uint)Elapsed(p);
				resp.resprovect.AddRange(RobotItems(p));
				resp.resaddvect.AddRange(add);
				resp.ressubvect.AddRange(sub);
			}
			s.Send(resp);
		}

		/// <summary>Harvest: needs robots and at least one whole production turn.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerResourceGain_Req)]
		static void Harvest(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_resource_gain_req>(body).playerid);
			var resp = new player_resource_gain_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (p.Robots.Values.Sum() <= 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_PRODUCE_RESOURCE_NOTROBOT);
			else if (Turns(p) <= 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PRODUCE_RES_TIME_LESSTHAN_MINUNIT);
			else
			{
				var (add, sub) = Settle(p);
				resp.starttime = (uint)Elapsed(p);
				resp.resprovect.AddRange(add);
				resp.ressubvect.AddRange(sub);
			}
			s.Send(resp);
		}

		static int RobotMax(Player p) { return Tables.Int("CollectBuilding", p.Buildings.ResCreator, "buildingLimit"); }

		static List<int> OpenResources(int level)
		{
			return Tables.Cell("CollectBuilding", level, "buildingOpenResource").Split(':', StringSplitOptions.RemoveEmptyEntries)
				.Select(x => int.TryParse(x, out int v) ? v : 0).Where(v => v > 0).ToList();
		}

		/// <summary>Every open resource with its robots (0 included: the client lists what the reply names), then any other with robots.</summary>
		static IEnumerable<res_proditem> RobotItems(Player p)
		{
			var ids = OpenResources(p.Buildings.ResCreator).Union(p.Robots.Keys.OrderBy(k => k));
			return ids.Select(id => new res_proditem { resid = (uint)id, robot = (uint)p.Robots.GetValueOrDefault(id) });
		}

		/// <summary>Seconds of production since the last collection, capped at the time building's MaxDuration (TimeConfig time2, hours).</summary>
		static long Elapsed(Player p)
		{
			long cap = Tables.Int("TimeConfig", p.Buildings.MaxTimeLevel, "time2") * 3600L;
			return Math.Clamp(Now() - p.Buildings.ResStart, 0, Math.Max(0, cap));
		}

		/// <summary>Whole production turns of PerDuration seconds (TimeConfig time1) in the elapsed time.</summary>
		static long Turns(Player p)
		{
			int turn = Tables.Int("TimeConfig", p.Buildings.GenLevel, "time1");
			return turn > 0 ? Elapsed(p) / turn : 0;
		}

		/// <summary>
		/// Produces the elapsed turns with the robots as the client's Building_ResCreatorProductProcess
		/// counts them: each turn a resource makes resourceProductNum per robot when the bank, with what
		/// the earlier turns made and used, holds the whole turn's demand of each of its inputs. What is
		/// made is capped by the storage limit (Warehouse warehouseLimit) over the stored resources but
		/// diamonds and gold (BankInfo.CheckResourceWillFull). The part of a turn under way is kept.
		/// </summary>
		public static (List<res_itemdata> add, List<res_itemdata> sub) Settle(Player p)
		{
			long turns = Turns(p);
			int turn = Tables.Int("TimeConfig", p.Buildings.GenLevel, "time1");
			long left = turn > 0 ? Elapsed(p) % turn : 0;
			p.Buildings.ResStart = Now() - left;

			var robots = p.Robots.Where(r => r.Value > 0).ToList();
			var delta = new Dictionary<int, long>();
			long Demand(int input) => robots.Sum(r => Consume(r.Key).Where(c => c.id == input).Sum(c => (long)c.num * r.Value));
			for (long t = 0; t < turns && robots.Count > 0; t++)
			{
				var able = robots.Where(r => Consume(r.Key).All(c => p.GetBank(c.id) + delta.GetValueOrDefault(c.id) >= Demand(c.id))).ToList();
				foreach (var r in able)
				{
					foreach (var c in Consume(r.Key))
						delta[c.id] = delta.GetValueOrDefault(c.id) - (long)c.num * r.Value;
					delta[r.Key] = delta.GetValueOrDefault(r.Key) + (long)Tables.Int("CollectResource", r.Key, "resourceProductNum") * r.Value;
				}
			}

			var add = new List<res_itemdata>();
			var sub = new List<res_itemdata>();
			foreach (var d in delta.Where(d => d.Value < 0).OrderBy(d => d.Key))
			{
				p.Bank[d.Key] = p.GetBank(d.Key) + d.Value;
				sub.Add(new res_itemdata { resid = (uint)d.Key, num = (uint)(-d.Value) });
			}
			int limit = Tables.Int("Warehouse", p.Buildings.Warehouse, "warehouseLimit");
			long room = limit - p.Bank.Where(b => b.Key != Diamond && b.Key != Gold).Sum(b => b.Value);
			foreach (var d in delta.Where(d => d.Value > 0).OrderBy(d => d.Key))
			{
				long n = d.Value;
				if (limit > 0 && d.Key != Diamond && d.Key != Gold)
				{
					n = Math.Min(n, Math.Max(0, room));
					room -= n;
				}
				if (n <= 0)
					continue;
				p.Bank[d.Key] = p.GetBank(d.Key) + n;
				add.Add(new res_itemdata { resid = (uint)d.Key, num = (uint)n });
			}
			return (add, sub);
		}

		static IEnumerable<(int id, int num)> Consume(int resource)
		{
			for (int i = 1; i <= 2; i++)
			{
				int id = Tables.Int("CollectResource", resource, "resourceConsumeType" + i);
				if (id > 0)
					yield return (id, Tables.Int("CollectResource", resource, "resourceConsumeNum" + i));
			}
		}
		#endregion

		#region levels
		/// <summary>
		/// Raises the resource creator, the storage or the workshop one level: the next level's row
		/// must exist and the player reach its level; the current row's three costs are taken.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerBuildingUpLevel_Req)]
		static void LevelUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_building_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_building_uplevel_resp { buildid = req.buildid };
			string table = null, need = null, cost = null, num = null;
			switch (req.buildid)
			{
				case build_type.BUILDING_TYPE_RES: table = "CollectBuilding"; need = "buildingNeedLevel"; cost = "buildingLevelUpConsume"; num = "buildingLevelUpConsumeNum"; break;
				case build_type.BUILDING_TYPE_DESPOT: table = "Warehouse"; need = "warehouseNeedLevel"; cost = "warehouseLevelUpConsume"; num = "warehouseLevelUpConsumeNum"; break;
				case build_type.BUILDING_TYPE_WEAPON: table = "MakeBuilding"; need = "makeNeedLevel"; cost = "makeLevelupConsume"; num = "makeLevelupConsumeNum"; break;
			}
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (table == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_BASE_BUILDING_NOTEXIST);
			else
			{
				int level = BuildingLevel(p, req.buildid);
				resp.ret = Upgrade(p, table, level, need, Costs(table, level, cost, num));
				if (resp.ret == 0)
				{
					level++;
					if (req.buildid == build_type.BUILDING_TYPE_RES) p.Buildings.ResCreator = level;
					else if (req.buildid == build_type.BUILDING_TYPE_DESPOT) p.Buildings.Warehouse = level;
					else p.Buildings.Workshop = level;
				}
				resp.level = (uint)BuildingLevel(p, req.buildid);
			}
			if (p != null)
				resp.maxrobot = (uint)RobotMax(p);
			s.Send(resp);
		}

		static int BuildingLevel(Player p, build_type type)
		{
			return type == build_type.BUILDING_TYPE_RES ? p.Buildings.ResCreator
				: type == build_type.BUILDING_TYPE_DESPOT ? p.Buildings.Warehouse : p.Buildings.Workshop;
		}

		/// <summary>The time building's tracks: 1 PerDuration (time1 columns, GenLevel), 2 MaxDuration (time2 columns, MaxTimeLevel).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerTimeBuildingUpLevel_Req)]
		static void TimeLevelUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_timebuild_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_timebuild_uplevel_resp { uptype = req.uptype };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (req.uptype != 1 && req.uptype != 2)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_TIMEBUILD_UPLEVEL_TYPE);
			else
			{
				string t = "time" + req.uptype;
				int level = req.uptype == 1 ? p.Buildings.GenLevel : p.Buildings.MaxTimeLevel;
				if (Tables.Row("TimeConfig", level + 1) == null)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_TIMEBUILD_UPLEVEL_NOTCONFIG);
				else
					resp.ret = Upgrade(p, "TimeConfig", level, t + "NeedLevel", Costs("TimeConfig", level, t + "LevelUpConsume", t + "LevelUpConsumeNum"));
				if (resp.ret == 0)
				{
					// Time past the old cap stays lost.
					p.Buildings.ResStart = Now() - Elapsed(p);
					if (req.uptype == 1) p.Buildings.GenLevel = ++level;
					else p.Buildings.MaxTimeLevel = ++level;
				}
				resp.level = (uint)level;
			}
			s.Send(resp);
		}

		static List<(int id, int num)> Costs(string table, int level, string cost, string num)
		{
			var r = new List<(int, int)>();
			for (int i = 1; i <= 3; i++)
				r.Add((Tables.Int(table, level, cost + i), Tables.Int(table, level, num + i)));
			return r;
		}

		/// <summary>The checks of a level-up, then its costs taken; 0 or the refusal's ret.</summary>
		static uint Upgrade(Player p, string table, int level, string need, List<(int id, int num)> costs)
		{
			if (Tables.Row(table, level) == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_BUILD_UPLEVEL_NOT_CONFIG);
			if (Tables.Row(table, level + 1) == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_IS_MAX_LEVEL);
			if (p.Level < Tables.Int(table, level + 1, need))
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			return Pay(p, costs);
		}

		/// <summary>Takes every cost (bank resource or item) when all are there; else GOLD_LACK for gold, PROPS_ITEM_LACK for the rest.</summary>
		public static uint Pay(Player p, List<(int id, int num)> costs)
		{
			costs = costs.Where(c => c.id > 0 && c.num > 0).ToList();
			var lack = costs.Where(c => Count(p, c.id) < c.num).ToList();
			if (lack.Count > 0)
				return Ret(lack.Any(c => c.id == Gold) ? albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK : albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			foreach (var c in costs)
			{
				if (c.id <= LastBankId)
					p.Bank[c.id] = p.GetBank(c.id) - c.num;
				else
					p.Items[c.id] = p.Items.GetValueOrDefault(c.id) - c.num;
			}
			return 0;
		}

		static long Count(Player p, int id) { return id <= LastBankId ? p.GetBank(id) : p.Items.GetValueOrDefault(id); }
		#endregion

		#region storage, time building, workshop
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerWarehouseInfo_Req)]
		static void GetStorage(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_warehouse_building_req>(body).playerid);
			if (p != null)
				s.Send(new player_warehouse_building_resp { level = (uint)p.Buildings.Warehouse });
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerTimeBuildingInfo_Req)]
		static void GetTimeBuilding(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_time_building_req>(body).playerid);
			if (p != null)
				s.Send(new player_time_building_resp { gainlvl = (uint)p.Buildings.GenLevel, maxtimelvl = (uint)p.Buildings.MaxTimeLevel });
		}

		/// <summary>The workshop's level and the recipes learned apart from it (the client adds those its levels open).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerMakeBuildingInfo_Req)]
		static void GetWorkshop(Session s, byte[] body)
		{
			var p = Me(s, Handlers.Parse<player_makebuilding_info_req>(body).playerid);
			if (p == null)
				return;
			var resp = new player_makebuilding_info_resp { level = (uint)p.Buildings.Workshop };
			resp.openmake.AddRange(p.Recipes.Select(r => (uint)r));
			s.Send(resp);
		}

		/// <summary>Makes one MakeItemID of a known recipe (opened by a workshop level up to its own, or learned), taking its three costs.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerMakeItemMaking_Req)]
		static void MakeItem(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_makebuilding_makeitem_req>(body);
			var p = Me(s, req.playerid);
			int id = (int)req.makeid;
			var resp = new player_makebuilding_makeitem_resp { makeid = req.makeid };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("MakeItem", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_MAKEBUILD_MAKEITEM_NOT_CONFIG);
			else if (!RecipeKnown(p, id))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_MAKEBUILD_MAKEITEM_NOT_OPEN);
			else
			{
				var costs = new List<(int, int)>();
				for (int i = 1; i <= 3; i++)
					costs.Add((Tables.Int("MakeItem", id, "NeedItem" + i + "ID"), Tables.Int("MakeItem", id, "NeedItem" + i + "Count")));
				resp.ret = Pay(p, costs);
				if (resp.ret == 0)
				{
					int item = Tables.Int("MakeItem", id, "MakeItemID");
					p.Items[item] = p.Items.GetValueOrDefault(item) + 1;
					resp.weaponid = (uint)item;
					resp.weaponnum = 1;
				}
			}
			s.Send(resp);
		}

		static bool RecipeKnown(Player p, int recipe)
		{
			if (p.Recipes.Contains(recipe))
				return true;
			for (int level = 1; level <= p.Buildings.Workshop; level++)
				if (Tables.Cell("MakeBuilding", level, "makeOpen").Split(':').Contains(recipe.ToString()))
					return true;
			return false;
		}
		#endregion
	}
}
