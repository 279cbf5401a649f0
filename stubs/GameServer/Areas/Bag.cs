// Stands in for the game's servers: the bag's requests (sell and use items, sell weapons and widgets) and the item counts other areas spend.
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class Bag
	{
		/// <summary>Ids below this are BankItemID resources (kept in Player.Bank), as the client's TreasureInfo counts them.</summary>
		public const int BankIdEnd = 18;
		public const int Gold = 2;

		internal static uint Ret(albeza_errordef e) { return (uint)e; }

		/// <summary>The session's player when the request names it, else null (the caller answers USER_DONT_LOGIN).</summary>
		internal static Player Me(Session s, uint playerId)
		{
			return s.Player != null && s.Player.Id == playerId ? s.Player : null;
		}

		/// <summary>How many the player has of an item, or of a bank resource for the small ids.</summary>
		public static long Count(Player p, int id)
		{
			if (id < BankIdEnd)
				return p.GetBank(id);
			return p.Items.TryGetValue(id, out int n) ? n : 0;
		}

		/// <summary>Adds (or with a negative n takes) items or a bank resource; a count that reaches 0 drops the item.</summary>
		public static void Add(Player p, int id, long n)
		{
			if (id < BankIdEnd)
			{
				p.Bank[id] = p.GetBank(id) + n;
				return;
			}
			int left = (int)(Count(p, id) + n);
			if (left > 0)
				p.Items[id] = left;
			else
				p.Items.Remove(id);
		}

		/// <summary>The cell's numbers split on ':' (empty for a blank cell).</summary>
		public static int[] Ints(string table, int id, string column)
		{
			return Tables.Cell(table, id, column).Split(':', StringSplitOptions.RemoveEmptyEntries)
				.Select(x => (int)float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		}

		/// <summary>What a weapon or widget sells for, as the bag's CalcSellPrice shows it: 60% of the gold its levels cost.</summary>
		public static long SellPrice(string table, string prefix, Gear g)
		{
			long cost = (long)g.Level * Tables.Int(table, g.Id, prefix + "ConsumptionBase") + (long)g.Level * (g.Level - 1) * Tables.Int(table, g.Id, prefix + "ConsumptionPram") / 2;
			return (long)(cost * 0.6f);
		}

		/// <summary>A quantity of one item for its ItemConfig price, paid in its itemSellType resource; the reply carries that resource's new total.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Sell_Item_Req)]
		static void SellItem(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_sell_item_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_sell_item_resp { itemid = req.itemid, itemnum = req.itemnum };
			int id = (int)req.itemid, type = Tables.Int("ItemConfig", id, "itemSellType"), price = Tables.Int("ItemConfig", id, "itemPrice");
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("ItemConfig", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ITEM_CSVCONFIG);
			else if (type <= 0 || type >= BankIdEnd || price <= 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_ITEM_DONT_SELL);
			else if (req.itemnum == 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_NUMBER_IS_ZEROORMAX);
			else if (Count(p, id) < req.itemnum)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else
			{
				Add(p, id, -req.itemnum);
				Add(p, type, (long)price * req.itemnum);
				resp.restype = (uint)type;
				resp.rescount = (uint)Math.Clamp(p.GetBank(type), 0, uint.MaxValue);
			}
			s.Send(resp);
		}

		/// <summary>
		/// Uses items by their ActionConfig action: fragments (CombineWeapon 4 / CombineWidget 5: actionParam2 of
		/// them make one actionParam1) and blueprints (UseBluescroll 6: the recipe actionParam1 is learned). The new
		/// weapons or widgets follow the reply in player_user_add_weapon_resp / player_user_add_widget_resp.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Use_Item_Req)]
		static void UseItem(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_use_item_action_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_use_item_action_resp { itemid = req.itemid, num = req.num };
			int id = (int)req.itemid, action = Tables.Int("ItemConfig", id, "itemActionId");
			int type = Tables.Int("ActionConfig", action, "actionType"), made = Tables.Int("ActionConfig", action, "actionParam1");
			int per = Math.Max(1, Tables.Int("ActionConfig", action, "actionParam2"));
			bool combine = type == 4 || type == 5;
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("ItemConfig", id) == null || Tables.Row("ActionConfig", action) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ITEM_CSVCONFIG);
			else if (!combine && type != 6)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else if (req.num == 0 || combine && req.num % per != 0 || type == 6 && req.num != 1)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_NUMBER_IS_ZEROORMAX);
			else if (Count(p, id) < req.num)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else if (type == 6 && p.Recipes.Contains(made))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_HAD_OPENED_MAKEITEM);
			if (resp.ret != 0)
			{
				s.Send(resp);
				return;
			}
			Add(p, id, -req.num);
			if (type == 6)
				p.Recipes.Add(made);
			var gear = Enumerable.Range(0, combine ? (int)req.num / per : 0).Select(_ => NewGear(type == 4 ? p.Weapons : p.Widgets, made)).ToList();
			s.Send(resp);
			if (type == 4)
			{
				var push = new player_user_add_weapon_resp();
				push.addvect.AddRange(gear.Select(Town.WeaponItem));
				s.Send(push);
			}
			else if (type == 5)
			{
				var push = new player_user_add_widget_resp();
				push.addvect.AddRange(gear.Select(Town.WidgetItem));
				s.Send(push);
			}
		}

		/// <summary>A new level-1 piece of the config id, with the next unique id of its list.</summary>
		public static Gear NewGear(List<Gear> list, int id)
		{
			var g = new Gear { Uid = list.Count == 0 ? 1 : list.Max(x => x.Uid) + 1, Id = id };
			list.Add(g);
			return g;
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Sell_Weapon_Req)]
		static void SellWeapon(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_sell_weapon_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_sell_weapon_resp { wid = req.wid };
			resp.ret = SellGear(p, p?.Weapons, (int)req.wid, "WeaponConfig", "weapon", albeza_errordef.ALBEZA_ERROR_PLAYER_NOTHAS_WEAPON);
			if (resp.ret == 0)
				resp.gold = (uint)Math.Clamp(p.GetBank(Gold), 0, uint.MaxValue);
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Sell_Widget_Req)]
		static void SellWidget(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_sell_widget_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_sell_widget_resp { wid = req.wid };
			resp.ret = SellGear(p, p?.Widgets, (int)req.wid, "WidgetConfig", "widget", albeza_errordef.ALBEZA_ERROR_PLAYER_HASNOT_WIDGET);
			if (resp.ret == 0)
				resp.gold = (uint)Math.Clamp(p.GetBank(Gold), 0, uint.MaxValue);
			s.Send(resp);
		}

		/// <summary>Sells a piece from the bag (one a hero wears is refused) for its SellPrice in gold.</summary>
		static uint SellGear(Player p, List<Gear> list, int uid, string table, string prefix, albeza_errordef missing)
		{
			if (p == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			var g = list.Find(x => x.Uid == uid);
			if (g == null)
				return Ret(missing);
			if (g.HeroId != 0)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_HADBEEN_PUTON);
			list.Remove(g);
			Add(p, Gold, SellPrice(table, prefix, g));
			return 0;
		}
	}
}
