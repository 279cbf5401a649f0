/*
 * Drives the game's building screens by clicks on the shared test host and checks their labels,
 * the client's singletons and the server's copy of the player. Each test builds a fresh role with
 * Role, which edits the server-side player under the state lock and then logs in again so the
 * client loads the edited values. Do wraps a click with the waits and frames that the replies and
 * deferred loads need. Every read of the server's player takes the same lock that Role writes
 * under.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The buildings: resource creator, storage, time building, workshop, their level-up popup and the resource detail.</summary>
	public class BuildingTests
	{
		/// <summary>
		/// Paths run from a cloned frame's root down to a child; a final part that names a handler
		/// is clicked, and a suffix such as [1] picks a later sibling of the same name.
		/// </summary>
		const string Res = "FrameBuildingResCreator(Clone)/", Store = "FrameBuildingStorage(Clone)/", Time = "FrameBuidingUpgrade(Clone)/";
		const string Shop = "MakeItemBuildingFrame(Clone)/", Popup = "FrameBuildingLeveUpInfo(Clone)/";
		const string Lines = Res + "_lstResContainer/_grid/_prefabResListLine", Total = Res + "_lstTotalStatContainer/_lstGrid/_prefabLine";


		/// <summary>A new role at level 5 with the building materials and 100 crystal and iron, set up on the server, then logged in again.</summary>
		static GameServer.Player Role(Action<GameServer.Player> setup = null)
		{
			// NewRole registers an account, creates its role and leaves it in the town.
			string name = G.NewRole();
			var st = G.H.Server.State;
			GameServer.Player p;
			// The server state is locked while the player is edited, and the same lock guards
			// every later read of it.
			lock (st)
			{
				p = st.FindPlayerByLoginId(st.FindAccount(name).LoginId);
				p.Level = 5;
				// Bank slot 6 is the crystal and slot 7 the iron that the tests below check.
				p.Bank[6] = p.Bank[7] = 100;
				p.Items[8001] = 10;
				p.Items[8002] = p.Items[8003] = 5;
				// The test's own edits run last, so they can override the defaults above, as
				// Items.Clear does in the refusal test.
				setup?.Invoke(p);
			}
			// The second login makes the client load the edited player, using the password NewRole
			// registered with.
			G.ToTown(name, "secret1");
			return p;
		}

		/// <summary>Clicks and lets the replies and the frames' deferred loads (Invoke after a frame) run.</summary>
		static void Do(string button)
		{
			G.Click(button);
			G.Wait();
			// Three frames let the frames' deferred loads run, and the second Wait takes the
			// replies those loads send.
			G.H.Frames(3);
			G.Wait();
		}

		[Fact]
		public void ResCreatorShowsRobotsAndOutput()
		{
			// 1300 s is two full 600 s turns with 100 s left over, so two robots on crystal have
			// made two turns.
			Role(p => { p.Robots[6] = 2; p.PassTime(1300); });
			Do("OnClickShowBuildingResCreator");
			Assert.Equal("等级1", G.Label(Res + "_lbLev"));
			Assert.Equal("8小时", G.Label(Res + "_lbTimeTotal"));
			// Two of the five robots are assigned, which leaves 3 free.
			Assert.Equal("3/5", G.Label(Res + "_lstResContainer/_lbPointCount"));
			Assert.Equal(new[] { "Crystal", "2", "Iron", "0" }, new[] { Lines + "/_lbName", Lines + "/_lbCount", Lines + "[1]/_lbName", Lines + "[1]/_lbCount" }.Select(G.Label));
			// a turn's output, and the two turns of 600 s made since the last harvest
			Assert.Equal("+20", G.Label(Res + "_lstTurnStatContainer/_lstGrid/6_PrefabLine/_lbCount"));
			Assert.Equal("+40", G.Label(Total + "/_lbCount"));
		}

		[Fact]
		public void ReassignRobotsSettlesTheOldSplit()
		{
			// Two crystal robots, as in the test above, with two turns already made when the split
			// changes.
			var p = Role(p => { p.Robots[6] = 2; p.PassTime(1300); });
			Do("OnClickShowBuildingResCreator");
			G.Click(Lines + "[1]/OnClickAdd");
			G.Click(Lines + "[1]/OnClickAdd");
			G.H.Frames(1);
			Assert.Equal("2", G.Label(Lines + "[1]/_lbCount"));
			// Both added robots come from the free pool, so 3 drops to 1 before anything is
			// confirmed.
			Assert.Equal("1/5", G.Label(Res + "_lstResContainer/_lbPointCount"));
			Assert.Equal("+20", G.Label(Res + "_lstTurnStatContainer/_lstGrid/7_PrefabLine/_lbCount"));
			Do(Res + "OnClickRobotPointOK");
			Assert.Equal(2, Building_ResCreatorMgr.Instance.ResMapRobot[BankItemID.Iron]);
			Assert.Equal("+20", G.Label(Res + "_lstTurnStatContainer/_lstGrid/7_PrefabLine/_lbCount"));
			// Confirming banks the old split's two turns of 20 crystal, so 100 rises to 140.
			Assert.Equal(140, BankInfo.Instance().Crystal.value);
			lock (G.H.Server.State)
			{
				Assert.Equal(new Dictionary<int, int> { { 6, 2 }, { 7, 2 } }, p.Robots);
				Assert.Equal(140, p.GetBank(6));
			}
		}

		[Fact]
		public void HarvestAddsWhatTheRobotsMade()
		{
			// One iron robot makes 10 a turn, so two turns give 100 + 20 = 120 iron, while two
			// crystal robots give 40.
			var p = Role(p => { p.Robots[6] = 2; p.Robots[7] = 1; p.PassTime(1300); });
			Do("OnClickShowBuildingResCreator");
			Do(Res + "OnClickWindUp");
			Assert.Equal("获得Crystal×40", G.Message());
			Assert.Equal(new[] { 140, 120 }, new[] { BankInfo.Instance().Crystal.value, BankInfo.Instance().Iron.value });
			// After a harvest no output is pending, so the total list is hidden.
			Assert.False(G.Shown(Total));
			lock (G.H.Server.State) Assert.Equal(new long[] { 140, 120 }, new[] { p.GetBank(6), p.GetBank(7) });
		}

		[Fact]
		public void UpgradeResCreatorShowsThePopup()
		{
			var p = Role();
			Do("OnClickShowBuildingResCreator");
			Assert.Equal("Brick", G.Label(Res + "item0/itemName_UIlabel"));
			Do(Res + "OnClickLevelUp");
			Assert.Equal(new[] { "1", "2", "5", "8" }, new[] { "previousLevel_UIlabel", "currentLevel_UIlabel", "_resCreator/_lbPreRobotCount", "_resCreator/_lbCurRobotCount" }.Select(l => G.Label(Popup + l)));
			Assert.Equal("等级2", G.Label(Res + "_lbLev"));
			Assert.Equal("8/8", G.Label(Res + "_lstResContainer/_lbPointCount"));
			Assert.Equal(8, TreasureInfo.Instance().GetItemCount(8001));
			// The upgrade takes 2 of item 8001 (10 to 8) and 1 of item 8002 (5 to 4).
			lock (G.H.Server.State) Assert.Equal((2, 8, 4), (p.Buildings.ResCreator, p.Items[8001], p.Items[8002]));
		}

		[Fact]
		public void StorageShowsStockAndUpgrades()
		{
			var p = Role();
			Do("OnClickShowBuildingStorage");
			// The stock of 260 is 60 energy crystal plus 100 crystal plus 100 iron.
			Assert.Equal(new[] { "260", "1000", "3000" }, new[] { "_lbCurCount", "_lbUpperLimitCount", "_lbNextLimitCount" }.Select(l => G.Label(Store + l)));
			Assert.Equal(new[] { "Energy Crystal", "60", "Iron", "100" }, new[] { "/_lbName", "/_lbCount", "[2]/_lbName", "[2]/_lbCount" }.Select(l => G.Label(Store + "_lstStorage/comGrid/_prefabItem" + l)));
			Do(Store + "OnBnClickLevelUp");
			Assert.Equal(new[] { "1000", "3000", "2" }, new[] { "_storage/_lbPreLimitUp", "_storage/_lbCurLimitUp", "currentLevel_UIlabel" }.Select(l => G.Label(Popup + l)));
			Assert.Equal("6000", G.Label(Store + "_lbNextLimitCount"));
			// The storage upgrade costs one 8001, which leaves 9.
			lock (G.H.Server.State) Assert.Equal((2, 9), (p.Buildings.Warehouse, p.Items[8001]));
		}

		[Fact]
		public void TimeBuildingShowsAndUpgradesItsSpeedTypes()
		{
			var p = Role();
			Do("OnClickShowBuildingUpgrade");
			Assert.Equal(new[] { "生产加速", "每600秒获得一次资源", "每480秒获得一次资源", "最大生产", "最多可生产8小时" },
				new[] { "_items0/_lbTitleName", "_items0/_lbCurContent", "_items0/_lbNextContent", "_items1/_lbTitleName", "_items1/_lbCurContent" }.Select(l => G.Label(Time + l)));
			Do(Time + "_items1/_btnUpgrade");
			Assert.Equal(new[] { "最大生产", "8", "10" }, new[] { "_lbTitle", "_lbPreValue", "_lbCurValue" }.Select(l => G.Label(Popup + "_speed/" + l)));
			Assert.Equal("Lv.2", G.Label(Time + "_items1/_lbLev"));
			// Only the max-duration type is upgraded, from 8 to 10 hours, so GenLevel stays 1 and
			// 8002 drops from 5 to 3.
			Assert.Equal(10, Building_Upgrade.Instance.GetCurValue(BuildingUpgradeType.MaxDuration));
			lock (G.H.Server.State) Assert.Equal((1, 2, 3), (p.Buildings.GenLevel, p.Buildings.MaxTimeLevel, p.Items[8002]));
		}

		[Fact]
		public void WorkshopListsRecipesMakesAndUpgrades()
		{
			var p = Role();
			Do("OnClickShowResourceBtn");
			Assert.Equal(new[] { "Equip 3006", "Equip 3005" }, new[] { "recipe0", "recipe1" }.Select(c => G.Label(Shop + "betterGrid/" + c + "/makeItemName_UIlabel")));
			Do(Shop + "betterGrid/recipe1/OnClickMakeItem");
			Assert.Equal("[64fa00]Equip 3005[-]制作成功", G.Message());
			Assert.Equal(1, TreasureInfo.Instance().GetItemCount(3005));
			// Equip 3005 costs 20 iron (100 to 80) and 500 gold (5000 to 4500).
			Assert.Equal((80, 4500), (BankInfo.Instance().Iron.value, BankInfo.Instance().Gold.value));
			Do(Shop + "OnClickUpGradeBtn");
			Assert.Equal("Equip 3004", G.Label(Popup + "_makeitem/ItemGrid_UIgrid/SingleItem/itemName_UIlabel"));
			Assert.Equal("等级2", G.Label(Shop + "buildLevel_UIlabel"));
			Assert.Equal("需要基地等级10", G.Label(Shop + "levelHint_UIlabel"));
			// The workshop upgrade takes another 2000 gold (4500 to 2500) and three 8001 (10 to
			// 7).
			lock (G.H.Server.State) Assert.Equal((2, 1, 80, 2500, 7), (p.Buildings.Workshop, p.Items[3005], p.GetBank(7), p.GetBank(2), p.Items[8001]));
		}

		[Fact]
		public void ResourceDetailLeadsToItsBuilding()
		{
			Role();
			Do("OnClickShowResourceBtn");
			Do(Shop + "RequireItemGrid_UIgrid/SingleItem/OnClickItem");
			// The recipe's first required item is gold, and 5000 is the new role's gold.
			Assert.Equal(new[] { "Gold", "Gold coins", "5000", "前往生产" }, new[] { "resourceName_UIlabel", "resourceDesc_UIlabel", "resourceValue_UIlabel", "btnText_UIlabel" }.Select(l => G.Label("ResourceDetailFrame(Clone)/" + l)));
			Do("ResourceDetailFrame(Clone)/OnClickGoUpgradeBtn");
			Assert.True(G.Shown("FrameBuildingResCreator(Clone)"));
			Assert.False(G.Shown("MakeItemBuildingFrame(Clone)"));
			Assert.False(G.Shown("ResourceDetailFrame(Clone)"));
		}

		[Fact]
		public void UpgradeOrMakeWithoutEnoughIsRefused()
		{
			// Clearing the items leaves nothing for any upgrade, and 5 iron is too little for
			// recipe1.
			var p = Role(p => { p.Items.Clear(); p.Bank[7] = 5; });
			Do("OnClickShowBuildingStorage");
			Assert.Equal("材料不足", G.Label(Store + "_lbLevUpInfo"));
			// H.Click is called directly because G.Click would assert that the click succeeded.
			Assert.False(G.H.Click(Store + "OnBnClickLevelUp"));	// the frame switches its button off
			Assert.Equal("等级1", G.Label(Store + "_lbLev"));
			Do(Store + "OnBnClickClose");
			Do("OnClickShowResourceBtn");
			// Button02 is the sprite the recipe's button shows when it cannot be made.
			Assert.Equal(("材料不足", "Button02"), (G.Label(Shop + "betterGrid/recipe1/btnText_UIlabel"), G.H.Find(Shop + "betterGrid/recipe1/btnSprite_UIsprite").GetComponent<UISprite>().spriteName));
			Do(Shop + "betterGrid/recipe1/OnClickMakeItem");
			Assert.Equal(0, TreasureInfo.Instance().GetItemCount(3005));
			lock (G.H.Server.State) Assert.Equal((1, 5, false), (p.Buildings.Warehouse, p.GetBank(7), p.Items.ContainsKey(3005)));
		}
		[Fact]
		public void OutputIsCappedByMaxDurationAndStorage()
		{
			// Twenty hours are capped at 8 hours, which is 48 turns of 50 crystal.
			var p = Role(p => { p.Robots[6] = 5; p.Bank[6] = 900; p.Bank[7] = 0; p.PassTime(20 * 3600); });
			Do("OnClickShowBuildingResCreator");
			Assert.Equal("+2400", G.Label(Total + "/_lbCount"));	// 8 hours of 600 s turns, 50 a turn
			Do(Res + "OnClickWindUp");
			// The warning is checked by its localization key, not by its shown text.
			Assert.Equal("超出仓库上限，多出的资源将丢失，是否继续？", G.H.Find("ChooseWarningFrame(Clone)/content_UIlocalize").GetComponent<UILocalize>().key);
			Do("ChooseWarningFrame(Clone)/OnClickConfirm");
			// the storage of 1000 holds the 60 energy crystals and 940 crystals
			Assert.Equal(940, BankInfo.Instance().Crystal.value);
			// Confirming keeps only what fits, so 940 of the 2400 are stored.
			lock (G.H.Server.State) Assert.Equal(940, p.GetBank(6));
		}

		[Fact]
		public void AResourceIsMadeOnlyWhenItsInputsAreThere()
		{
			// Level 3 is the top level, and two robots on fine steel (slot 10) need iron as their
			// input.
			var p = Role(p => { p.Buildings.ResCreator = 3; p.Robots[10] = 2; p.Bank[7] = 12; p.PassTime(1300); });
			Do("OnClickShowBuildingResCreator");
			Assert.Equal("资源生产器已是最高等级", G.Label(Res + "_lbMaxLevel"));
			// two turns: the first takes 8 of the 12 iron, the second finds 4
			Assert.Equal(new[] { "Fine Steel +4", "Iron -8" }, new[] { "", "[1]" }.Select(l => G.Label(Total + l + "/_lbName") + " " + G.Label(Total + l + "/_lbCount")).OrderBy(x => x));
			Do(Res + "OnClickWindUp");
			Assert.Equal((4, 4), (BankInfo.Instance().Iron.value, BankInfo.Instance().FineSteel.value));
			lock (G.H.Server.State) Assert.Equal((4L, 4L), (p.GetBank(7), p.GetBank(10)));
		}

		[Fact]
		public void ResCreatorRefusals()
		{
			var p = Role();
			Do("OnClickShowBuildingResCreator");
			// With no robots assigned the harvest is refused first.
			Do(Res + "OnClickWindUp");
			Assert.Equal("没有分配机器人", G.Message());
			G.Click(Lines + "/OnClickAdd");
			// One robot on crystal is confirmed, but the harvest comes at once, before a turn has
			// passed.
			Do(Res + "OnClickRobotPointOK");
			Do(Res + "OnClickWindUp");
			Assert.Equal("生产时间不足一个周期", G.Message());
			lock (G.H.Server.State) Assert.Equal(new Dictionary<int, int> { { 6, 1 } }, p.Robots);
		}
	}
}
