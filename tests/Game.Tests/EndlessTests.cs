using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The endless mode's jobs, on copies of the seed's keeper; the seed's rivals hold the best scores 5200, 3100 and 1800.</summary>
	public class EndlessTests
	{
		const string Entry = "EndlessEntryFrame(Clone)/", AutoUse = "PlayerSaveKey_EndlessAutoUseCheckList";

		static GameServer.Player Open(Action<GameServer.Player> edit = null)
		{
			var p = Keep.Town(edit);
			G.Click("OnClickEndlessMode");
			G.Wait();
			return p;
		}

		/// <summary>The entry's row of an item (UseItemConfig's unlimitedMode 1 items in order: 1 gold bonus, 2 start dash, 3 last-gasp dash, 4 energy, 5 kill score, 6 score bonus).</summary>
		static string Item(int id) { return Entry + "itemGrid/singleItem" + (id > 1 ? "[" + (id - 1) + "]" : "") + "/"; }

		static int Place(GameServer.Player p) { lock (G.H.Server.State) return GameServer.Arena.Board(G.H.Server.State, 201).FindIndex(x => x.p == p) + 1; }

		[Fact]
		public void TheEntryScreenTopThreeMyBestAndTheItems()
		{
			var p = Open(x => { x.EndlessBest = 1200; x.EndlessLastScore = 800; x.EndlessLastPlace = 9; x.EndlessItems[4] = 2; });
			Assert.Equal("竞技高手", G.Label(Entry + "firstNameLb"));
			Assert.Equal("疾风游侠", G.Label(Entry + "secondNameLb"));
			Assert.Equal("银色骑士", G.Label(Entry + "thirdNameLb"));
			Assert.Equal("1200", G.Label(Entry + "myBestScoreLb"));
			Assert.Equal(Place(p).ToString(), G.Label(Entry + "myBestBillLb"));
			Assert.Equal("800", G.Label(Entry + "lastBScoreLb"));
			Assert.Equal("9", G.Label(Entry + "lastBBillLb"));
			Assert.Equal("5", G.Label(Entry + "enterCost"));
			Assert.True(G.Shown(Item(6) + "itemDes_UIlabel"));
			Assert.False(G.Shown(Entry + "itemGrid/singleItem[6]"));
			Assert.Equal("800", G.Label(Item(4) + "itemPrice_UIlabel"));
			Assert.Equal("2", G.Label(Item(4) + "itemCount_UIlabel"));
			Assert.False(G.Shown(Item(1) + "trItemCount"));
			// the top player's details
			G.Click(Entry + "GetFirstPlayerDetailInfo");
			G.Wait();
			Assert.Equal("竞技高手", G.Label("ToolTipManager/ToolTip_RankDetailUL/_lbName"));
			Assert.Equal("5200", G.Label("ToolTipManager/ToolTip_RankDetailUL/_attrCeng/_lbValueScale"));
		}

		[Fact]
		public void BuyEndlessItemsForGoldAndDiamonds()
		{
			var p = Open();
			G.Click(Item(1) + "OnClickBuyBtn");
			G.Wait();
			Assert.Equal("1", G.Label(Item(1) + "itemCount_UIlabel"));
			Assert.Equal(49500, Keep.Gold);
			Assert.Equal(49500, p.GetBank(2));
			G.Click(Item(2) + "OnClickBuyBtn");
			G.Wait();
			Assert.Equal(490, BankInfo.Instance().GetReourceValueByID(1));
			Assert.Equal(490, p.GetBank(1));
			Assert.Equal(1, PlayerInfo.Instance().playerItemsDic[2].itemCount);
			Assert.Equal(1, GameServer.Endless.Items(p, 1));
			Assert.Equal(1, GameServer.Endless.Items(p, 2));
			// bought, an item shows its auto-use box
			Assert.True(G.Shown(Item(1) + "trCheckBox"));
		}

		/// <summary>The harmless mistake: an item for more gold or diamonds than held; the screen refuses, and so does the server.</summary>
		[Fact]
		public void BuyingWithoutEnoughGoldOrDiamondsIsRefused()
		{
			var p = Open(x => { x.Bank[2] = 400; x.Bank[1] = 5; });
			G.Click(Item(1) + "OnClickBuyBtn");
			G.Wait();
			Assert.True(G.Shown("FrameDiamondToGold(Clone)"));
			G.Click(Item(2) + "OnClickBuyBtn");
			Assert.Equal("ToDo资源不足！", G.Message());
			PlayerInfo.Instance().BuyEndlessItem(1, 1);
			G.Wait();
			Assert.Equal(Localization.Get("ErrorCode_73"), G.Message());
			PlayerInfo.Instance().BuyEndlessItem(2, 1);
			G.Wait();
			Assert.Equal(Localization.Get("ErrorCode_34"), G.Message());
			Assert.Equal(400, p.GetBank(2));
			Assert.Equal(5, p.GetBank(1));
			Assert.Empty(p.EndlessItems);
			Assert.False(G.Shown(Item(1) + "trItemCount"));
		}

		[Fact]
		public void AutoUseChoicesAreKeptAcrossARestart()
		{
			G.ToLogin();
			string saved = PlayerPrefs.GetString(AutoUse, "4,5,6");
			try
			{
				PlayerPrefs.DeleteKey(AutoUse);
				UnlimitedModeMgr.Instance.LoadLocalAutoUseItemCheckList();
				Open(x => { x.EndlessItems[1] = 1; x.EndlessItems[4] = 1; });
				// item 4 is one of the first start's choices, item 1 is not
				Assert.True(G.Shown(Item(4) + "itemCheckBox_UIsprite"));
				Assert.False(G.Shown(Item(1) + "itemCheckBox_UIsprite"));
				G.Click(Item(1) + "OnClickCheckBox");
				G.Click(Item(4) + "OnClickCheckBox");
				Assert.True(PlayerInfo.Instance().playerItemsDic[1].isAutoUse);
				Assert.False(PlayerInfo.Instance().playerItemsDic[4].isAutoUse);
				Assert.Equal("5,6,1", PlayerPrefs.GetString(AutoUse));
				// a restart: the choices come back from the saved prefs
				Restart();
				Open(x => { x.EndlessItems[1] = 1; x.EndlessItems[4] = 1; });
				Assert.True(G.Shown(Item(1) + "itemCheckBox_UIsprite"));
				Assert.False(G.Shown(Item(4) + "itemCheckBox_UIsprite"));
				// the last choice unchecked: none comes back after a restart
				PlayerPrefs.SetString(AutoUse, "4");
				UnlimitedModeMgr.Instance.LoadLocalAutoUseItemCheckList();
				Open(x => x.EndlessItems[4] = 1);
				G.Click(Item(4) + "OnClickCheckBox");
				Restart();
				Open(x => x.EndlessItems[4] = 1);
				Assert.False(G.Shown(Item(4) + "itemCheckBox_UIsprite"));
			}
			finally
			{
				PlayerPrefs.SetString(AutoUse, saved);
			}
		}

		/// <summary>A new start of the game reads the prefs anew from their file (the login that follows loads the choices from them).</summary>
		static void Restart() { Engine.PersistentDataPath = Application.persistentDataPath; }

		[Fact]
		public void HelpAndPrizesTheEndlessRankListAndShop()
		{
			var p = Open(x => x.EndlessBest = 1700);
			G.Click(Entry + "OnBnClickHelp");
			G.Wait();
			const string Help = "FrameEndlessHelp(Clone)/";
			int place = Place(p);
			var prize = prizeOfUnlimitedMode.dic.Values.First(x => place >= x.rankRequire[0] && place <= x.rankRequire[1]);
			Assert.Equal(string.Format(Localization.Get("tishi_unlimithelp_top"), place, prize.rankRequire[0], prize.rankRequire[1]), G.Label(Help + "_lbTop"));
			Assert.Equal(GiftConfig.dic[prize.giftId].GiftPrizeNum[0].ToString(), G.Label(Help + "_topResList/_resLine0/_lbResCount"));
			Assert.Equal("8000", G.Label(Help + "_lstRes/comGrid/_prefabResList[1]/_resList/_resLine1/_lbResCount"));
			G.Click(Help + "OnBnClickClose");
			G.Click(Entry + "OnBnClickRank");
			G.Wait();
			Assert.Equal(201, RankListManager.Instance.RankId);
			Assert.Equal("5200", G.Label("FrameRankList(Clone)/_lstRank/row0/_lbScoreValue"));
			Assert.Equal(place, RankListManager.Instance.SelfRank);
			Assert.Equal(1700, RankListManager.Instance.SelfValue);
			G.Click("FrameRankList(Clone)/OnBnClickClose");
			// the endless shop: the random shop of id 3
			G.Click(Entry + "OnBnClickShop");
			G.Wait();
			Assert.Equal(Localization.Get(ShopConfig.dic[3].shopName), G.Label("FrameRandomShop(Clone)/_lbTitle"));
		}
	

		static bool Until(Func<bool> done, int frames = 3000)
		{
			for (int i = 0; i < frames && !done(); i += 10) { G.H.Frames(10); G.Wait(); }
			return done();
		}

		static GameManager Gm { get { return GameManager.self; } }
		static UnlimitedModeMgr Mgr { get { return UnlimitedModeMgr.Instance; } }

		/// <summary>Holds the start and last-gasp dashes (items 2 and 3) and the kill score item (5), all chosen for auto-use, and starts a run.</summary>
		static GameServer.Player Run(Action<GameServer.Player> edit = null)
		{
			G.ToLogin();
			PlayerPrefs.SetString(AutoUse, "2,3,5");
			UnlimitedModeMgr.Instance.LoadLocalAutoUseItemCheckList();
			var p = Open(x => { x.EndlessItems[2] = 1; x.EndlessItems[3] = 1; x.EndlessItems[5] = 2; edit?.Invoke(x); });
			G.Click(Entry + "OnClickStartGame");
			G.Wait();
			for (int i = 0; i < 300 && G.Shown("LoadingFrame(Clone)"); i++) G.H.Frames(1);
			Assert.Equal("game", G.Scene);
			return p;
		}

		[Fact]
		public void StartARunAndPlayItThroughItsScenes()
		{
			var p = Run();
			Assert.Equal(55, BankInfo.Instance().EnergyCrystal.value);
			Assert.Equal(55, p.GetBank(4));
			Assert.Equal(p.EndlessUuid, CopyInfo.Instance().currentDungeonUUID);
			// the kill score item is used at the start: one gone on the server, its bonus on each kill
			Assert.Equal(1, GameServer.Endless.Items(p, 5));
			Assert.Equal(UseItemConfig.dic[5].addNum[0], Mgr.endlessKilAddNum);
			// after the countdown the start dash is offered: the hero dashes
			Assert.True(Until(() => G.Shown("StartDashUI/startDashBt"), 300));
			G.Click("StartDashUI/startDashBt");
			Assert.True(Gm.curPlayer.isDash);
			Assert.Contains(2, Mgr.endlessUsedItem);
			// shooting through the first scene: kills, coins and distance score; the boss, then the portal
			Assert.True(UICamera.Press(G.H.Find("FireCollider"), true));
			Assert.True(Until(() => Gm.curPlayer.GetCurStateID() == RunPlayerController.States.EndlessExit, 3000));
			Assert.True(Gm.bossDead);
			// the distance is scored when the boss road starts
			Assert.True(Mgr.endlesKilTotalScore > 0 && Mgr.endlessDisScore > 0 && Gm.curCoinNum > 0);
			Assert.True(Until(() => G.Label("trEndlessTarget/_lbScore") == Mgr.endlessShowScore.ToString(), 60));
			// through the portal: the first scene's reward scene, its pick-ups, then the next scene
			Assert.True(Until(() => Gm.isRewardScene && Gm.state == GameState.run, 600));
			Assert.Equal(1, Mgr.sceneLevel);
			int coins = Gm.curCoinNum;
			Assert.True(Until(() => !Gm.isRewardScene && Gm.state == GameState.run, 3000));
			UICamera.Press(G.H.Find("FireCollider"), false);
			Assert.True(Gm.curCoinNum > coins);
			Assert.Equal(2, Mgr.sceneLevel);
			Assert.Equal(2, Mgr.UnlimitedModeConfigId);
		}

		/// <summary>Hero 103 leads: its dashes have no animation, so their casts end at once; both dashes start without an error.</summary>
		[Fact]
		public void TheDashesOfAHeroWhoseDashSkillsEndAtOnce()
		{
			Run(x =>
			{
				x.Heroes.Add(new GameServer.Hero { Id = 103, Level = 6, Skills = new[] { 10301, 10302, 10303, 10304, 10305 }.Select(id => new GameServer.Skill { Id = id, Level = 1 }).ToList() });
				x.BattleArray = new[] { 103, 0, 0 };
			});
			Assert.Equal(103, Gm.curPlayer.heroID);
			var errors = new System.Collections.Generic.List<string>();
			Engine.LogHook = (level, text) => { if (level == "Error") errors.Add(text); };
			try
			{
				Assert.True(Until(() => G.Shown("StartDashUI/startDashBt"), 300));
				G.Click("StartDashUI/startDashBt");
				Assert.True(Gm.curPlayer.isDash);
				Assert.Empty(errors);
				// the dash over, the hero falls and takes the last-gasp dash
				Assert.True(Until(() => !Gm.curPlayer.isDash, 600));
				Gm.curPlayer.myRunhealth.ApplyDamageCrude(Gm.curPlayer.myRunhealth.totalHealth, true);
				Assert.True(Until(() => G.Shown("StartDashUI/endDashBt"), 300));
				G.Click("StartDashUI/endDashBt");
				Assert.True(Gm.curPlayer.isEndash);
				Assert.Empty(errors);
			}
			finally
			{
				Engine.LogHook = null;
			}
		}

		[Fact]
		public void EndARunTheScoreScreenAndBackToTheEntry()
		{
			var p = Run();
			// the start dash offered and not taken: the prompt closes by itself after three seconds
			Assert.True(Until(() => G.Shown("StartDashUI/startDashBt"), 300));
			Assert.True(Until(() => !G.Shown("StartDashUI"), 120));
			long gold = p.GetBank(2);
			// the hero falls: the last-gasp dash is offered, taken, and the run ends when it is over
			Gm.curPlayer.myRunhealth.ApplyDamageCrude(Gm.curPlayer.myRunhealth.totalHealth, true);
			Assert.True(Until(() => G.Shown("StartDashUI/endDashBt"), 300));
			G.Click("StartDashUI/endDashBt");
			Assert.True(Gm.curPlayer.isEndash);
			Assert.True(Until(() => G.Shown("EndlessGameEndFrame(Clone)/trComeBack"), 600));
			const string End = "EndlessGameEndFrame(Clone)/";
			Assert.Equal(p.EndlessLastScore.ToString(), G.Label(End + "myScore"));
			// the server counts the score as the run showed it (distance, pick-ups, kills)
			Assert.Equal(Mgr.endlessShowScore, p.EndlessLastScore);
			Assert.Equal(p.EndlessBest, p.EndlessLastScore);
			Assert.True(p.EndlessLastScore > 0);
			Assert.Equal((p.GetBank(2) - gold).ToString(), G.Label(End + "myCoin"));
			Assert.Equal(p.GetBank(2), Keep.Gold);
			Assert.Equal(Place(p).ToString(), G.Label(End + "myBill"));
			// the dashes (2 unused, 3 used) and the kill item went to the server with the end
			Assert.Equal(new[] { 1, 0, 1 }, new[] { 2, 3, 5 }.Select(id => GameServer.Endless.Items(p, id)));
			Assert.Null(p.EndlessUuid);
			G.Click(End + "OnClickBackBtn");
			G.Wait();
			for (int i = 0; i < 300 && G.Shown("LoadingFrame(Clone)"); i++) G.H.Frames(1);
			G.Wait();
			// back in the town the entry screen opens again with the run's score
			Assert.Equal("MainFrame", G.Scene);
			Assert.Equal(p.EndlessLastScore.ToString(), G.Label(Entry + "lastBScoreLb"));
			Assert.Equal(p.EndlessBest.ToString(), G.Label(Entry + "myBestScoreLb"));
			Assert.False(G.Shown(Item(3) + "trItemCount"));
		}
	}
}
