// Stands in for the game's servers: the lottery draws and the random shops (view, manual refresh, buy).
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class LotteryShops
	{
		/// <summary>BankItemID's values: an id below it is a bank resource, above it an item.</summary>
		public const int BankIds = 17, Gold = 2;
		/// <summary>ActionConfig actionType of an item that gives a hero or a pet (ActionType.ActiveHero / ActivePet).</summary>
		const int ActiveHero = 2, ActivePet = 3;

		/// <summary>The draws and the shops' goods; seeded, so the same session draws the same on every run.</summary>
		static readonly Random Rng = new Random(0);

		static uint Ret(albeza_errordef e) { return (uint)e; }

		#region stock, for the pets too
		public static long Count(Player p, int id) { return id < BankIds ? p.GetBank(id) : p.Items.TryGetValue(id, out int n) ? n : 0; }

		/// <summary>Adds (or, negative, takes) a bank resource or an item.</summary>
		public static void Add(Player p, int id, long n)
		{
			if (id < BankIds)
				p.Bank[id] = p.GetBank(id) + n;
			else if ((p.Items[id] = (int)(Count(p, id) + n)) <= 0)
				p.Items.Remove(id);
		}

		/// <summary>The refusal for too little of a resource or an item; gold has its own code.</summary>
		public static uint Lack(int id) { return Ret(id == Gold ? albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK : albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK); }

		/// <summary>A list cell ("10:20:40") of a table row, empty when missing.</summary>
		public static int[] Ints(string table, int id, string column)
		{
			return Tables.Cell(table, id, column).Split(':', StringSplitOptions.RemoveEmptyEntries).Select(v => int.TryParse(v, out int n) ? n : 0).ToArray();
		}

		static int At(int[] a, int i, int none) { return i < a.Length ? a[i] : none; }
		#endregion

		#region lottery
		/// <summary>
		/// One draw (times 1) or ten (times 10). A single draw is free while the pool has free draws left
		/// today (LotteryFreeTimes) and its cooldown (LotteryCDTime) is over; else it costs
		/// LotteryResourceNum1 (ten: Num2) of LotteryResourceType. See Draw for what each draw gives.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Lottery_Buy_Req)]
		static void Buy(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_lottery_buy_req>(body);
			var p = s.Player;
			int id = (int)req.lotteryid;
			var resp = new player_lottery_buy_resp { lotteryid = req.lotteryid };
			var pool = p?.Lotteries.Find(l => l.Id == id);
			if (p == null || p.Id != req.playerid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("LotteryConfig", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_LOTTERY_NOT_EXIST);
			else if (req.times != 1 && req.times != 10)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_NUMBER_IS_ZEROORMAX);
			else
			{
				if (pool == null)
					p.Lotteries.Add(pool = new Lottery { Id = id });
				long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				if (pool.FreeDay != GameState.Today())
				{
					pool.FreeDay = GameState.Today();
					pool.FreeUsed = 0;
				}
				bool free = req.times == 1 && pool.FreeUsed < Tables.Int("LotteryConfig", id, "LotteryFreeTimes") && pool.FreeAt <= now;
				int type = Tables.Int("LotteryConfig", id, "LotteryResourceType");
				int price = Tables.Int("LotteryConfig", id, req.times == 1 ? "LotteryResourceNum1" : "LotteryResourceNum2");
				if (!free && Count(p, type) < price)
					resp.ret = Lack(type);
				else
				{
					if (free)
					{
						pool.FreeUsed++;
						pool.FreeAt = now + Tables.Int("LotteryConfig", id, "LotteryCDTime");
					}
					else if (price > 0)
					{
						Add(p, type, -price);
						resp.costvect.Add(new itemdata { itemid = (uint)type, itemnum = (uint)price });
					}
					var added = new player_add_wp_wd_pet_hero_notify();
					for (int i = 0; i < req.times; i++)
						Draw(p, id, ++pool.Times, resp, added);
					if (added.herovect.Count > 0 || added.petitem.Count > 0)
						s.Send(added);
				}
			}
			if (pool != null)
			{
				var view = Town.LotteryItem(pool);
				resp.cdtime = view.cdtime;
				resp.freestod = view.todfrees;
				resp.lottimes = view.lottimes;
			}
			s.Send(resp);
		}

		/// <summary>
		/// Draw number n of the pool gives a GiftConfig row's prizes: LotteryFirstDropID for the first,
		/// LotterySpecialDropID for every LotterySpecialTimes-th, else one LotteryDropID picked by the
		/// weights LotteryDropIDChance among those whose LotteryLevelRequire the player's level meets.
		/// </summary>
		static void Draw(Player p, int id, int n, player_lottery_buy_resp resp, player_add_wp_wd_pet_hero_notify added)
		{
			int first = Tables.Int("LotteryConfig", id, "LotteryFirstDropID");
			int special = Tables.Int("LotteryConfig", id, "LotterySpecialDropID");
			int every = Tables.Int("LotteryConfig", id, "LotterySpecialTimes");
			int drop;
			if (n == 1 && first != 0)
				drop = first;
			else if (special != 0 && every > 0 && n % every == 0)
				drop = special;
			else
			{
				int[] drops = Ints("LotteryConfig", id, "LotteryDropID");
				int[] chances = Ints("LotteryConfig", id, "LotteryDropIDChance");
				int[] levels = Ints("LotteryConfig", id, "LotteryLevelRequire");
				var open = Enumerable.Range(0, drops.Length).Where(i => At(levels, i, 0) <= p.Level && At(chances, i, 1) > 0).ToList();
				int roll = Rng.Next(Math.Max(1, open.Sum(i => At(chances, i, 1))));
				drop = 0;
				foreach (int i in open)
					if ((roll -= At(chances, i, 1)) < 0)
					{
						drop = drops[i];
						break;
					}
			}
			int[] items = Ints("GiftConfig", drop, "GiftPrizeID");
			int[] nums = Ints("GiftConfig", drop, "GiftPrizeNum");
			for (int i = 0; i < items.Length; i++)
				Award(p, items[i], At(nums, i, 1), resp, added);
		}

		/// <summary>
		/// Each prize is shown (awardvect, whose count the show offers to buy again); resources go to the
		/// bank (collectvect), an item to the bag (packvect). An item whose action gives a hero or a pet
		/// (ActionConfig param1) gives it when the player has none, else turns into param3 of item param4
		/// (its soul stones), as the draw's show tells.
		/// </summary>
		static void Award(Player p, int item, int num, player_lottery_buy_resp resp, player_add_wp_wd_pet_hero_notify added)
		{
			resp.awardvect.Add(new itemdata { itemid = (uint)item, itemnum = (uint)num });
			if (item < BankIds)
			{
				Add(p, item, num);
				resp.collectvect.Add(new itemdata { itemid = (uint)item, itemnum = (uint)num });
				return;
			}
			int action = Tables.Int("ItemConfig", item, "itemActionId");
			int type = Tables.Row("ActionConfig", action) == null ? -1 : Tables.Int("ActionConfig", action, "actionType");
			int target = Tables.Int("ActionConfig", action, "actionParam1");
			int star = Math.Max(1, Tables.Int("ActionConfig", action, "actionParam2"));
			bool had = type == ActiveHero ? p.GetHero(target) != null : type == ActivePet && p.Pets.Exists(x => x.Id == target);
			if (type == ActiveHero && !had)
			{
				var h = new Hero { Id = target, Star = star };
				p.Heroes.Add(h);
				added.herovect.Add(Town.HeroItem(p, h));
			}
			else if (type == ActivePet && !had)
			{
				var pet = new Pet { Id = target, Star = star, Equipment = new List<int> { 0, 0, 0, 0 } };
				p.Pets.Add(pet);
				added.petitem.Add(Town.PetItem(pet));
			}
			else
			{
				if (had)
				{
					num *= Tables.Int("ActionConfig", action, "actionParam3");
					item = Tables.Int("ActionConfig", action, "actionParam4");
				}
				Add(p, item, num);
				resp.packvect.Add(new itemdata { itemid = (uint)item, itemnum = (uint)num });
			}
		}
		#endregion

		#region random shops
		/// <summary>The shop's goods, drawn anew when a refresh hour (shopRandomTime) has passed since they were drawn. Unanswered (the reply has no ret) for a shop not in ShopConfig or above the player's level.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_View_Rand_ShopInfo_Req)]
		static void ViewShop(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_view_rand_shopinfo_req>(body);
			var p = s.Player;
			int id = (int)req.shopid;
			if (p == null || p.Id != req.playerid || Tables.Row("ShopConfig", id) == null || p.Level < Tables.Int("ShopConfig", id, "shopOpenLevel"))
			{
				s.Server.Log("player_view_rand_shopinfo_req for shop " + id + " refused");
				return;
			}
			var shop = Shop(p, id);
			if (shop.DrawnAt < LastRefresh(id))
				DrawShop(shop);
			var resp = new player_view_rand_shopinfo_resp { shopid = (uint)id, refreshtimes = (uint)Refreshes(shop) };
			resp.shopitemvect.AddRange(shop.Grids.Select(GridItem));
			s.Send(resp);
		}

		/// <summary>The price of the day's next refresh as FrameRandomShop shows it: shopRefreshPrice[i-1] for the first i with refreshes+1 &lt; shopRefreshTime[i], else the last price.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Manual_Fresh_Rand_ShopItem_Req)]
		static void RefreshShop(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_manual_refresh_rand_shop_item_req>(body);
			var p = s.Player;
			int id = (int)req.shopid;
			var resp = new player_manual_refresh_rand_shop_item_resp { shopid = req.shopid };
			if (p == null || p.Id != req.playerid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("ShopConfig", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_RAND_SHOP_NOT_EXIST);
			else
			{
				var shop = Shop(p, id);
				int times = Refreshes(shop);
				int[] steps = Ints("ShopConfig", id, "shopRefreshTime");
				int[] prices = Ints("ShopConfig", id, "shopRefreshPrice");
				int price = -1;
				for (int i = 1; i < steps.Length && price < 0; i++)
					if (times + 1 < steps[i])
						price = prices[i - 1];
				if (price < 0)
					price = At(prices, prices.Length - 1, 0);
				int type = Tables.Int("ShopConfig", id, "shopRefreshNeedType");
				if (Count(p, type) < price)
					resp.ret = Lack(type);
				else
				{
					Add(p, type, -price);
					shop.Refreshes = times + 1;
					DrawShop(shop);
					resp.resvect.Add(new res_item_data { resid = (uint)type, count = (uint)price });
					resp.shopitemvect.AddRange(shop.Grids.Select(GridItem));
					resp.refreshtimes = (uint)shop.Refreshes;
				}
			}
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Buy_Rand_Shop_Item_Req)]
		static void BuyShopItem(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_buy_rand_shop_item_req>(body);
			var p = s.Player;
			var resp = new player_buy_rand_shop_item_resp { shopid = req.shopid, gridsn = req.gridsn };
			var grid = p?.Shops.Find(x => x.Id == req.shopid)?.Grids.Find(g => g.Sn == req.gridsn);
			if (p == null || p.Id != req.playerid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("ShopConfig", (int)req.shopid) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_RAND_SHOP_NOT_EXIST);
			else if (grid == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_RAND_SHOP_ITEMID_NOT_EXIST);
			else if (grid.Sold)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_ARENA_RAND_SHOP_ITEMID_BEEN_SELLED);
			else if (Count(p, grid.PriceType) < grid.Price)
				resp.ret = Lack(grid.PriceType);
			else
			{
				Add(p, grid.PriceType, -grid.Price);
				Add(p, grid.ItemId, grid.Num);
				grid.Sold = true;
				resp.type = 1;
				resp.resvect.Add(new itemdata { itemid = (uint)grid.PriceType, itemnum = (uint)grid.Price });
				resp.addvect.Add(new itemdata { itemid = (uint)grid.ItemId, itemnum = (uint)grid.Num });
			}
			s.Send(resp);
		}

		static RandomShop Shop(Player p, int id)
		{
			var shop = p.Shops.Find(x => x.Id == id);
			if (shop == null)
				p.Shops.Add(shop = new RandomShop { Id = id });
			return shop;
		}

		/// <summary>The manual refreshes made today.</summary>
		static int Refreshes(RandomShop shop)
		{
			if (shop.Day != GameState.Today())
			{
				shop.Day = GameState.Today();
				shop.Refreshes = 0;
			}
			return shop.Refreshes;
		}

		/// <summary>The last refresh hour passed (local time, unix seconds): today's or yesterday's; 0 when the shop has none.</summary>
		static long LastRefresh(int id)
		{
			var now = DateTime.Now;
			var hours = Ints("ShopConfig", id, "shopRandomTime");
			var passed = hours.Select(h => DateTime.Today.AddHours(h)).Concat(hours.Select(h => DateTime.Today.AddHours(h - 24))).Where(t => t <= now);
			return passed.Any() ? new DateTimeOffset(passed.Max()).ToUnixTimeSeconds() : 0;
		}

		/// <summary>shopItemNum goods picked at random from shopRandomId, one of each, priced at ItemConfig itemPrice in the shop's currency (shopResourceType, else the item's itemSellType).</summary>
		static void DrawShop(RandomShop shop)
		{
			int[] pool = Ints("ShopConfig", shop.Id, "shopRandomId").Where(i => Tables.Row("ItemConfig", i) != null).OrderBy(_ => Rng.Next()).ToArray();
			int type = Tables.Int("ShopConfig", shop.Id, "shopResourceType");
			shop.Grids = pool.Take(Tables.Int("ShopConfig", shop.Id, "shopItemNum")).Select((item, i) => new ShopGrid
			{
				Sn = i + 1, ItemId = item, Num = 1,
				PriceType = type != 0 ? type : Tables.Int("ItemConfig", item, "itemSellType"),
				Price = Tables.Int("ItemConfig", item, "itemPrice"),
			}).ToList();
			shop.DrawnAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		static rand_shop_view_info_item GridItem(ShopGrid g)
		{
			return new rand_shop_view_info_item
			{
				itemid = (uint)g.ItemId, num = (uint)g.Num, pricetype = (uint)g.PriceType, price = (uint)g.Price,
				type = g.Sold ? 1u : 0u, gridsn = (uint)g.Sn,
			};
		}
		#endregion
	}
}
