/*
 * Tests that play the game client through UI clicks and then check the client's view and the
 * server's own player record side by side. Own.Town builds a player directly in the server's
 * state, applies the test's setup, and only then logs in, so the client starts from the values the
 * test chose. Own.Read reads server-side fields under the same lock. Own.Diamonds and Own.Gold
 * read the client's bank. Each test follows the same order: set up, click, pause at G.Wait or
 * G.H.Frames, then assert on labels, client managers and server fields.
 */
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;
using Player = GameServer.Player;

namespace Game.Tests
{
	/// <summary>A player of the test's own, set up in the server's state, then logged in to the town.</summary>
	static class Own
	{
		/// <summary>
		/// Runs the setup callback after AddFirstHero, so setup can overwrite anything the defaults
		/// put in place. Returns the server-side Player that later Read calls inspect.
		/// </summary>
		public static Player Town(Action<Player> setup)
		{
			string name = G.NewName();
			Player p;
			// One lock covers creating the account, the player and the hero and running setup.
			lock (G.H.Server.State)
			{
				var s = G.H.Server.State;
				// The same name serves as account name, player name and login name.
				p = s.AddPlayer(s.AddAccount(name, "secret1").LoginId, name);
				s.AddFirstHero(p, 101);
				setup(p);
			}
			// Login comes after setup, so the town screen loads what setup wrote.
			G.ToTown(name, "secret1");
			return p;
		}

		/// <summary>
		/// Reads through the state lock and returns whatever the callback builds, often a tuple of
		/// several fields taken together.
		/// </summary>
		public static T Read<T>(Player p, Func<Player, T> f) { lock (G.H.Server.State) return f(p); }
		/// <summary>
		/// Resource id 1 is the client's diamond count, matching Bank[1] on the server side.
		/// </summary>
		public static int Diamonds { get { return BankInfo.Instance().GetReourceValueByID(1); } }
		/// <summary>
		/// Resource id 2 is gold, matching Bank[2].
		/// </summary>
		public static int Gold { get { return BankInfo.Instance().GetReourceValueByID(2); } }
	}

	/// <summary>VIP, gold for diamonds, the daily resets, recharge, the first-charge award, the store and activation codes.</summary>
	public class VipTests
	{
		/// <summary>
		/// Path prefixes for the UI objects that the clicks and label reads use.
		/// </summary>
		const string Privilege = "FrameVIP(Clone)/_elemPrivilege/";
		const string Gold = "FrameDiamondToGold(Clone)/";

		[Fact]
		public void VipPageShowsEachLevelAndTheGiftButtonSendsNothing()
		{
			var p = Own.Town(x => { x.Vip = 1; x.Bank[1] = 500; });
			G.Click("commonFrame/OnBnClickVIP");
			Assert.Equal("1", G.Label("FrameVIP(Clone)/_lbVIPLevel"));
			Assert.Equal("500", G.Label("FrameVIP(Clone)/_lbNextLvGemNum"));	// VIP 2 at 50000 / 100 diamonds bought
			Assert.Equal("VIP1特权", G.Label(Privilege + "_lbTitle"));
			Assert.Equal("VIP 1: buy gold 20 times a day and reset a stage twice", G.Label(Privilege + "_lbDesc"));
			Assert.Equal("Equip 3002", G.Label(Privilege + "_lstItems/comGrid/_itemPrefab[1]/itemName_UIlabel"));
			Assert.Equal("100", G.Label(Privilege + "_resPrice/_lbResCount"));
			G.Click(Privilege + "OnBnClickRight");
			Assert.Equal("VIP2特权", G.Label(Privilege + "_lbTitle"));
			Assert.Equal("300", G.Label(Privilege + "_resPrice/_lbResCount"));
			// VIPManager.Req_BuyVIPGift sends nothing ("VIP not enabled yet"): no cost, the gift stays unbought
			G.Click(Privilege + "OnBnClickBuy");
			G.Wait();
			// The buy button's label is unchanged, and neither the client nor the server spent any
			// diamonds.
			Assert.Equal("购买", G.Label(Privilege + "_lbBuy"));
			Assert.Equal(500, Own.Diamonds);
			Assert.Equal(500L, Own.Read(p, x => x.GetBank(1)));
			// The page button switches the VIP frame to its purchase list.
			G.Click("FrameVIP(Clone)/OnBnClickPage");
			Assert.True(G.Shown("FrameVIP(Clone)/_elemPurchase"));
		}

		[Fact]
		public void BuyGoldOnceThenInABatchWithTheLog()
		{
			// VIP 2 allows the batch button. Level 5 and 1000 diamonds fix the gold amounts
			// checked below.
			var p = Own.Town(x => { x.Vip = 2; x.Level = 5; x.Bank[1] = 1000; x.Bank[2] = 0; });
			G.Click("commonFrame/OnBnClickBuyGold");
			Assert.Equal("10", G.Label(Gold + "_lineDiamod/_lbResCount"));
			Assert.Equal("1550", G.Label(Gold + "_lineGold/_lbResCount"));	// 1000 + level 5 * 100 + 1st purchase * 50
			G.Click(Gold + "OnBnClickBuy");
			G.Wait();
			// Log lines appear over frames, so 40 frames pass before the log is read.
			G.H.Frames(40);
			Assert.Equal("今日已用1/50", G.Label(Gold + "_lbTimes"));
			Assert.Equal("1550", G.Label(Gold + "_lstLog/comGrid/_prefabLog/_lineGold/_lbResCount"));
			Assert.Equal("暴击×1", G.Label(Gold + "_lstLog/comGrid/_prefabLog/_lbBaoJi"));
			// The next purchase shows 1000 + 5 × 100 + 2 × 50 = 1600.
			Assert.Equal("1600", G.Label(Gold + "_lineGold/_lbResCount"));
			// ten more: purchases 2-5 at 10 diamonds, 6-11 at 20
			G.Click(Gold + "_trVVIPButtonShow/OnBnClickBuyBatch");
			Assert.Equal("批量购买10次金币", G.Label(Gold + "_batchWarning/_lbTitle"));
			// Purchases 2 to 5 cost 4 × 10 and purchases 6 to 11 cost 6 × 20, for 40 + 120 = 160.
			Assert.Equal("160", G.Label(Gold + "_batchWarning/_lineDiamond/_lbResCount"));
			// Purchases 2 to 11 give 1500 + n × 50 each, so 10 × 1500 + 50 × (2 + … + 11) = 15000
			// + 3250 = 18250.
			Assert.Equal("18250", G.Label(Gold + "_batchWarning/_lineGold/_lbResCount"));
			G.Click(Gold + "_batchWarning/OnBnClickOk");
			G.Wait();
			G.H.Frames(120);
			Assert.Equal(11, G.H.Find(Gold + "_lstLog").GetComponent<UIControl_List>().ElemCount());
			// 1000 − 10 − 160 = 830 diamonds remain.
			Assert.Equal(830, Own.Diamonds);
			Assert.Equal(1550 + 18250, Own.Gold);
			Assert.Equal(11, VIPManager.Instance.DiamondToGoldTimes);
			// The server counts the same 11 purchases and holds the same diamonds, and 1550 +
			// 18250 = 19800 gold.
			Assert.Equal((11, 830L, 19800L), Own.Read(p, x => (x.VipBuyGoldTimes, x.GetBank(1), x.GetBank(2))));
		}

		[Fact]
		public void ClosingTheGoldFrameMidBatchDropsTheLogLinesToCome()
		{
			Own.Town(x => { x.Vip = 2; x.Level = 5; x.Bank[1] = 1000; x.Bank[2] = 0; });
			G.Click("commonFrame/OnBnClickBuyGold");
			G.Click(Gold + "OnBnClickBuy");
			G.Wait();
			G.Click(Gold + "_trVVIPButtonShow/OnBnClickBuyBatch");
			G.Click(Gold + "_batchWarning/OnBnClickOk");
			G.Wait();
			G.H.Frames(2);	// closed while the batch's lines still come out one by one
			G.Click(Gold + "OnBnClickClose");
			G.Click("commonFrame/OnBnClickBuyGold");
			G.Click(Gold + "OnBnClickBuy");
			G.Wait();
			G.H.Frames(120);
			// After the frame reopens, only the new single purchase is in the log. The batch lines
			// still pending at the close are gone.
			Assert.Equal(1, G.H.Find(Gold + "_lstLog").GetComponent<UIControl_List>().ElemCount());
			// 1 + 10 + 1 = 12, so the batch still counted toward the daily limit even though its
			// log lines were dropped.
			Assert.Equal("今日已用12/50", G.Label(Gold + "_lbTimes"));
		}

		[Fact]
		public void BuyingGoldWithoutEnoughDiamondsIsRefused()
		{
			// The player stays at VIP 0, and 5 diamonds is below the 10 a purchase costs.
			var p = Own.Town(x => x.Bank[1] = 5);
			G.Click("commonFrame/OnBnClickBuyGold");
			Assert.False(G.Shown("OnBnClickBuyBatch"));	// no batch purchase at VIP 0
			G.Click(Gold + "OnBnClickBuy");
			G.Wait();
			Assert.Equal("资源不足", G.Message());
			Assert.Equal(0, Own.Read(p, x => x.VipBuyGoldTimes));
			Assert.Equal(5, Own.Diamonds);
		}

		[Fact]
		public void ResetAStagesDailyTimes()
		{
			// Stage 1 already has 5 runs today, which uses up its runs so the buy-times button
			// shows.
			var p = Own.Town(x => { x.Vip = 1; x.Copies[1] = new GameServer.CopyRecord { Runs = 5, Day = GameServer.GameState.Today() }; x.Copies[1].Scores[1] = 150; });
			// the stage's detail shows its buy button once the day's runs are used
			G.Click("MainFrame(Clone)/StartGame");
			G.Wait();
			G.Click("stageParent/Stage1/1/BossEnemyIcon/OnClickChooseStage");
			G.Wait();
			G.Click("StageDetailFrame(Clone)/_btnBuyTimes/OnBnClickBuyTimes");
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			Assert.Equal("5", G.Label("StageDetailFrame(Clone)/currentTimes_UIlabel"));
			Assert.False(G.Shown("StageDetailFrame(Clone)/_btnBuyTimes"));
			Assert.Equal(5, CopyInfo.Instance().copyInfoDic[1].currentTimes);
			Assert.Equal(1, VIPManager.Instance.CopyTimes(1));
			// The new player starts with 100 diamonds, so this reset cost 20.
			Assert.Equal(80, Own.Diamonds);
			// On the server, the runs go back to 0 and one VIP reset is recorded for the stage.
			Assert.Equal((0, 1), Own.Read(p, x => (x.Copies[1].Runs, x.Copies[1].VipResets)));
			// runs left, the screen offers no reset: sent all the same, the server gives none
			VIPManager.Instance.Req_ClearCopyTimes(1);
			G.Wait();
			Assert.Equal("还有挑战次数，不需要重置", G.Message());
		}

		[Fact]
		public void BuyMoreArenaChallengesUpToTheVipLimit()
		{
			// Five arena challenges are marked used today, which triggers the buy-times offer.
			var p = Own.Town(x => { x.ArenaChallengesUsed = 5; x.ArenaDay = GameServer.GameState.Today(); });
			G.Click("MainFrame(Clone)/OnClickArenaFrame");
			G.Wait();
			G.Click("FrameArena(Clone)/_rightBottom/OnBnClickBuyTimes");
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			Assert.Equal(5, ArenaManager.Instance.CurCanChallengeTime);
			Assert.Equal(1, VIPManager.Instance.PVPTimes);
			// 100 − 30 = 70 diamonds after the purchase.
			Assert.Equal(70, Own.Diamonds);
			// Uses up the challenges again on the server only, so a second purchase is wanted.
			lock (G.H.Server.State) p.ArenaChallengesUsed = 5;
			// VIP 0 resets once a day: the button refuses a second, sent all the same the server does too
			G.Click("FrameArena(Clone)/_rightBottom/OnBnClickBuyTimes");
			Assert.Equal("剩余次数不足", G.Message());
			VIPManager.Instance.Req_ClearPVPTimes();
			G.Wait();
			Assert.Equal("今日重置次数已用完", G.Message());
			// Neither refusal took diamonds.
			Assert.Equal(70L, Own.Read(p, x => x.GetBank(1)));
		}

		[Fact]
		public void RechargeListShowsTheMonthCardsDaysLeft()
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			// Card 1 ends one minute short of 10 days from now and shows as 10 days left. Card 2
			// has been bought once and has no end time set.
			Own.Town(x => { x.Recharges[1] = new GameServer.Recharge { Count = 1, End = now + 10 * 86400 - 60 }; x.Recharges[2] = new GameServer.Recharge { Count = 1 }; });
			G.Click("commonFrame/OnBnClicRecharge");
			const string List = "_elemPurchase/_lstItems/comGrid/_prefatItem";
			Assert.Equal("Month Card", G.Label(List + "/_lbPackageName"));
			Assert.Equal("25", G.Label(List + "/_lbPackagePrice"));
			Assert.Equal("Month card: 10 days left", G.Label(List + "/_lbDesc"));
			Assert.False(G.Shown(List + "/RecommendIcon_UIsprite"));	// shown before the first buy only
			Assert.Equal("60 diamonds and 6 more", G.Label(List + "[1]/_lbDesc"));
			Assert.Equal("First buy: 300 diamonds more", G.Label(List + "[2]/_lbDesc"));
			Assert.True(G.Shown(List + "[2]/RecommendIcon_UIsprite"));
			// 10 days left of a card that may be bought again at 5
			G.Click(List + "/OnBnClick");
			Assert.Equal("剩余天数少于5天才可购买", G.Message());
		}

		[Fact]
		public void FirstChargeAwardOnceAfterAFirstCharge()
		{
			// The player has charged but has not yet taken the award.
			var p = Own.Town(x => x.HasCharged = 1);
			G.Click("commonFrame/OnBnClickFirstCharge");
			Assert.Equal("领取礼包", G.Label("FramePayFirst(Clone)/_lbBtnGo"));
			G.Click("FramePayFirst(Clone)/OnBnClickGo");
			G.Wait();
			Assert.False(G.Shown("commonFrame/_btnFirstCharge"));
			Assert.True(VIPManager.Instance.HasGainFirstChargeAward);
			// The award adds 100 diamonds to the starting 100, plus 25000 gold and one item 3006.
			Assert.Equal((200, 25000, 1), (Own.Diamonds, Own.Gold, TreasureInfo.Instance().GetItemCount(3006)));
			Assert.Equal(1, Own.Read(p, x => x.FirstChargeAwardTaken));
			G.Click("FramePayFirst(Clone)/OnBnClickGo");	// the panel still offers it: the server refuses
			G.Wait();
			Assert.Equal("奖励已领取", G.Message());
			// The refused second claim leaves the diamonds at 200.
			Assert.Equal(200, Own.Diamonds);
		}

		[Fact]
		public void FirstChargeBeforeChargingOpensTheRecharge()
		{
			Own.Town(x => { });
			G.Click("commonFrame/OnBnClickFirstCharge");
			Assert.Equal("前往充值", G.Label("FramePayFirst(Clone)/_lbBtnGo"));
			G.Click("FramePayFirst(Clone)/OnBnClickGo");
			// Before any charge, the go button closes this panel and opens the VIP frame's
			// purchase list.
			Assert.False(G.Shown("FramePayFirst(Clone)"));
			Assert.True(G.Shown("FrameVIP(Clone)/_elemPurchase/_lstItems"));
		}

		[Fact]
		public void StorePurchaseIsUnpaidAndGrantsNothing()
		{
			var p = Own.Town(x => { });
			var codes = new System.Collections.Generic.List<StoreBuyErrorCode>();
			PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuyFailed failed = c => codes.Add(c);
			// The handler is attached to the shared store instance and removed in the finally
			// block, so later tests do not collect its codes.
			PELLALORStoreManager.instance._event._eventOnAfterBuyFailed += failed;
			try
			{
				// only the debug store window (TestStoreWindow) buys; the recharge list's button checks and buys nothing
				PELLALORStoreManager.instance.BuyItem(2);
				G.Wait();
			}
			finally { PELLALORStoreManager.instance._event._eventOnAfterBuyFailed -= failed; }
			// Exactly one failure arrives, and it is UserCancel.
			Assert.Equal(new[] { StoreBuyErrorCode.UserCancel }, codes);
			Assert.Equal(100, Own.Diamonds);
			// The server credits nothing and records no charge or VIP total.
			Assert.Equal((100L, 0, 0), Own.Read(p, x => (x.GetBank(1), x.HasCharged, x.VipTotal)));
		}

		[Fact]
		public void ServerCreditsAReceiptOnceAndRefusesABadOne()
		{
			var p = Own.Town(x => { });
			sysaria.player_ios_recharge_resp paid = null;
			var codes = new System.Collections.Generic.List<StoreBuyErrorCode>();
			PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuySuccess ok = r => paid = r;
			PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuyFailed failed = c => codes.Add(c);
			var store = PELLALORStoreManager.instance;
			store._event._eventOnAfterBuySuccess += ok;
			store._event._eventOnAfterBuyFailed += failed;
			try
			{
				// a purchase this test pays for; nothing in the game sends its receipt, so the store's own sender is called
				StoreInventory.SetNextPurchaseSucceeds();
				store.BuyItem(3);
				// Calls the store's non-public ReqNeedVerfiyData through reflection.
				typeof(PELLALORStoreManager).GetMethod("ReqNeedVerfiyData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(store, null);
				G.Wait();
				Assert.NotNull(paid);
				Assert.Equal((3u, 1u, 300u, 700u), (paid.moneyid, paid.vip, paid.viptotal, paid.diamondtotal));	// 300 and 300 more the first time
				// 100 + 300 + 300 = 700 diamonds. The player reaches VIP 1 and recharge 3 is
				// counted once.
				Assert.Equal((700L, 1, 1, 1), Own.Read(p, x => (x.GetBank(1), x.Vip, x.HasCharged, x.Recharges[3].Count)));
				// Sending the same receipt again is refused.
				store.Req_CheckFromServer(paid.tranid, paid.receiptbase64, paid.origintranid, paid.product_id);
				G.Wait();
				Assert.Equal("该订单已使用", G.Message());
				// A made-up receipt is refused as well.
				store.Req_CheckFromServer("t-bad", "bm90IGEgcmVjZWlwdA==", "t-bad", paid.product_id);
				G.Wait();
				Assert.Equal("订单验证失败", G.Message());
			}
			finally
			{
				store._event._eventOnAfterBuySuccess -= ok;
				store._event._eventOnAfterBuyFailed -= failed;
			}
			// Each refusal raises one GameServerVerifyFailed, and the bank stays at 700.
			Assert.Equal(new[] { StoreBuyErrorCode.GameServerVerifyFailed, StoreBuyErrorCode.GameServerVerifyFailed }, codes);
			Assert.Equal(700L, Own.Read(p, x => x.GetBank(1)));
		}

		[Fact]
		public void ActivationCodeGrantsItsAwardOnce()
		{
			var p = Own.Town(x => { });
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click("PlayerDetailFrame(Clone)/OnClickActivationCode");
			G.Type("FrameActivationCode(Clone)/_input", "WELCOME2026");
			G.Click("FrameActivationCode(Clone)/OnClickExchangeBtn");
			G.Wait();
			// 100 + 50 = 150 diamonds, plus 5 of item 2101, on both the client and the server.
			Assert.Equal((150, 5), (Own.Diamonds, TreasureInfo.Instance().GetItemCount(2101)));
			Assert.Equal(5, Own.Read(p, x => x.Items[2101]));
			// The award message appears only after 60 frames.
			G.H.Frames(60);
			Assert.Equal("获得Hero 101 Soul Stone×5", G.Message());
			G.Click("FrameActivationCode(Clone)/OnClickExchangeBtn");
			G.Wait();
			// A second use of the same code is refused and grants nothing.
			Assert.Equal("兑换码无效或已使用", G.Message());
			Assert.Equal(150, Own.Diamonds);
		}

		[Fact]
		public void EmptyActivationCodeIsRefused()
		{
			Own.Town(x => { });
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click("PlayerDetailFrame(Clone)/OnClickActivationCode");
			// Clicked without typing anything, so the code sent is empty.
			G.Click("FrameActivationCode(Clone)/OnClickExchangeBtn");
			G.Wait();
			Assert.Equal("兑换码无效或已使用", G.Message());
			// The diamonds remain at the starting 100.
			Assert.Equal(100, Own.Diamonds);
		}
	}
}
