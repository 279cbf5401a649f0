/*
 * xUnit facts that play the arena and rank-list screens through UI paths with the G helpers, then
 * check both the client managers (ArenaManager, RankListManager) and the server's player records.
 * Each fact starts from Keep.Town, which applies an optional edit to the player it returns; Open
 * then shows the arena frame. Server state is read under a lock on G.H.Server.State. Fights are
 * driven by Fight and Until, which advance frames until a condition holds or a frame budget runs
 * out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The arena's and the rank lists' jobs, on copies of the seed's keeper against the seed's four rivals (ranks 1 to 4).</summary>
	public class ArenaTests
	{
		/// <summary>
		/// Path prefixes of the cloned frames; each ends in "/" so that a child's name can be
		/// appended directly.
		/// </summary>
		const string Arena = "FrameArena(Clone)/", Ranks = "FrameRankList(Clone)/";
		/// <summary>
		/// Unix seconds, used to set cooldown ends relative to the present: Now + 599 makes the
		/// countdown label start with "09:5".
		/// </summary>
		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
		static ArenaManager M { get { return ArenaManager.Instance; } }

		/// <summary>
		/// The edit runs inside Keep.Town before the town is shown. The click and G.Wait must
		/// finish before any arena path can be read.
		/// </summary>
		static GameServer.Player Open(Action<GameServer.Player> edit = null)
		{
			var p = Keep.Town(edit);
			G.Click("OnClickArenaFrame");
			G.Wait();
			return p;
		}

		/// <summary>
		/// Path of rival row i. The first clone has no index, later ones do: Rival(0) gives
		/// ".../_prefabItem/" and Rival(2) gives ".../_prefabItem[2]/".
		/// </summary>
		static string Rival(int i) { return Arena + "_rightCenter/_lstPlayer/comGrid/_prefabItem" + (i > 0 ? "[" + i + "]" : "") + "/"; }

		/// <summary>
		/// Accepts the warning dialog that a paid action opens, then waits for the reply.
		/// </summary>
		static void Confirm()
		{
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
		}

		[Fact]
		public void OpenTheArenaThenRefreshTheRivals()
		{
			var p = Open();
			// The seed's four rivals hold ranks 1 to 4, so the keeper's rank is above 4.
			Assert.True(p.ArenaRank > 4);
			Assert.Equal(p.ArenaRank.ToString(), G.Label(Arena + "_attrRank/_lbValueScale"));
			Assert.Equal("5/5", G.Label(Arena + "_rightBottom/_attrChangeTimes/_lbValueScale"));
			Assert.True(G.Shown(Arena + "_rightBottom/_btnChange"));
			// three rivals ranked above, best first, with their level and power
			var ranks = Enumerable.Range(0, 3).Select(i => int.Parse(G.Label(Rival(i) + "_attrRank/_lbValueScale"))).ToList();
			Assert.Equal(ranks.OrderBy(r => r), ranks);
			Assert.All(ranks, r => Assert.True(r < p.ArenaRank));
			// Only three rival rows are filled, so a fourth clone stays hidden.
			Assert.False(G.Shown(Rival(3)));
			var rivals = M.LstChallengedPlayers;
			G.Click(Arena + "_rightBottom/OnBnClickChange");
			G.Wait();
			// NotSame checks that a new list object replaced the old one, not that its contents
			// changed.
			Assert.NotSame(rivals, M.LstChallengedPlayers);
			Assert.Equal(3, M.LstChallengedPlayers.Count);
			// a second refresh within the action's cooldown is refused
			G.Click(Arena + "_rightBottom/OnBnClickChange");
			Assert.Equal(Localization.Get("tishi_caozuotaipinfan"), G.Message());
		}

		[Fact]
		public void SetTheDefenceLineUp()
		{
			var p = Open();
			Assert.False(G.Shown(Arena + "_left/_lstHero/comGrid/_prefabIcon"));
			G.Click(Arena + "_left/OnBnClickChange");
			G.Wait();
			// Finds the line-up screen's item by the text of its name label among the active
			// objects. Removing the label suffix then gives the item's own path.
			string hero = GameHost.GameHost.Active().First(kv => kv.Key.Contains("/heroItemsList/") && kv.Key.EndsWith("/heroName_UIlabel") && kv.Value.GetComponent<UILabel>().text == "Hero 102").Key;
			// Sends press, drag-start, drag, drag-end and release to the hero item, and OnDrop to
			// the first slot.
			Assert.True(UICamera.DragAndDrop(G.H.Find(hero.Substring(0, hero.Length - "/heroName_UIlabel".Length)), G.H.Find("CharacterInterfaceFrame(Clone)/heroSlots0")));
			G.Wait();
			// The defence has three slots, and 0 marks an empty one.
			Assert.Equal(new[] { 102, 0, 0 }, M.LstDefArray);
			Assert.Equal(new[] { 102, 0, 0 }, p.DefendArray);
			// the line-up screen shows the hero in the slot and the line-up's power
			Assert.Equal("Hero 102", G.Label("CharacterInterfaceFrame(Clone)/heroSlots0/_lbName"));
			Assert.Equal(M.GetDefArrayPower().ToString(), G.Label("CharacterInterfaceFrame(Clone)/_lbPowerStat"));
			Assert.NotEqual(0, M.GetDefArrayPower());
			// the battle team stays as it was
			Assert.Equal(new[] { 101, 0, 0 }, p.BattleArray);
			G.Click("commonFrame/trBackBtn/OnClickBackBtn");
			G.Wait();
			// Back on the arena, exactly one defence icon shows: index 0 is visible and [1] is
			// not.
			Assert.True(G.Shown(Arena + "_left/_lstHero/comGrid/_prefabIcon"));
			Assert.False(G.Shown(Arena + "_left/_lstHero/comGrid/_prefabIcon[1]"));
		}

		[Fact]
		public void ClearTheChallengeCooldown()
		{
			var p = Open(x => x.ArenaCdEnd = Now + 599);
			Assert.True(G.Shown(Arena + "_rightBottom/_trChangeCD"));
			Assert.False(G.Shown(Arena + "_rightBottom/_btnChange"));
			// With 599 seconds left, the countdown reads 09:5x.
			Assert.StartsWith("09:5", G.Label(Arena + "_rightBottom/_trChangeCD/_lbChallengeCD"));
			Assert.Equal("20", G.Label(Arena + "_rightBottom/_trResShow/_resLine/_lbResCount"));
			G.Click(Arena + "_rightBottom/OnBnClickResetCD");
			Confirm();
			Assert.Equal(0, M.GetCurLeftChallengeCDSec());
			// The 20 diamonds (resource 1) shown as the price are taken: both the client bank and
			// the server expect 480.
			Assert.Equal(480, BankInfo.Instance().GetReourceValueByID(1));
			Assert.Equal(480, p.GetBank(1));
			Assert.True(G.Shown(Arena + "_rightBottom/_btnChange"));
			// with no cooldown to clear the server refuses
			M.Req_ArenaClearChallengeCD();
			G.Wait();
			Assert.Equal(Localization.Get("ErrorCode_84"), G.Message());
			Assert.Equal(480, p.GetBank(1));
		}

		/// <summary>
		/// Advances 10 frames at a time with a G.Wait after each, up to the frame budget (3000
		/// frames is at most 300 rounds). done() is checked once more at the end, so a condition
		/// reached on the last step still counts.
		/// </summary>
		static bool Until(Func<bool> done, int frames = 3000)
		{
			for (int i = 0; i < frames && !done(); i += 10) { G.H.Frames(10); G.Wait(); }
			return done();
		}

		/// <summary>Challenges the first rival: the fight in the game scene against its defence, the AI's.</summary>
		static GameServer.Player Fight(GameServer.Player p, out GameServer.Player rival)
		{
			// Reads the server-side rival whose id the client's first row holds, before the
			// challenge changes anything.
			lock (G.H.Server.State) rival = G.H.Server.State.FindPlayer((int)M.LstChallengedPlayers[0].playerid);
			G.Click(Rival(0) + "OnBnClickChallenge");
			G.Wait();
			// Waits up to 300 frames for the loading frame to close.
			for (int i = 0; i < 300 && G.Shown("LoadingFrame(Clone)"); i++) G.H.Frames(1);
			Assert.Equal("game", G.Scene);
			// The fight counts as running once the game state is run and time is not paused.
			Assert.True(Until(() => GameManager.self.state == GameState.run && Time.timeScale > 0));
			Assert.Equal(rival.Id, p.ArenaRival);
			// The client's PvP hero list must match the server's defence with its empty slots
			// removed.
			Assert.Equal(Defence(rival), PvPManager.Instance.HeroIDList);
			return p;
		}

		/// <summary>
		/// Drops the 0 entries: a defence of {101, 0, 0} gives {101}.
		/// </summary>
		static int[] Defence(GameServer.Player r) { return GameServer.Arena.Defence(r).Where(id => id != 0).ToArray(); }

		[Fact]
		public void ChallengeARivalAndWin()
		{
			var p = Open(x => { foreach (var h in x.Heroes) { h.Level = 10; h.Rank = 3; } });
			int rank = p.ArenaRank, gold = Keep.Gold;
			// the first rival defends with two heroes
			lock (G.H.Server.State)
			{
				var r = G.H.Server.State.FindPlayer((int)M.LstChallengedPlayers[0].playerid);
				// Picks the hero that is not in the first slot: if the first is 101, the other is
				// 102, and any other first hero gives 101. The rival is given that hero if
				// missing, and the defence becomes, for example, {101, 102, 0}.
				int first = Defence(r)[0], other = first == 101 ? 102 : 101;
				if (!r.Heroes.Any(h => h.Id == other)) r.Heroes.Add(new GameServer.Hero { Id = other });
				r.DefendArray = new[] { first, other, 0 };
			}
			Fight(p, out var rival);
			int rivalRank = rival.ArenaRank;
			// Starting the fight spends one of the five daily challenges.
			Assert.Equal(4, M.CurCanChallengeTime);
			// the countdown over, the rival's benched hero starts on the common cooldown
			Assert.True(Until(() => !PvPManager.Instance.ActionManager.IsCooldownFinished(global::Hero.dic[rival.DefendArray[1]].CDTimeId), 120));
			// the hero keeps shooting till the rival's heroes are all down
			Assert.True(UICamera.Press(G.H.Find("FireCollider"), true));
			Assert.True(Until(() => G.Shown("FramePvPWin(Clone)/_trBtnExit"), 2700));
			UICamera.Press(G.H.Find("FireCollider"), false);
			// A win swaps the two ranks: the keeper takes the rival's rank and the rival takes the
			// keeper's old rank.
			Assert.Equal(rivalRank, p.ArenaRank);
			Assert.Equal(rank, rival.ArenaRank);
			Assert.Equal(rivalRank.ToString(), G.Label("FramePvPWin(Clone)/_attrCurNewRank/_lbValueScale"));
			// A win pays 100 gold.
			Assert.Equal(gold + 100, Keep.Gold);
			G.Click("FramePvPWin(Clone)/OnBnClickExit");
			G.Wait();
			for (int i = 0; i < 300 && G.Shown("LoadingFrame(Clone)"); i++) G.H.Frames(1);
			G.Wait();
			Assert.Equal("MainFrame", G.Scene);
			Assert.Equal(rivalRank.ToString(), G.Label(Arena + "_attrRank/_lbValueScale"));
			// After the fight, 4 of 5 challenges are left and the challenge cooldown shows.
			Assert.Equal("4/5", G.Label(Arena + "_rightBottom/_attrChangeTimes/_lbValueScale"));
			Assert.True(G.Shown(Arena + "_rightBottom/_trChangeCD"));
		}

		[Fact]
		public void ChallengeARivalAndLoseWhenTheTimeRunsOut()
		{
			var p = Open();
			int rank = p.ArenaRank, gold = Keep.Gold;
			Fight(p, out var rival);
			// the hero holds its fire: at the time limit (GameDefine 34) the fight is lost
			Assert.True(Until(() => G.Shown("FramePvPLose(Clone)/OnBnClickExit"), 3600));
			Assert.Equal(rank, p.ArenaRank);
			// A loss pays ten gold per player level, so a level 5 keeper gets 50.
			Assert.Equal((p.Level * 10).ToString(), G.Label("FramePvPLose(Clone)/_lbResCount"));
			Assert.Equal(gold + p.Level * 10, Keep.Gold);
			// The server keeps a lost record of the keeper's latest attack. The rival has one
			// attack it has not yet seen.
			lock (G.H.Server.State) Assert.False(G.H.Server.State.ArenaRecords.Last(r => r.Attacker == p.Id).Won);
			Assert.Equal(1, rival.ArenaAttacksUnseen);
			G.Click("FramePvPLose(Clone)/OnBnClickExit");
			G.Wait();
			for (int i = 0; i < 300 && G.Shown("LoadingFrame(Clone)"); i++) G.H.Frames(1);
			G.Wait();
			Assert.True(G.Shown(Arena + "_rightBottom/_trChangeCD"));
		}

		/// <summary>The harmless mistake: a challenge with none left today, or in the cooldown; the screen refuses, and so does the server.</summary>
		[Fact]
		public void AChallengeWithNoneLeftOrInTheCooldownIsRefused()
		{
			var p = Open(x => { x.ArenaChallengesUsed = 5; x.ArenaDay = GameServer.GameState.Today(); });
			Assert.Equal("0/5", G.Label(Arena + "_rightBottom/_attrChangeTimes/_lbValueScale"));
			int rival = (int)M.LstChallengedPlayers[0].playerid;
			// The screen refuses here without a request. The direct request after it gets the
			// server's error 109 instead.
			G.Click(Rival(0) + "OnBnClickChallenge");
			Assert.Equal(Localization.Get("tishi_tiaozhancishubuzu"), G.Message());
			M.Req_AgainstPlayer(rival);
			G.Wait();
			Assert.Equal(Localization.Get("ErrorCode_109"), G.Message());
			// Neither refusal used a challenge or set a rival.
			Assert.Equal(5, p.ArenaChallengesUsed);
			Assert.Equal(0, p.ArenaRival);

			// Open starts again from a fresh copy, this time with 600 seconds of cooldown and no
			// challenges used.
			p = Open(x => x.ArenaCdEnd = Now + 600);
			G.Click(Rival(0) + "OnBnClickChallenge");
			Assert.Equal(Localization.Get("tishi_zaitiaozhancdzhong"), G.Message());
			M.Req_AgainstPlayer(rival);
			G.Wait();
			Assert.Equal(Localization.Get("ErrorCode_108"), G.Message());
			Assert.Equal("MainFrame", G.Scene);
			Assert.Equal(0, p.ArenaChallengesUsed);
			Assert.Equal(5, M.CurCanChallengeTime);
		}

		[Fact]
		public void ClearingTheCooldownNeedsTheDiamonds()
		{
			// 10 diamonds is less than the 20 the cooldown costs.
			var p = Open(x => { x.ArenaCdEnd = Now + 600; x.Bank[1] = 10; });
			G.Click(Arena + "_rightBottom/OnBnClickResetCD");
			Confirm();
			Assert.Equal(Localization.Get("tishi_xingzuanbuzu"), G.Message());
			Assert.True(M.GetCurLeftChallengeCDSec() > 0);
			Assert.Equal(10, p.GetBank(1));
		}

		[Fact]
		public void TheBattleRecordOfADefence()
		{
			var st = G.H.Server.State;
			var p = Open(x => x.ArenaAttacksUnseen = 1);
			lock (st)
				st.ArenaRecords.Add(new GameServer.ArenaRecord { Attacker = 20004, Defender = p.Id, AttackerBefore = 4, AttackerAfter = 4, DefenderBefore = 3, DefenderAfter = 3, Won = false, Time = Now - 7200 });
			G.Click(Arena + "OnBnClickAttackRecord");
			G.Wait();
			const string Row = "FramePvPRecord(Clone)/_lstRecord/comGrid/_prefabRecord/";
			Assert.Equal("暗影剑客", G.Label(Row + "_lbName"));
			Assert.Equal("5", G.Label(Row + "_lbLv"));
			// the rival lost its challenge: a win for the defender, ranks unchanged
			Assert.Equal("PKWin", G.H.Find(Row + "_spResIcon").GetComponent<UISprite>().spriteName);
			Assert.False(G.Shown(Row + "_lbArrowNum"));
			// Now - 7200 seconds is shown as "2 hours ago" through the Xxiaoshiqian format.
			Assert.Equal(string.Format(Localization.Get("Xxiaoshiqian"), 2), G.Label(Row + "_lbTime"));
			// Opening the record clears the unseen-attack count.
			Assert.Equal(0, p.ArenaAttacksUnseen);
		}

		[Fact]
		public void HelpWithTheRankRewardsAndARivalsDetails()
		{
			var p = Open();
			G.Click(Arena + "OnBnClickHelp");
			G.Wait();
			const string Help = "FramePvPHelp(Clone)/";
			// The reward tier is the one whose range rank[0]..rank[1] contains the keeper's rank.
			var tier = RankAward.dic.Values.First(a => p.ArenaRank >= a.rank[0] && p.ArenaRank <= a.rank[1]);
			Assert.Equal(string.Format(Localization.Get("tishi_pvphelp_top"), p.ArenaRank, tier.rank[0], tier.rank[1]), G.Label(Help + "_lbTop"));
			Assert.Equal(GiftConfig.dic[tier.rankAwardGift].GiftPrizeNum[1].ToString(), G.Label(Help + "_topResList/_resLine1/_lbResCount"));
			// The fifth reward row, clone index [4], is labelled as rank 5.
			Assert.Equal(string.Format(Localization.Get("diXming"), 5), G.Label(Help + "_lstRes/comGrid/_prefabResList[4]/_lbRanking"));
			G.Click(Help + "OnBnClickClose");
			// the first rival's head: its defence heroes, rank and power
			string name = G.Label(Rival(0) + "_lbName");
			G.Click(Rival(0) + "OnBnClickHead");
			G.Wait();
			const string Tip = "ToolTipManager/ToolTip_RankDetailUL/";
			Assert.Equal(name, G.Label(Tip + "_lbName"));
			Assert.Equal(G.Label(Rival(0) + "_attrRank/_lbValueScale"), G.Label(Tip + "_attrCeng/_lbValueScale"));
			Assert.Equal(G.Label(Rival(0) + "_attrPower/_lbValueScale"), G.Label(Tip + "_attrPower/_lbValueScale"));
			GameServer.Player rival;
			lock (G.H.Server.State) rival = G.H.Server.State.FindPlayer((int)M.LstChallengedPlayers[0].playerid);
			int heroes = Defence(rival).Length;
			Assert.Equal("Lv." + rival.GetHero(Defence(rival)[0]).Level, G.Label(Tip + "_heroItems0/_lbLv"));
			// A second hero slot shows only when the defence has more than one hero, and a third
			// never shows.
			Assert.Equal(heroes > 1, G.Shown(Tip + "_heroItems1"));
			Assert.False(G.Shown(Tip + "_heroItems2"));
		}

		[Fact]
		public void RankListsTheirPagesAndSubTypesAndAPlayersDetail()
		{
			var p = Keep.Town(x => x.Level = 30);
			G.Click("commonFrame/OnBnClickRank");
			G.Wait();
			// the power list (101) opens first: the strongest team on top
			Assert.Equal("1", G.Label(Ranks + "_lbCurPageIndex"));
			Assert.Equal(101, RankListManager.Instance.RankId);
			var first = RankListManager.Instance.lstDatas;
			// Row 0's value is at least row 4's, the last row of the five-row page.
			Assert.True(first[0].value >= first[4].value);
			Assert.Equal("Rank1", G.H.Find(Ranks + "_lstRank/row0/_trRankTop3/_spRankTop3").GetComponent<UISprite>().spriteName);
			// the level list: this level-30 player on top; its second page goes on from the sixth
			G.Click(Ranks + "_lstRankTypeTable/comTable/_prefabRankType/_lstSubTab/comGrid/_prefabSubItem[1]/_toggle");
			G.Wait();
			Assert.Equal(102, RankListManager.Instance.RankId);
			Assert.Equal(p.Nick, G.Label(Ranks + "_lstRank/row0/_lbName"));
			Assert.Equal("30", G.Label(Ranks + "_attrOne/_lbValueScale"));
			// attrTwo shows the keeper's own place on the level list, which is first.
			Assert.Equal("1", G.Label(Ranks + "_attrTwo/_lbValueScale"));
			Assert.False(G.Shown(Ranks + "_trPrePageBtn"));
			G.Click(Ranks + "OnBnClickNextPageBtn");
			G.Wait();
			Assert.Equal("2", G.Label(Ranks + "_lbCurPageIndex"));
			Assert.True(G.Shown(Ranks + "_trPrePageBtn"));
			// Five rows per page, so row 0 of page 2 is rank 6.
			Assert.Equal("6", G.Label(Ranks + "_lstRank/row0/_trRankNormal/_lbRankNormal"));
			Assert.Equal(Localization.Get("rank_my_level"), G.Label(Ranks + "_attrOne/_lbName"));
			// the endless tab's best scores: the seed's best on top; this player is not on it
			G.Click(Ranks + "_lstRankTypeTable/comTable/_prefabRankType[1]/_toggle");
			G.Wait();
			Assert.Equal(201, RankListManager.Instance.RankId);
			Assert.Equal("竞技高手", G.Label(Ranks + "_lstRank/row0/_lbName"));
			// The keeper has no endless score, so the own-place label shows the "weirubang" text.
			Assert.Equal(Localization.Get("weirubang"), G.Label(Ranks + "_attrTwo/_lbExtraValue"));
			// a row's player: the tooltip with the score and power (UL) names the player
			G.Click(Ranks + "_lstRank/row0/OnBnClick");
			G.Wait();
			Assert.Equal("竞技高手", G.Label("ToolTipManager/ToolTip_RankDetailUL/_lbName"));
			Assert.Equal("5200", G.Label("ToolTipManager/ToolTip_RankDetailUL/_attrCeng/_lbValueScale"));
		}
	}
}
