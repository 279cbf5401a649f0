using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The guide (GuideSequence rows, GuideManager, FrameMask), played by guide01, the seed's new player.</summary>
	public class GuideTests : IDisposable
	{
		static GameServer.Player Guide01 { get { return G.H.Server.State.FindPlayerByLoginId("100003"); } }
		static GuideManager M { get { return GuideManager.Instance; } }
		static IFrame Frame(ID_FRAME id) { IFrame f = CommonUIManager.Instance.GetFrame(id); return f != null && f.gameObject.activeInHierarchy ? f : null; }

		/// <summary>guide01 in the town, its guide at the server's step.</summary>
		static void ToTownAt(int step, int heroSoulStones = 20)
		{
			lock (G.H.Server.State)
			{
				Guide01.GuideStep = step;
				Guide01.Items[2101] = heroSoulStones;
			}
			G.ToTown("guide01", "123456");
		}

		/// <summary>Frames until the guide reaches the sequence row (listeners poll every 0.3 s).</summary>
		static void Until(int seqId)
		{
			for (int i = 0; i < 200 && M.GetCurRunSeqId != seqId; i++) G.H.Frames(1);
			Assert.Equal(seqId, M.GetCurRunSeqId);
		}

		/// <summary>The mask's hole sits on the widget of the target.</summary>
		static void AssertMaskOn(string target)
		{
			var mask = (FrameMask)Frame(ID_FRAME.ID_FRAMEMASK);
			Assert.NotNull(mask);
			Assert.Equal(G.H.Find(target).GetComponentInChildren<UIWidget>().transform.position, mask._maskElem._hollow.transform.position);
		}

		/// <summary>The welcome dialog, two lines; the game stands still until it ends.</summary>
		static void Welcome()
		{
			Until(1001);
			var d = (DialogFrame)Frame(ID_FRAME.ID_DIALOG);
			Assert.Equal("guide_welcome", d.leftDialogText_UIlocalize.key);
			Assert.Equal(0f, Time.timeScale);
			G.Click("DialogFrame(Clone)/OnClickNextDialog");
			Assert.Equal("guide_bag", d.rightDialogText_UIlocalize.key);
			G.Click("DialogFrame(Clone)/OnClickNextDialog");
			Assert.Null(Frame(ID_FRAME.ID_DIALOG));
			Assert.Equal(1f, Time.timeScale);
			Until(1004);	// player info (level >= 1) passed; the mask on the bag button, skip offered
			AssertMaskOn("commonFrame/OnClickShowBagFrame");
		}

		/// <summary>From the town to hero 101's detail, through the list.</summary>
		static void OpenHero101()
		{
			G.Click("commonFrame/ClickshowCharInterface");
			G.Wait();
			string name = GameHost.GameHost.Active().First(kv => kv.Key.StartsWith("UI Root") && kv.Key.Contains("/heroItemsList/") && kv.Key.EndsWith("/heroName_UIlabel") && kv.Value.GetComponent<UILabel>().text == "Hero 101").Key;
			G.Click(name.Substring(0, name.Length - "heroName_UIlabel".Length) + "OnClickEvent");
			G.Wait();
		}

		public void Dispose()
		{
			Time.timeScale = 1;	// a dialog left open must not stop the next test's clock
		}

		[Fact]
		public void NewPlayerGuideRunsFromTheLoginStep()
		{
			G.ToLogin();
			ToTownAt(0);	// 0: never started, read as step 1
			Assert.Equal(1, M.GetCurRunStep);
			Welcome();
			Assert.True(((FrameMask)Frame(ID_FRAME.ID_FRAMEMASK))._lbSkip.gameObject.activeSelf);
			G.Click("commonFrame/OnClickShowBagFrame");
			Assert.NotNull(Frame(ID_FRAME.ID_BAGFRAME));
			// the bag opened: the weapon tab, then the bag's weapon uid 2
			Until(1007);
			AssertMaskOn("BagFrame(Clone)/btnManager/OnClickWeaponBtn");
			Assert.False(((FrameMask)Frame(ID_FRAME.ID_FRAMEMASK))._lbSkip.gameObject.activeSelf);
			G.Click("BagFrame(Clone)/btnManager/OnClickWeaponBtn");
			Until(1009);
			string cell = GameHost.GameHost.PathOf(((BagFrame)Frame(ID_FRAME.ID_BAGFRAME)).weaponTable_UItalbe.GetComponentsInChildren<SingleItem_Bag>().Single(c => c.ItemId == 2).gameObject);
			AssertMaskOn(cell);
			G.Click(cell);
			// the action: the global mask for 1 s; then the 0.5 s timer ends the step, which goes to the server
			Until(1011);
			Assert.True(CommonUIManager.Instance.commonFrame.GlobalMask._trsMask.gameObject.activeSelf);
			Until(2001);
			G.Wait();
			Assert.Equal(2, Guide01.GuideStep);
			Assert.Equal(2, M.GetCurRunStep);
			AssertMaskOn("commonFrame/ClickshowCharInterface");
		}

		[Fact]
		public void SkippingAStepSendsItAndTheNextLoginStartsAfterIt()
		{
			ToTownAt(1);
			Welcome();
			G.Click("FrameMask(Clone)/OnBnClickSkip");
			G.Wait();
			Assert.Equal(2, Guide01.GuideStep);
			Assert.Equal(2, M.GetCurRunStep);
			G.ToTown("guide01", "123456");
			Assert.Equal(2, M.GetCurRunStep);
			Until(2001);
			AssertMaskOn("commonFrame/ClickshowCharInterface");
			Assert.Null(Frame(ID_FRAME.ID_DIALOG));
		}

		[Fact]
		public void ClickOutsideTheMaskTargetIsIgnored()
		{
			ToTownAt(1);
			Welcome();
			G.Click("FrameMask(Clone)/_maskElem/OnBnClickEventCutOut");	// the mask around the hole
			G.H.Frames(30);
			Assert.Equal(1004, M.GetCurRunSeqId);
			Assert.NotNull(Frame(ID_FRAME.ID_FRAMEMASK));
			Assert.Equal(1, Guide01.GuideStep);
		}

		[Fact]
		public void HeroAndPetStepsPassOnEnoughSoulStones()
		{
			ToTownAt(2);
			Until(2001);
			OpenHero101();
			// 20 soul stones, 20 needed for the second star: the hero listener passes, a dialog, the star-up tab masked
			Until(2004);
			Assert.Equal("guide_hero_star_up", ((DialogFrame)Frame(ID_FRAME.ID_DIALOG)).leftDialogText_UIlocalize.key);
			G.Click("DialogFrame(Clone)/OnClickNextDialog");
			Until(2006);
			AssertMaskOn("CharacterDetailFrame(Clone)/OnClickStarup");
			G.Click("CharacterDetailFrame(Clone)/OnClickStarup");
			Until(3001);
			Assert.Equal(3, Guide01.GuideStep);
			AssertMaskOn("commonFrame/OnBnClickPet");
			G.Click("commonFrame/OnBnClickPet");
			G.Wait();
			G.Click("FramePetList(Clone)/_lstPetItems/comGrid/_prefabItem/OnClickItem");
			G.Wait();
			// pet 201 on the grade frame, 20 soul stones for its second star
			Until(3004);
			G.Click("DialogFrame(Clone)/OnClickNextDialog");
			G.Wait();
			Assert.Equal(4, Guide01.GuideStep);
			Assert.Equal(4000, M.GetCurRunSeqId);	// step 4 waits for the town
		}

		[Fact]
		public void BossStepPausesTheRunForItsDialogAndEndsTheGuide()
		{
			lock (G.H.Server.State)
				for (int c = 1; c < 3; c++) { Guide01.Copies[c] = new GameServer.CopyRecord(); Guide01.Copies[c].Scores[1] = 150; }
			ToTownAt(4);
			Until(4001);
			AssertMaskOn("MainFrame(Clone)/StartGame");
			G.Click("MainFrame(Clone)/StartGame");
			G.Wait();
			G.Click("OnClickNormalBtn");
			G.Wait();
			G.Click("Stage1/3/BossEnemyIcon/OnClickChooseStage");
			G.Wait();
			G.Click("OnClickShowChooseHero");
			G.Wait();
			G.Click(GameHost.GameHost.PathOf(G.H.Find("allHero_UITable").GetComponentsInChildren<HeroIcon>().First(i => i.heroID == 101).gameObject) + "/OnClickHero");
			G.Click("OnClickStartGame");
			G.Wait();
			Assert.Equal("game", G.Scene);
			Assert.True(UICamera.Press(G.H.Find("FireCollider"), true));
			// the boss road: its story, read; the boss's alert ends the listener, the game pauses for the guide's dialog
			for (int i = 0; i < 3000 && M.GetCurRunSeqId == 4002; i++)
			{
				G.H.Frames(1);
				if (G.Shown("DialogFrame(Clone)/OnClickNextDialog")) G.Click("DialogFrame(Clone)/OnClickNextDialog");
			}
			Assert.Equal(GameState.pause, GameManager.self.state);
			Until(4004);
			Assert.Equal("guide_boss", ((DialogFrame)Frame(ID_FRAME.ID_DIALOG)).leftDialogText_UIlocalize.key);
			Assert.Equal(0f, Time.timeScale);
			G.Click("DialogFrame(Clone)/OnClickNextDialog");
			G.H.Frames(2);
			// the game plays on; the last step went to the server and the guide is over
			Assert.Equal(GameState.run, GameManager.self.state);
			Assert.Equal(1f, Time.timeScale);
			G.Wait();
			Assert.Equal(5, Guide01.GuideStep);
			Assert.True(M == null);
			G.ToTown("guide01", "123456");
			Assert.True(M == null);
		}

		[Fact]
		public void HeroStepWaitsForEnoughSoulStones()
		{
			ToTownAt(2, 19);
			Until(2001);
			OpenHero101();
			G.H.Frames(30);
			Assert.Equal(2003, M.GetCurRunSeqId);
			Assert.Null(Frame(ID_FRAME.ID_DIALOG));
		}

		[Fact]
		public void AStepWithoutRowsMeansTheGuideIsOver()
		{
			G.ToTown("demo01", "123456");	// 99
			Assert.True(M == null);	// destroyed, its table emptied
			Assert.Empty(GuideSequence.dic);
			G.NewRole();	// a new role starts at 99 too
			Assert.True(M == null);
			Assert.Null(Frame(ID_FRAME.ID_DIALOG));
		}

		/// <summary>Rows as the sequence hands them on: a boss-skill step waits for the skill, not the boss's alert; a destroy step whose row asks for the pool puts the object back in it.</summary>
		[Fact]
		public void ABossSkillStepWaitsForTheSkillAndADestroyStepPoolsWhenItsRowSaysSo()
		{
			G.ToLogin();
			int passed = 0;
			var boss = new GuideListener_BattleGround();
			boss.SetListenerData(boss.GenerateSeqData(new GuideSequence { nParam1 = (int)ListenerBattleGroundInfoCheckType.BossCastSkill, nParam2 = 2001, nParam3 = 7 })._tableParam, () => passed++).StartListener();
			GlobalDelegate.Instacne().Boss_Alert_End_Event(2001);
			Assert.Equal(0, passed);
			GlobalDelegate.Instacne().Boss_Cast_Skill_Event(2001, 7);
			Assert.Equal(1, passed);

			var pooled = new GameObject("GuidePooled");
			var destroy = new GuideListener_Action();
			destroy.SetListenerData(destroy.GenerateSeqData(new GuideSequence { nParam1 = (int)GuideListenerActionType.DestroyGameObject, nParam2 = 1, strParam1 = "GuidePooled" })._tableParam, () => passed++).StartListener();
			G.H.Frames(2);
			Assert.Equal(2, passed);
			Assert.True(pooled != null);
			Assert.False(pooled.activeSelf);
		}
	}
}
