using System.Collections.Generic;
using System.Linq;
using sysaria;
using Xunit;

namespace Game.Tests
{
	/// <summary>The lottery and random shop jobs, as tamer's copy plays them against the server stand-in.</summary>
	public class LotteryShopTests
	{
		const string Lottery = "FrameLottery(Clone)/", Wnd1 = Lottery + "_wnd1/", Wnd2 = Lottery + "_wnd2/", Show = Lottery + "_awardShow/";
		const string Shop = "FrameRandomShop(Clone)/", Detail = "FrameShopItemDetail(Clone)/";

		static void OpenLottery()
		{
			Tamer.ToTown();
			G.Click("MainFrame(Clone)/OnClickLottery");
			G.Wait();
		}

		/// <summary>Clicks a draw button and lets the show run to its end, clicking OK on each hero or pet shown; the reply.</summary>
		static player_lottery_buy_resp Draw(string button)
		{
			player_lottery_buy_resp won = null;
			LotteryManager.LotteryManagerEvent.OnLotteryBuyReq got = r => won = r;
			LotteryManager.Instance._event._eventOnLotteryBuyReq += got;
			try
			{
				G.Click(button);
				G.Wait();
				for (int i = 0; i < 40; i++)
				{
					G.H.Frames(10);
					if (G.Shown(Show + "_itemShow/OnBnClickOk")) G.Click(Show + "_itemShow/OnBnClickOk");
				}
			}
			finally { LotteryManager.Instance._event._eventOnLotteryBuyReq -= got; }
			return won;
		}

		/// <summary>The names and counts the award list shows.</summary>
		static string[] Shown(string list)
		{
			return GameHost.GameHost.Active().Where(kv => kv.Key.StartsWith(GameHost.GameHost.PathOf(G.H.Find(Show + list)) + "/") && kv.Key.EndsWith("/itemName_UIlabel"))
				.Select(kv => kv.Value.GetComponent<UILabel>().text).ToArray();
		}

		static string Name(uint item) { return ItemConfig.dic[(int)item].itemName; }
		static Elem_LotteryFreeTimeArea.State Free(string wnd) { return G.H.Find(wnd + "_buyFreeTimeArea").GetComponent<Elem_LotteryFreeTimeArea>().GetCurStateID(); }

		[Fact]
		public void LotteryScreenShowsDrawsAndFreeCountdown()
		{
			Tamer.New();
			OpenLottery();
			Assert.Equal("90000", G.Label(Wnd1 + "_buyTenTimeRes/_lbResCount"));
			Assert.Equal("2520", G.Label(Wnd2 + "_buyTenTimeRes/_lbResCount"));
			Assert.Equal("Pet 201 Soul Stone", G.Label(Wnd1 + "_viewItem/itemName_UIlabel"));
			Assert.Equal("再购买3次必得宠物碎片", G.Label(Wnd1 + "_lbGainGoodStuffCountBack"));
			Assert.Equal("免费次数5/5", G.Label(Wnd1 + "_buyFreeTimeArea/_lbFreeTime"));
			Assert.Equal("免费次数1/1", G.Label(Wnd2 + "_buyFreeTimeArea/_lbFreeTime"));
			Assert.Equal(Elem_LotteryFreeTimeArea.State.HasFreeTimesNotInCD, Free(Wnd1));
			// the free draw starts lottery 1's cooldown (LotteryCDTime 600 s), counted down on the screen
			Draw(Wnd1 + "OnBnClickBuyOnce");
			G.Click(Lottery + "OnBnClickLotteryAwardWndOk");
			var area = G.H.Find(Wnd1 + "_buyFreeTimeArea").GetComponent<Elem_LotteryFreeTimeArea>();
			Assert.Equal(Elem_LotteryFreeTimeArea.State.HasFreeTimesInCD, area.GetCurStateID());
			Assert.Equal(600, area.LeftCD);
			Assert.Equal(4, area.LeftFreeTimes);
			G.H.Frames(2);
			Assert.Matches("^00:(10:00|09:5[0-9])后免费$", G.Label(Wnd1 + "_buyFreeTimeArea/_lbFreeTime"));
			Assert.Equal("100K", G.Label("commonFrame/resourceInfo/gold_UIlabel"));	// nothing paid
			// within the cooldown a single draw is paid
			G.Click(Lottery + "OnBnClickLotteryAwardWndOk");
			var paid = Draw(Wnd1 + "OnBnClickBuyOnce");
			Assert.Equal(10000u, paid.costvect.Single(c => c.itemid == 2).itemnum);
			Assert.Equal(1u, paid.freestod);
			// another account's town counts its own free draws (the lottery button's red point)
			Tamer.New();
			Tamer.ToTown();
			Assert.True(LotteryManager.Instance.CheckCanUseFree(1));
		}

		[Fact]
		public void DrawOnceAndTenShowTheWinnings()
		{
			Tamer.New();
			OpenLottery();
			var pool = GameServer.Tables.Row("LotteryConfig", 1);
			string chances = pool["LotteryDropIDChance"];
			pool["LotteryDropIDChance"] = "1:0:0:0:0";	// the draw wins gold (gift 9001)
			player_lottery_buy_resp once;
			try { once = Draw(Wnd1 + "OnBnClickBuyOnce"); }
			finally { pool["LotteryDropIDChance"] = chances; }
			Assert.Empty(once.costvect);	// the day's first is free
			Assert.Equal("再购买1次", G.Label(Show + "_lbBtnTitle"));
			Assert.Equal("10000", G.Label(Show + "_resLine/_lbResCount"));
			Assert.Equal(new[] { "Gold" }, Shown("_lstOne"));
			G.Click(Lottery + "OnBnClickLotteryAwardWndOk");
			int pieces = TreasureInfo.Instance().GetItemCount(2201);

			var ten = Draw(Wnd1 + "OnBnClickBuyTen");
			Assert.Equal(90000u, ten.costvect.Single(c => c.itemid == 2).itemnum);
			Assert.Equal(ten.awardvect.Select(i => Name(i.itemid)), Shown("_lstTen"));
			Assert.Equal(18u, ten.lottimes);
			// draw 10 of the pool is the special drop, 5 pieces of pet 201
			Assert.Contains(ten.awardvect, i => i.itemid == 2201 && i.itemnum == 5);
			Assert.Equal(pieces + ten.packvect.Where(i => i.itemid == 2201).Sum(i => (int)i.itemnum), TreasureInfo.Instance().GetItemCount(2201));
			long gold = 100000 - 90000 + once.collectvect.Concat(ten.collectvect).Sum(i => i.itemnum);
			Assert.Equal(gold.ToString(), G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.Equal(gold, Tamer.Server(p => p.GetBank(2)));
		}

		[Fact]
		public void HeroAlreadyOwnedTurnsIntoSoulStones()
		{
			Tamer.New().Lotteries.Find(l => l.Id == 2).Times = 9;	// the next draw of lottery 2 is its tenth: the hero 101 card
			OpenLottery();
			Assert.Equal("本次必得英雄", G.Label(Wnd2 + "_lbGainGoodStuffCountBack"));
			var won = Draw(Wnd2 + "OnBnClickBuyOnce");
			Assert.Equal(7301u, won.awardvect.Single().itemid);
			Assert.Equal("Hero 101 Soul Stone", Shown("_lstOne").Single());
			Assert.False(G.Shown(Show + "_itemShow"));	// the hero's show waited for its OK
			Assert.Equal(10, TreasureInfo.Instance().GetItemCount(2101));
			Assert.Equal(10, Tamer.Server(p => p.Items[2101]));
		}

		[Fact]
		public void PaidDrawWithoutEnoughIsRefused()
		{
			Tamer.New().Bank[2] = 50000;
			OpenLottery();
			G.Click(Wnd2 + "OnBnClickBuyTen");	// 2520 diamonds, 300 held
			G.Wait();
			Assert.Equal(Localization.Get("tishi_ziyuanbuzu"), G.Message());
			Assert.True(G.Shown(Lottery + "_lotteryWnd"));
			// short of gold, the game offers to buy some
			G.Click(Wnd1 + "OnBnClickBuyTen");	// 90000 gold
			G.Wait();
			Assert.True(G.Shown("FrameDiamondToGold(Clone)"));
			Assert.Equal(new[] { 7, 1 }, Tamer.Server(p => p.Lotteries.Select(l => l.Times).ToArray()));
			Assert.Equal(300, Tamer.Server(p => p.GetBank(1)));
		}

		static FrameRandomShop ShopFrame { get { return (FrameRandomShop)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMERANDOMSHOP); } }

		/// <summary>The shop's goods as the list shows them: name and price.</summary>
		static string[] Goods()
		{
			return ShopFrame._lstItems.Items.Select(i => GameHost.GameHost.PathOf(i.gameObject) + "/").Select(p => G.Label(p + "_lbItemName") + " " + G.Label(p + "_resLine/_lbResCount")).ToArray();
		}

		/// <summary>The town's shop button opens shop 1; the shop's next button the ones after it.</summary>
		static void OpenShop(int id)
		{
			G.Click("MainFrame(Clone)/OnClickShop");
			G.Wait();
			for (int i = 1; i < id; i++) { G.Click(Shop + "OnBnClickNextShop"); G.Wait(); }
		}

		static string[] ServerGoods(int shop)
		{
			return Tamer.Server(p => p.Shops.Find(s => s.Id == shop).Grids.Select(g => ItemConfig.dic[g.ItemId].itemName + " " + g.Price).ToArray());
		}

		[Fact]
		public void OpenShopsFromTownArenaAndEndlessThenPreviousAndNext()
		{
			Tamer.New();
			Tamer.ToTown();
			G.Click("MainFrame(Clone)/OnClickShop");
			G.Wait();
			Assert.Equal("城镇商店", G.Label(Shop + "_lbTitle"));
			Assert.Equal(ServerGoods(1), Goods());
			Assert.Equal(6, Goods().Length);
			Assert.False(G.Shown(Shop + "_preShopBtn"));
			G.Click(Shop + "OnBnClickNextShop");
			G.Wait();
			Assert.Equal("竞技场商店", G.Label(Shop + "_lbTitle"));
			Assert.Equal(ServerGoods(2), Goods());
			Assert.Equal("300", G.Label(Shop + "_resLine/_lbResCount"));	// diamonds
			G.Click(Shop + "OnBnClickPreShop");
			G.Wait();
			Assert.Equal("城镇商店", G.Label(Shop + "_lbTitle"));
			// back to the town, then the arena's award button
			G.Click("commonFrame/trBackBtn/OnClickBackBtn");
			G.Click("MainFrame(Clone)/OnClickArenaFrame");
			G.Wait();
			G.Click("FrameArena(Clone)/_rightBottom/OnBnClickAward");
			G.Wait();
			Assert.Equal("竞技场商店", G.Label(Shop + "_lbTitle"));
			Assert.Equal(ID_FRAME.ID_FRAMEARENA, ShopFrame._lastFrameId);
			G.Click(Shop + "OnBnClickClose");
			// the endless screen's shop button (EndlessEntryFrame.OnBnClickShop, its _nShopId 3) opens once the server's
			// endless info has come, which the server stand-in doesn't answer yet: its call, as the button makes it
			FrameRandomShop.OpenRandomShop(3, true, ID_FRAME.ID_ENDLESSENTRY);
			G.Wait();
			Assert.Equal("无尽商店", G.Label(Shop + "_lbTitle"));
			Assert.False(G.Shown(Shop + "_nextShopBtn"));
			Assert.Equal(ServerGoods(3), Goods());
		}

		[Fact]
		public void RefreshShopByHand()
		{
			Tamer.New();
			Tamer.ToTown();
			OpenShop(2);
			G.Click(Shop + "OnBnClickRefresh");
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			Assert.Equal(ServerGoods(2), Goods());
			Assert.Equal(1, RandomShopManager.Instance.GetRefreshTimes(2));
			Assert.Equal("290", G.Label("commonFrame/resourceInfo/diamond_UIlabel"));
			// the price steps up at the third refresh of the day (shopRefreshTime 0:3:6, shopRefreshPrice 10:20:50)
			for (int i = 0; i < 2; i++)
			{
				G.Click(Shop + "OnBnClickRefresh");
				G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
				G.Wait();
			}
			Assert.Equal("260", G.Label("commonFrame/resourceInfo/diamond_UIlabel"));
			Assert.Equal(260, Tamer.Server(p => p.GetBank(1)));
		}

		[Fact]
		public void ItemDetailThenBuy()
		{
			Tamer.New();
			Tamer.ToTown();
			OpenShop(1);
			string item = GameHost.GameHost.PathOf(ShopFrame._lstItems.Items[0].gameObject) + "/";
			var grid = RandomShopManager.Instance.GetItemByGridSn(ShopFrame._lstItems.Items[0].GetItemData());
			int had = TreasureInfo.Instance().GetItemCount((int)grid.itemid);
			G.Click(item + "OnBnClickItem");
			Assert.Equal(ItemConfig.dic[(int)grid.itemid].itemName, G.Label(Detail + "_lbName"));
			Assert.Equal(grid.price.ToString(), G.Label(Detail + "_resLine/_lbResCount"));
			G.Click(Detail + "OnBnClickBuy");
			G.Wait();
			Assert.False(G.Shown("FrameShopItemDetail(Clone)"));
			Assert.True(G.Shown(item + "_trBuyed"));
			Assert.Equal(had + 1, TreasureInfo.Instance().GetItemCount((int)grid.itemid));
			Assert.Equal(100000 - (int)grid.price, BankInfo.Instance().Gold.value);
			Assert.Equal(100000 - grid.price, Tamer.Server(p => p.GetBank(2)));
			// a sold grid is refused on the client
			G.Click(item + "OnBnClickItem");
			Assert.Equal("该道具已售出", G.Message());
			Assert.False(G.Shown("FrameShopItemDetail(Clone)"));
		}

		[Fact]
		public void PurchaseWithoutEnoughIsRefused()
		{
			Tamer.New().Bank[1] = 50;	// the arena shop's goods cost 100 diamonds each
			Tamer.ToTown();
			OpenShop(2);
			G.Click(GameHost.GameHost.PathOf(ShopFrame._lstItems.Items[0].gameObject) + "/OnBnClickItem");
			G.Click(Detail + "OnBnClickBuy");
			G.Wait();
			Assert.Equal(Localization.Get("tishi_ziyuanbuzu"), G.Message());
			Assert.True(G.Shown("FrameShopItemDetail(Clone)"));
			Assert.True(Tamer.Server(p => p.Shops.Find(s => s.Id == 2).Grids.All(g => !g.Sold)));
			Assert.Equal(50, Tamer.Server(p => p.GetBank(1)));
		}
	}
}
