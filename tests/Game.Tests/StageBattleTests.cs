using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Player = GameServer.Player;

namespace Game.Tests
{
	/// <summary>The stages and the battle run: the map, a stage's detail, entering, the run on the frame loop, its end, sweeping.</summary>
	public class StageBattleTests
	{
		const string Detail = "StageDetailFrame(Clone)/";

		/// <summary>A keeper copy that has passed the copies before <paramref name="copy"/>, on the stage map.</summary>
		static Player Map(int copy, Action<Player> edit = null)
		{
			var p = Keep.Town(x =>
			{
				for (int c = 1; c < Math.Min(copy, 15); c++) { x.Copies[c] = new GameServer.CopyRecord(); x.Copies[c].Scores[1] = 150; }
				edit?.Invoke(x);
			});
			G.Click("MainFrame(Clone)/StartGame");
			G.Wait();
			G.Click(copy > 1000 ? "OnClickElliteBtn" : "OnClickNormalBtn");	// the map reopens on the last run's chapter
			G.Wait();
			return p;
		}

		static void Pick(int copy) { G.Click("Stage" + CopyConfig.dic[copy].copyGroupId + "/" + copy + "/BossEnemyIcon/OnClickChooseStage"); G.Wait(); }

		/// <summary>Waits for the network and the loading screen.</summary>
		static void Settle()
		{
			G.Wait();
			for (int i = 0; i < 300 && G.Shown("LoadingFrame(Clone)"); i++) G.H.Frames(1);
		}

		static void Frames(int n) { G.H.Frames(n); G.Wait(); }

		static bool Until(Func<bool> done, int frames = 3000)
		{
			for (int i = 0; i < frames && !done(); i += 10) Frames(10);
			return done();
		}

		/// <summary>The copy's battle with the heroes chosen, past the opening countdown (and its story, answered).</summary>
		static Player Battle(int copy, Action<Player> edit, params int[] heroes)
		{
			var p = Map(copy, edit);
			Pick(copy);
			Start(heroes);
			Settle();
			Assert.Equal("game", G.Scene);
			Assert.True(Until(() => { Story(); return Gm.state == GameState.run && Time.timeScale > 0; }));
			return p;
		}

		/// <summary>Opens the hero chooser, chooses the heroes and starts.</summary>
		static void Start(params int[] heroes)
		{
			G.Click("OnClickShowChooseHero");
			G.Wait();
			var icons = G.H.Find("allHero_UITable").GetComponentsInChildren<HeroIcon>();
			foreach (int h in heroes) G.Click(GameHost.GameHost.PathOf(icons.First(i => i.heroID == h).gameObject) + "/OnClickHero");
			G.Click("OnClickStartGame");
		}

		static GameManager Gm { get { return GameManager.self; } }
		static RunPlayerController Hero { get { return Gm.curPlayer; } }

		/// <summary>Reads a story dialog to its end.</summary>
		static void Story() { while (G.Shown("DialogFrame(Clone)/OnClickNextDialog")) G.Click("DialogFrame(Clone)/OnClickNextDialog"); }

		static void Hold(string button, bool down) { Assert.True(UICamera.Press(G.H.Find(button), down)); }

		static T Read<T>(Player p, Func<Player, T> f) { lock (G.H.Server.State) return f(p); }

		[Fact]
		public void StageMapDetailStarChallengeAndTheEliteChapter()
		{
			var p = Map(3, x => x.Copies[1].Scores = new Dictionary<int, int> { { 1, 999 }, { 2, 260 } });
			// copies 1 and 2 passed (two stars and one), 3 the next, 4 on locked
			Assert.True(G.Shown("Stage1/1/BossEnemyIcon/starTable_UItable/star2"));
			Assert.False(G.Shown("Stage1/1/BossEnemyIcon/starTable_UItable/star3"));
			Assert.True(G.Shown("Stage1/2/BossEnemyIcon/starTable_UItable/star1"));
			Assert.False(G.Shown("Stage1/2/BossEnemyIcon/starTable_UItable/star2"));
			Assert.True(G.Shown("Stage1/3/BossEnemyIcon"));
			Assert.True(G.Shown("Stage1/4/LockIcon"));
			// the elite chapter opens once the first chapter's last stage (14) is passed
			G.Click("OnClickElliteBtn");
			Assert.Equal("请先通关第一章", G.Message());
			Pick(1);
			Assert.Equal(p.Nick, G.Label(Detail + "bestPlayerName_UIlabel"));
			Assert.Equal("999", G.Label(Detail + "recordScore_UIlabel"));
			Assert.Equal("5", G.Label(Detail + "currentTimes_UIlabel"));
			Assert.Equal("6", G.Label(Detail + "singleCost_UIlabel"));
			Assert.Equal("item_3001", G.H.Find(Detail + "dropItems0/itemIcon_UIsprite").GetComponent<UISprite>().spriteName);
			Assert.Equal("Stage 1", G.H.Find(Detail + "StageName_UIlocalize").GetComponent<UILocalize>().key);
			// the star challenge: two stars won, the third costs copyNeedGamePoint[2]
			G.Click(Detail + "OnClickShowChallengeStar");
			G.Wait();
			Assert.True(G.Shown("ChallengeStarFrame(Clone)/trObtainedMark0"));
			Assert.False(G.Shown("ChallengeStarFrame(Clone)/trObtainedMark1"));
			Assert.Equal("10", G.Label("ChallengeStarFrame(Clone)/challengeCost_UIlabel"));

			Map(15);
			G.Click("OnClickElliteBtn");
			G.Wait();
			Assert.True(G.Shown("stageParent/Stage1001/1001/BossEnemyIcon"));
		}

		[Fact]
		public void TheLastChaptersRightArrowAndANoStarStagesChallengePrice()
		{
			// the first chapter (the only one) cleared, its first stage passed with no star
			Map(15, x => x.Copies[1].Scores[1] = 50);
			var errors = new List<string>();
			Engine.LogHook = (level, text) => { if (level == "Error") errors.Add(text); };
			try
			{
				// the right arrow on the last chapter, normal and elite: the chapter stays
				G.Click("OnClickShowRightStage");
				G.Click("OnClickElliteBtn");
				G.Wait();
				G.Click("OnClickShowRightStage");
			}
			finally { Engine.LogHook = null; }
			Assert.Empty(errors);
			Assert.Equal((1, 1001), (CopyInfo.Instance().currentNormalChapterID, CopyInfo.Instance().currentEliteChapterID));
			// the star challenge of a stage with no star shows the first star's price, the one it charges
			G.Click("OnClickNormalBtn");
			G.Wait();
			Pick(1);
			G.Click(Detail + "OnClickShowChallengeStar");
			G.Wait();
			Assert.Equal("6", G.Label("ChallengeStarFrame(Clone)/challengeCost_UIlabel"));
		}

		[Fact]
		public void EnteringTakesTheEnergyAndTheHeroRunsJumpsAndShoots()
		{
			var p = Battle(6, null, 101);
			Assert.Equal(54, BankInfo.Instance().EnergyCrystal.value);
			Assert.Equal(54L, Read(p, x => x.GetBank(4)));
			Assert.Equal(Read(p, x => x.Run.Uuid), CopyInfo.Instance().currentDungeonUUID);
			Assert.Equal("60", G.Label("BattleFrame(Clone)/MaxTargetValue_UIlabel"));
			float x0 = Hero.transform.position.x;
			Frames(30);
			Assert.True(Hero.transform.position.x > x0 + 4);
			// a jump lifts the hero off the road and it lands again
			Hold("JumpCollider", true);
			Frames(6);
			Hold("JumpCollider", false);
			Assert.True(Hero.transform.position.y > 1);
			Assert.True(Until(() => Hero.character.isGrounded, 60));
			// fire held: the bullets kill the monsters ahead
			Hold("FireCollider", true);
			Assert.True(Until(() => Gm.killedEnemy >= 2, 300));
			Hold("FireCollider", false);
			Assert.Equal(((int)Gm.curDistance).ToString(), G.Label("BattleFrame(Clone)/currentTargetValue_UIlabel"));
			// let go: the shot's end stops the fire, no shot follows
			Assert.True(Until(() => !Gm.IsMainSkillPressed, 30));
			Frames(30);
			Assert.Equal(0, Hero.animator.GetInteger("fireInt"));
		}
	
		[Fact]
		public void SkillSwitchCalledAndCombinedSkills()
		{
			Battle(6, null, 101, 102);
			// the benched hero starts on the common cooldown: its portrait counts it down and a tap does not switch yet
			Assert.False(ActionManager.Instance.IsCooldownFinished(global::Hero.dic[102].CDTimeId));
			Assert.True(G.H.Find("_players1/cdNum").GetComponent<UILabel>().enabled);
			G.Click("_players1/OnClickHero");
			Frames(2);
			Assert.Equal(101, Hero.heroID);
			Frames(20);
			// skill 2 (the first skill button): its energy is spent, its cooldown shows, it hits the monsters around
			float mp = Hero.PlayerMP;
			G.Click("_skillIcons0/OnSkillClick");
			Frames(30);
			Assert.True(Hero.PlayerMP < mp - 10);
			Assert.NotEqual("", G.Label("_skillIcons0/_cdNum"));
			Assert.True(Gm.killedEnemy > 0);
			// the called skill: hero 102 comes in, strikes and leaves
			G.Click("_skillIcons1/OnSkillClick");
			var other = Gm.playerTeam.GetHeroPlayer(102);
			Assert.Equal(RunPlayerController.States.Called, other.GetCurStateID());
			Assert.True(Until(() => other.GetCurStateID() == RunPlayerController.States.CalledEnd, 120));
			// the combined skill: both heroes strike together
			Frames(60);
			G.Click("_skillCombileIcon/OnSkillClick");
			Assert.True(G.Shown("FrameConbimeSkill(Clone)"));
			Assert.True(Until(() => Hero.GetCurStateID() == RunPlayerController.States.CombineSkill, 60));
			Assert.Equal(RunPlayerController.States.CombineSkill, other.GetCurStateID());
			Assert.True(Until(() => Hero.GetCurStateID() != RunPlayerController.States.CombineSkill, 300));
			// a tap on the other portrait switches the hero on stage
			Frames(600);
			G.Click("_players1/OnClickHero");
			Frames(30);
			Assert.Equal(102, Hero.heroID);
			Assert.True(Hero.isOnStage);
		}
	
		[Fact]
		public void TheLoadingBarFillsAsTheStageLoads()
		{
			Map(6);
			var seen = new List<float>();
			CommonUIManager.CommonUIManagerEvent.OnLoaded watch = id =>
			{
				if (id != ID_FRAME.ID_LOADINGFRAME) return;
				var bar = ((LoadingFrame)CommonUIManager.Instance.GetFrame(id)).loadingProgress;
				EventDelegate.Add(bar.onChange, () => seen.Add(bar.value));
			};
			CommonUIManager.Instance._event._eventLoaded += watch;
			try
			{
				Pick(6);
				Start(101);
				Settle();
			}
			finally { CommonUIManager.Instance._event._eventLoaded -= watch; }
			Assert.Equal("game", G.Scene);
			Assert.True(Until(() => { Story(); return Gm.state == GameState.run && Time.timeScale > 0; }));
			Assert.True(seen.Count > 10 && seen[0] < 0.1f);
			Assert.Equal(1f, seen[seen.Count - 1]);
		}

		[Fact]
		public void SweepOnceThenTheRestAndNoTimesLeft()
		{
			var p = Map(2);
			int items = Read(p, x => x.Items.GetValueOrDefault(3001));
			Pick(1);
			G.Click(Detail + "OnClickWipe1");
			G.Wait();
			Assert.True(Until(() => G.Shown("WipeResultFrame(Clone)/rewardTable_UItalbe/WipeReward"), 60));
			Assert.Equal("4", G.Label(Detail + "currentTimes_UIlabel"));
			Assert.Equal(59, BankInfo.Instance().EnergyCrystal.value);
			// the sweep's award (3001) and the stage's first drop (3001) once more
			Assert.Equal((1, items + 2, 59L), Read(p, x => (x.Copies[1].Runs, x.Items[3001], x.GetBank(4))));
			G.Click("WipeResultFrame(Clone)/OnClickChangeScrollView");
			// the rest of the day's runs (4) at once: a row each
			Assert.Equal("扫荡4次", G.Label(Detail + "_lbWipeTen"));
			G.Click(Detail + "_btnWipeTen");
			G.Wait();
			Assert.True(Until(() => G.H.Find("WipeResultFrame(Clone)/rewardTable_UItalbe").transform.childCount == 4, 60));
			Assert.Equal("0", G.Label(Detail + "currentTimes_UIlabel"));
			Assert.Equal((5, 55L), Read(p, x => (x.Copies[1].Runs, x.GetBank(4))));
			// no times left: the screen refuses, nothing is sent
			G.Click(Detail + "OnClickWipe1");
			Assert.Equal("次数不足", G.Message());
			Assert.Equal(5, Read(p, x => x.Copies[1].Runs));
		}

		[Fact]
		public void AStartWithNoRunsLeftTodayIsRefusedThenAStarChallengeWonBelowItsPoints()
		{
			// the chooser doesn't count the day's runs: the start request does
			var p = Map(2, x => { x.Copies[1].Day = GameServer.GameState.Today(); x.Copies[1].Runs = 5; });
			Pick(1);
			Start(101);
			G.Wait();
			Assert.Equal("今日次数已用完", G.Message());
			Assert.Equal((60L, (string)null), Read(p, x => (x.GetBank(4), x.Run?.Uuid)));
			Assert.NotEqual("game", G.Scene);
			// back, the day's runs bought back, the second star's challenge: the team and the energy (8) once
			G.Click("commonFrame/trBackBtn/OnClickBackBtn");
			G.Click("_btnBuyTimes/OnBnClickBuyTimes");
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			G.Click(Detail + "OnClickShowChallengeStar");
			G.Click("ChallengeStarFrame(Clone)/OnClickShowChooseHero");
			Settle();
			Assert.True(Until(() => { Story(); return Gm.state == GameState.run; }));
			Assert.Equal(new[] { 101 }, Gm.playerTeam.curPlayers.Select(h => h.heroID));
			Assert.Equal(52, BankInfo.Instance().EnergyCrystal.value);
			Assert.Equal(52L, Read(p, x => x.GetBank(4)));
			// won without a shot, below the star's 200 points: no star, and the way back
			Assert.True(Until(() => { Story(); return G.Shown("GameEndFrame(Clone)/trComeBack"); }));
			Assert.True(G.Shown("GameEndFrame(Clone)/trNoStarMessage"));
			Assert.True(G.Shown("GameEndFrame(Clone)/trOnceMore"));
		}

		[Fact]
		public void EnteringWithoutEnoughEnergyIsRefused()
		{
			var p = Map(6, x => x.Bank[4] = 5);
			Pick(6);
			G.Click(Detail + "OnClickShowChooseHero");
			G.Wait();
			Assert.Equal("资源不足", G.Message());
			Assert.False(G.Shown("CharacterChooseFrame(Clone)"));
			Assert.Equal((5L, (string)null), Read(p, x => (x.GetBank(4), x.Run?.Uuid)));
		}
	
		[Fact]
		public void MonstersShootDropGoldAndThePickUpsAndThePetCount()
		{
			Battle(6, x => x.Pets[0].HeroId = 101, 101);
			int attack = Hero.shootController.attackPower;
			// the monster ahead shoots the hero
			Assert.True(Until(() => Hero.myRunhealth.curHealth < Hero.myRunhealth.totalHealth, 300));
			// the buff picked up on the first piece raises the attack for a while
			Assert.True(Hero.shootController.attackPower > attack);
			// the hero's portrait is the current one's: its health with a decimal, the buff's icon
			Assert.Equal((Hero.myRunhealth.curHealth / Hero.myRunhealth.totalHealth * 100).ToString("0.0"), G.Label("_players0/hp_percent_UIlabel"));
			Assert.Equal("buff_1", G.H.Find("_players0/_lstBuff/comGrid/_prefabBuff/_spIcon").GetComponent<UISprite>().spriteName);
			Hold("FireCollider", true);
			Assert.True(Until(() => Hero.transform.position.x > 45));
			// the dead drop their gold, picked up on the way; an award box and a stage key too
			Assert.True(Gm.killedEnemy >= 3);
			Assert.True(Gm.curCoinNum > 0);
			Assert.True(Gm.getAwardItemNum >= 1);
			Assert.True(Gm.getPassItemNum >= 1);
			// the pet carried by the hero runs beside it
			Vector3 pet = G.H.Find("Pet201(Clone)").transform.position;
			Assert.InRange(pet.x - Hero.transform.position.x, -3f, 0f);
		}
	
		[Fact]
		public void BossWarningStoryWinScreenAndReplay()
		{
			var p = Battle(3, null, 101);
			// an endless run leaves its box list (here a box at every boss): a story boss drops none, so the end's award count holds
			CopyInfo.Instance().endLessBoxList = Enumerable.Repeat(1, 100).ToList();
			long gold = Read(p, x => x.GetBank(2));
			Hold("FireCollider", true);
			// past 30 the boss road comes: its warning, the boss's words, the fight
			Assert.True(Until(() => G.Shown("PauseFrame(Clone)/bossWarn")));
			Assert.True(Until(() => G.Shown("DialogFrame(Clone)"), 300));
			Assert.Equal("Story_3_1", G.H.Find("DialogFrame(Clone)/trRightDialog/rightDialogText_UIlocalize").GetComponent<UILocalize>().key);
			Story();
			Assert.True(Until(() => Gm.bossDead));
			// the run ends (the hero's last words first): the end request, the win screen
			Assert.True(Until(() => { Story(); return G.Shown("GameEndFrame(Clone)/trOnceMore"); }));
			int score = Read(p, x => x.Copies[3].Scores[1]);
			Assert.Equal(score.ToString(), G.Label("GameEndFrame(Clone)/resultSocre_UIlabel"));
			Assert.Equal("10", G.Label("GameEndFrame(Clone)/playerExp_UIlabel"));
			Assert.True(G.Shown("GameEndFrame(Clone)/trStars0"));
			Assert.Contains("Equip 3001", G.H.Find("GameEndFrame(Clone)/dropItemTable_UItable").GetComponentsInChildren<UILabel>().Select(l => l.text));
			Assert.Equal((1, (string)null), Read(p, x => (x.Copies[3].Runs, x.Run?.Uuid)));
			Assert.True(Read(p, x => x.GetBank(2)) >= gold + 50);	// the boss's gold
			Assert.Equal(1, CopyInfo.Instance().copyInfoDic[3].stars);
			// once more: back in the town on the stage's detail
			G.Click("GameEndFrame(Clone)/trOnceMore");
			Settle();
			Assert.Equal("MainFrame", G.Scene);
			Assert.Equal("4", G.Label(Detail + "currentTimes_UIlabel"));
		}

		[Fact]
		public void AWinThatLevelsUpShowsThePopupAndBackLeadsToTheMap()
		{
			var p = Battle(1, x => { x.Copies.Clear(); x.Exp = 2395; }, 101);
			// the floating buff of stage 1 comes past 20
			Assert.True(Until(() => MyScene.self.moveBuffs.Count > 0, 600));
			Assert.True(Until(() => G.Shown("GameEndFrame(Clone)/trComeBack")));
			Assert.Equal("11", G.Label("GameEndFrame(Clone)/playerLevel_UIlabel"));
			Assert.True(Until(() => G.Shown("FramePlayerLevelUp(Clone)"), 120));
			Assert.Equal("10", G.Label("FramePlayerLevelUp(Clone)/_lbPre0"));
			Assert.Equal("11", G.Label("FramePlayerLevelUp(Clone)/_lbAfter0"));
			Assert.Equal((11, 5), Read(p, x => (x.Level, x.Exp)));
			Assert.Equal(11, PlayerInfo.Instance().playerLevel);
			G.Click("FramePlayerLevelUp(Clone)/OnBnClickClose");
			G.Click("GameEndFrame(Clone)/trComeBack");
			Settle();
			Assert.True(G.Shown("Stage1/2/BossEnemyIcon"));
		}

		[Fact]
		public void LoseScreenTheFailedRunAndBack()
		{
			var p = Battle(6, null, 101);
			Hero.myRunhealth.ApplyDamageCrude(Hero.myRunhealth.totalHealth, true);
			Assert.True(Until(() => G.Shown("GameLoseFrame(Clone)/trComeBack"), 300));
			Assert.Equal("0", G.Label("GameLoseFrame(Clone)/resultSocre_UIlabel"));
			// the failed run's request ends the server's run; no run is counted
			Assert.Equal(((string)null, 0), Read(p, x => (x.Run?.Uuid, x.Copies[6].Runs)));
			G.Click("GameLoseFrame(Clone)/trComeBack");
			Settle();
			Assert.Equal("MainFrame", G.Scene);
			Assert.True(G.Shown("Stage1/6/BossEnemyIcon"));
		}

		[Fact]
		public void PauseResumeRestartAndQuit()
		{
			var p = Battle(6, null, 101);
			G.Click("BattleFrame(Clone)/OnClickPauseBtn");
			Assert.Equal(GameState.pause, Gm.state);
			Assert.Equal(0, Time.timeScale);
			float x0 = Hero.transform.position.x;
			Frames(30);
			Assert.Equal(x0, Hero.transform.position.x);
			// resume: the countdown 3, 2, 1, then the run goes on
			G.Click("PauseFrame(Clone)/cancelPauseBt");
			Assert.True(G.Shown("PauseFrame(Clone)/label3"));
			Assert.True(Until(() => Gm.state == GameState.run, 120));
			Frames(10);
			Assert.True(Hero.transform.position.x > x0);
			// restart: the run is dropped, the stage's detail comes back to enter again
			G.Click("BattleFrame(Clone)/OnClickPauseBtn");
			G.Click("PauseFrame(Clone)/restartBt");
			Settle();
			Assert.Equal("MainFrame", G.Scene);
			Assert.True(G.Shown(Detail + "OnBnClickPlay"));
			Assert.Null(Read(p, x => x.Run));
			G.Click(Detail + "OnBnClickPlay");
			Settle();
			Assert.Equal("game", G.Scene);
			Assert.True(Until(() => Gm.state == GameState.run, 120));
			// quit: back on the stage map
			G.Click("BattleFrame(Clone)/OnClickPauseBtn");
			G.Click("PauseFrame(Clone)/exitToUIBt");
			Settle();
			Assert.True(G.Shown("Stage1/6/BossEnemyIcon"));
			Assert.Null(Read(p, x => x.Run));
		}
	
		static QTETouch[] Touches() { return G.Shown("QTEFrame(Clone)") ? G.H.Find("QTEFrame(Clone)").GetComponentsInChildren<QTETouch>() : new QTETouch[0]; }

		static void TapAll() { foreach (QTETouch t in Touches()) G.Click(GameHost.GameHost.PathOf(t.gameObject)); }

		[Fact]
		public void QteBossTouchesStrikeBackAndWin()
		{
			Battle(4, null, 101);
			// the stone giant comes up from behind and attacks: targets to tap, in slow motion
			Assert.True(Until(() => Touches().Length > 0, 3000));
			Assert.True(Time.timeScale < 1);
			float hp = Hero.myRunhealth.curHealth;
			Assert.True(Until(() => { TapAll(); return Touches().Length == 0 && Time.timeScale >= 1; }, 120));
			Assert.Equal(hp, Hero.myRunhealth.curHealth);
			// its energy full, the hero strikes back: each target tapped hurts it
			var boss = GameHost.GameHost.Active().Select(kv => kv.Value.GetComponent("QTEBoss")).First(c => c != null).GetComponentsInChildren<RunHealth>(true)[0];
			Assert.True(Until(() => Touches().Length > 0, 600));
			Assert.True(Until(() => { TapAll(); return boss.curHealth < boss.totalHealth; }, 120));
			Assert.True(Until(() => { TapAll(); return Gm.bossDead; }, 600));
			Assert.True(Until(() => G.Shown("GameEndFrame(Clone)/trComeBack")));
		}
	
		[Fact]
		public void AHoleInTheRoadCostsLifeAndPutsTheHeroBack()
		{
			Battle(1001, null, 101);
			RunHealth life = Hero.myRunhealth;
			float first = 0;
			life._event._eventOnHurt += (off, left, total, skill) => { if (first == 0 && skill == 0) first = off; };
			// the elite road's second piece has a hole: the hero falls in and loses 3% of his life (no skill: not a shot)
			Assert.True(Until(() => Hero.transform.position.y < -1, 300));
			Assert.True(Until(() => first > 0, 120));
			Assert.Equal(life.totalHealth * 0.03f, first, 3);
			Assert.True(Until(() => Hero.character.isGrounded && Hero.transform.position.y > -0.1f, 120));
			Assert.True(Hero.transform.position.x > 22);
		}
	}
}
