using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The heroes' jobs, on a copy of the seed's keeper (level 10; heroes 101 level 5 and 102 level 3; hero 103 to summon).</summary>
	public class HeroTests
	{
		/// <summary>
		/// Path prefixes of the list and detail frame clones; appending a child's name gives the
		/// path that G.Click, G.Label and G.Shown take.
		/// </summary>
		const string List = "CharacterInterfaceFrame(Clone)/";
		const string Detail = "CharacterDetailFrame(Clone)/";

		static HeroInfo Heroes { get { return HeroInfo.Instance(); } }

		static void OpenList()
		{
			G.Click("commonFrame/ClickshowCharInterface");
			G.Wait();
		}

		/// <summary>The list's entry of the hero, as the list sorts them.</summary>
		static string Entry(string name)
		{
			// Searches every active object for a hero-name label under heroItemsList whose text
			// matches, so the list must already be open; First throws when no entry shows the
			// name. Dropping "heroName_UIlabel" leaves the entry's own path ending in a slash, to
			// which callers append children such as "OnClickEvent".
			string label = GameHost.GameHost.Active().First(kv => kv.Key.StartsWith("UI Root") && kv.Key.Contains("/heroItemsList/") && kv.Key.EndsWith("/heroName_UIlabel") && kv.Value.GetComponent<UILabel>().text == name).Key;
			return label.Substring(0, label.Length - "heroName_UIlabel".Length);
		}

		/// <summary>The hero's detail, on a tab (OnClickGeneral, OnClickWeapon...).</summary>
		static void OpenDetail(string name, string tab)
		{
			// Each click is followed by a wait: the detail frame has to exist before its tab can
			// be clicked.
			OpenList();
			G.Click(Entry(name) + "OnClickEvent");
			G.Wait();
			G.Click(Detail + tab);
			G.Wait();
		}

		static void Summon103()
		{
			OpenList();
			// Hero 103 is not owned yet, so clicking its entry brings up a confirm dialog instead
			// of the detail, and confirming it is what summons.
			G.Click(Entry("Hero 103") + "OnClickEvent");
			G.Wait();
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
		}

		[Fact]
		public void HeroListAndDraggingAHeroIntoTheTeam()
		{
			var p = Keep.Town();
			OpenList();
			// The count reads two of three, which fits heroes 101 and 102 owned and 103 shown by
			// its pieces (10/10), ready to summon.
			Assert.Equal("2 / 3", G.Label(List + "_lbHeroCount"));
			Assert.Equal("Lv.3", G.Label(Entry("Hero 102") + "heroLevel_UIlabel"));
			Assert.Equal("10/10", G.Label(Entry("Hero 103") + "currentPiece_UIlabel"));
			Assert.Equal("Hero 101", G.Label(List + "heroSlots0/_lbName"));
			// TrimEnd strips the slash that Entry adds, because Find needs the entry object itself
			// to drag it onto team slot 1.
			Assert.True(UICamera.DragAndDrop(G.H.Find(Entry("Hero 102").TrimEnd('/')), G.H.Find(List + "heroSlots1")));
			G.Wait();
			Assert.Equal("Hero 102", G.Label(List + "heroSlots1/_lbName"));
			// Three team slots, with 0 in the empty one; the client's list and the server's
			// BattleArray must agree.
			Assert.Equal(new[] { 101, 102, 0 }, Heroes.heroTeamIDList);
			Assert.Equal(new[] { 101, 102, 0 }, p.BattleArray);
		}

		[Fact]
		public void SummonAHeroFromSoulStones()
		{
			var p = Keep.Town();
			Summon103();
			Assert.Equal("Lv.1", G.Label(Entry("Hero 103") + "heroLevel_UIlabel"));
			Assert.Equal(1, Heroes.heroProperDic[103].level);
			// Summoning spends the soul stone item 2103, so the key disappears from the client's
			// soul stone table.
			Assert.False(TreasureInfo.Instance().soulStoneDic.ContainsKey(2103));
			Assert.NotNull(p.GetHero(103));
			// its skills come in the server's push, with their ids: the first three at level 1
			Assert.Equal(new[] { 10301, 10302, 10303, 0, 0 }, Heroes.heroProperDic[103].skillIDs.Select(id => Heroes.heroProperDic[103].skillsInfo[id]._nSkillOnlyId));
		}

		[Fact]
		public void LevelUp()
		{
			var p = Keep.Town();
			OpenDetail("Hero 102", "OnClickGeneral");
			// With the keeper's 50000 gold, the 160-gold level-up from 3 to 4 leaves 49840, as
			// asserted below.
			Assert.Equal("160", G.Label(Detail + "general/heroLevelCost_UIlabel"));
			Assert.Equal("攻击", G.Label(Detail + "general/_lstAttrs/comGrid/_prefabAttrLine[6]/_lbName"));
			G.Click(Detail + "general/OnClickHeroLevelup");
			G.Wait();
			Assert.Equal("4", G.Label(Detail + "general/heroLevel_UIlabel"));
			Assert.Equal("49840", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.Equal(4, p.GetHero(102).Level);
			// at the last hero only the left arrow shows; it steps back to the first, Hero 101 (level 5)
			Assert.False(G.Shown("OnClickRightBtn"));
			G.Click(Detail + "trLeftBtn/OnClickShowLeftBtn");
			Assert.Equal("5", G.Label(Detail + "general/heroLevel_UIlabel"));
			Assert.False(G.Shown("OnClickShowLeftBtn"));
		}

		[Fact]
		public void EquipTheRankUpItemsThenRankUp()
		{
			var p = Keep.Town();
			OpenDetail("Hero 101", "OnClickRankup");
			// The rank-up button stays hidden until the suit slots are filled.
			Assert.False(G.Shown(Detail + "rankup/_btnRankUp"));
			G.Click(Detail + "rankup/OnClickOneBtnEquipBtn");
			G.Wait();
			// The one-click equip fills the six slots in order from the bag; item 3005 is used up,
			// so its count drops to 0.
			Assert.Equal(new[] { 3001, 3002, 3003, 3004, 3005, 3006 }, Heroes.heroProperDic[101].heroSuitList);
			Assert.Equal(0, TreasureInfo.Instance().GetItemCount(3005));
			Assert.True(G.Shown(Detail + "rankup/_btnRankUp"));
			G.Click(Detail + "rankup/OnClickRankUpBtn");
			G.Wait();
			Assert.Equal(2, Heroes.heroProperDic[101].rank);
			// Ranking up consumes the equipped items, which resets every suit slot to 0.
			Assert.All(Heroes.heroProperDic[101].heroSuitList, id => Assert.Equal(0, id));
			Assert.Equal(2, p.GetHero(101).Rank);
			Assert.True(G.Shown(Detail + "display/_effectPos_RankUp/Advanced"));
		}

		[Fact]
		public void StarUp()
		{
			var p = Keep.Town();
			OpenDetail("Hero 101", "OnClickStarup");
			// The second star costs 20 soul stones and 1000 gold. After it the stock reads 80 (100
			// - 20), the next star costs 2000, and gold is 50000 - 1000 = 49000.
			Assert.Equal("20", G.Label(Detail + "starup/_itemNeedCount"));
			Assert.Equal("1000", G.Label(Detail + "starup/_lbConsumeContent"));
			G.Click(Detail + "starup/OnClickStarUpBtn");
			G.Wait();
			Assert.Equal(2, Heroes.heroProperDic[101].star);
			Assert.Equal("80", G.Label(Detail + "starup/_itemCurCount"));
			Assert.Equal("2000", G.Label(Detail + "starup/_lbConsumeContent"));
			Assert.Equal(49000, Keep.Gold);
			Assert.Equal(2, p.GetHero(101).Star);
		}

		[Fact]
		public void SkillUpgradeAndASkillLearnedByAPush()
		{
			var p = Keep.Town();
			OpenDetail("Hero 101", "OnClickSkills");
			G.Click(Detail + "skills/normalSkills0/OnClickLevelup");
			G.Wait();
			Assert.Equal("Lv. 2", G.Label(Detail + "skills/normalSkills0/skillLevel"));
			// The upgrade to level 2 cost 100 gold (50000 to 49900), and 150 is the price of the
			// next one.
			Assert.Equal("150", G.Label(Detail + "skills/normalSkills0/skillLevelupCost_UIlabel"));
			Assert.Equal(49900, Keep.Gold);
			Assert.Equal(2, p.GetHero(101).Skills.Find(k => k.Id == 10101).Level);
			// hero 103's fourth skill opens at level 2: the level-up brings it
			G.Click(Detail + "OnClickBackBtn");
			G.Wait();
			Summon103();
			G.Click(Entry("Hero 103") + "OnClickEvent");
			G.Wait();
			// Hero 103 is at level 1 right after its summon, so its fourth skill slot shows
			// locked.
			Assert.True(G.Shown(Detail + "skills/normalSkills3/trLocked"));
			G.Click(Detail + "OnClickGeneral");
			G.Wait();
			G.Click(Detail + "general/OnClickHeroLevelup");
			G.Wait();
			// The level-up to 2 has the server push skill 10304, which then shows unlocked at
			// level 1 on the skills tab.
			Assert.Equal(10304, Heroes.heroProperDic[103].skillsInfo[10304]._nSkillOnlyId);
			G.Click(Detail + "OnClickSkills");
			G.Wait();
			Assert.Equal("Lv. 1", G.Label(Detail + "skills/normalSkills3/skillLevel"));
			Assert.True(G.Shown(Detail + "skills/normalSkills3/trUnLocked"));
		}

		[Fact]
		public void WeaponLevelUpEquipAndTakeOff()
		{
			var p = Keep.Town();
			OpenDetail("Hero 101", "OnClickWeapon");
			Assert.Equal("3 / 30", G.Label(Detail + "weapon/weaponLevel_UIlabel"));
			// The weapon level-up from 3 to 4 costs 160 gold: 50000 - 160 = 49840.
			G.Click(Detail + "weapon/OnClickLevelupBtn");
			G.Wait();
			Assert.Equal("4 / 30", G.Label(Detail + "weapon/weaponLevel_UIlabel"));
			Assert.Equal(49840, Keep.Gold);
			G.Click(Detail + "weapon/OnClickChangeWeaponBtn");
			G.Wait();
			// the list holds the type-1 weapons: the rank-3 one first
			Assert.Equal("Weapon 5003", G.Label("weaponGrid/singleChooseWeapon/weaponName_UIlabel"));
			G.Click("weaponGrid/singleChooseWeapon/OnClickChooseWeapon");
			G.Wait();
			Assert.Equal("Weapon 5003", G.Label(Detail + "weapon/weaponName_UIlabel"));
			// Equipping Weapon 5003 (uid 3) releases uid 1, so only one weapon carries owner 101
			// at a time.
			Assert.Equal(0, WeaponInfo.Instance().weaponInfoDic[1].weaponOwner);
			Assert.Equal(101, WeaponInfo.Instance().weaponInfoDic[3].weaponOwner);
			G.Click(Detail + "weapon/OnClickUnEquipWeapon");
			G.Wait();
			Assert.True(G.Shown(Detail + "weapon/_trNoEquiped"));
			Assert.Equal(0, Heroes.heroProperDic[101].weaponUniID);
			// After the take-off no weapon on the server has a hero, and uid 1 keeps the level it
			// gained earlier.
			Assert.All(p.Weapons, w => Assert.Equal(0, w.HeroId));
			Assert.Equal(4, p.Weapons.Find(w => w.Uid == 1).Level);
		}

		[Fact]
		public void WidgetLevelUpAndEquip()
		{
			var p = Keep.Town();
			OpenDetail("Hero 101", "OnClickWidget");
			Assert.True(G.Shown(Detail + "widget/_trNoEquiped"));
			G.Click(Detail + "widget/OnClickChangewidgetBtn");
			G.Wait();
			// The "[1]" index picks the second singleChoosewidget sibling in the grid.
			Assert.Equal("Widget 6001", G.Label("widgetGrid/singleChoosewidget[1]/widgetName_UIlabel"));
			G.Click("widgetGrid/singleChoosewidget[1]/OnClickChoosewidget");
			G.Wait();
			Assert.Equal("2 / 30", G.Label(Detail + "widget/widgetLevel_UIlabel"));
			// The widget level-up from 2 to 3 costs 140 gold, leaving 49860.
			G.Click(Detail + "widget/OnClickLevelupBtn");
			G.Wait();
			Assert.Equal("3 / 30", G.Label(Detail + "widget/widgetLevel_UIlabel"));
			Assert.Equal(49860, Keep.Gold);
			Assert.Equal(101, p.Widgets.Find(w => w.Uid == 1).HeroId);
			Assert.Equal(3, p.Widgets.Find(w => w.Uid == 1).Level);
		}

		[Fact]
		public void GiveAHeroAPetAndTakeItBack()
		{
			var p = Keep.Town();
			OpenDetail("Hero 102", "OnClickGeneral");
			Assert.True(G.Shown(Detail + "general/trUnEquipPet"));
			G.Click(Detail + "general/OnClickEquipPet");
			G.Wait();
			// The pet grid's choose handler keeps the name OnClickChooseWeapon.
			G.Click("petGrid/singleChoosePet/OnClickChooseWeapon");
			G.Wait();
			Assert.Equal("Pet 201", G.Label(Detail + "general/petName_UIlabel"));
			Assert.True(G.Shown(Detail + "general/trEquipPet"));
			Assert.Equal(201, Heroes.heroProperDic[102].petID);
			Assert.Equal(102, p.Pets[0].HeroId);
			G.Click(Detail + "general/OnClickUnEquipPet");
			G.Wait();
			Assert.True(G.Shown(Detail + "general/trUnEquipPet"));
			Assert.Equal(0, Heroes.heroProperDic[102].petID);
			Assert.Equal(0, p.Pets[0].HeroId);
		}

		[Fact]
		public void TheHerosDisplay()
		{
			Keep.Town();
			OpenDetail("Hero 102", "OnClickGeneral");
			Assert.Equal("Hero 102", G.Label(Detail + "display/heroName_UIlabel"));
			Assert.Equal("Type2", G.H.Find(Detail + "display/spType").GetComponent<UISprite>().spriteName);
			// the model: a placeholder of the hero's prefab; out of the team, the buttons to put it in
			Assert.True(G.Shown(Detail + "display/exhibit/Hero102(Clone)"));
			Assert.True(G.Shown(Detail + "display/trUnStageBtns"));
		}

		[Fact]
		public void LevelOrStarUpWithoutEnoughGoldOrSoulStonesIsRefused()
		{
			// 150 gold, a level-up of hero 102 costs 160: the screen offers to buy gold; sent all the same, the server refuses
			var p = Keep.Town(x => x.Bank[2] = 150);
			OpenDetail("Hero 102", "OnClickGeneral");
			G.Click(Detail + "general/OnClickHeroLevelup");
			G.Wait();
			Assert.Equal("tishi_jinbibugou_gobuy", G.H.Find("ChooseWarningFrame(Clone)/content_UIlocalize").GetComponent<UILocalize>().key);
			// Calling the request directly sends it past the client's gold check, so the server's
			// refusal is what is tested; the level stays 3 on both sides.
			Heroes.Seq_HeroLevelUp(102);
			G.Wait();
			Assert.Equal("金币不足", G.Message());
			Assert.Equal(3, Heroes.heroProperDic[102].level);
			Assert.Equal(3, p.GetHero(102).Level);
			// 5 soul stones, a star-up of hero 101 takes 20
			p = Keep.Town(x => x.Items[2101] = 5);
			OpenDetail("Hero 101", "OnClickStarup");
			G.Click(Detail + "starup/OnClickStarUpBtn");
			G.Wait();
			Assert.Equal("材料不足", G.Message());
			// The client refuses with its own message first; the direct call then gets the
			// server's refusal, and the 5 stones stay untouched.
			Heroes.HeroStarUp(101);
			G.Wait();
			Assert.Equal("道具不足", G.Message());
			Assert.Equal(1, Heroes.heroProperDic[101].star);
			Assert.Equal(5, Keep.Count(p, 2101));
		}

		[Fact]
		public void ANewRoleStartsWithItsHerosSkills()
		{
			// A new role is created on the server, so hero 101's five skill ids come from the
			// role's starting data rather than from any level-up.
			G.NewRole();
			var hero = Heroes.heroProperDic[101];
			Assert.Equal(new[] { 10101, 10102, 10103, 10104, 10105 }, hero.skillIDs.Select(id => hero.skillsInfo[id]._nSkillOnlyId));
		}
	}
}
