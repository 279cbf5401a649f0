using System;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>A player of its own for each test: a copy of the seed's keeper (items, heroes 101/102, pet, gear) under a new account.</summary>
	public static class Keep
	{
		/// <summary>
		/// IncludeFields makes the round trip below copy public fields as well as properties.
		/// </summary>
		static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>The copy's server-side state, changed by edit before the login; the game then enters the town.</summary>
		public static GameServer.Player Town(Action<GameServer.Player> edit = null)
		{
			var st = G.H.Server.State;
			string name = G.NewName();
			GameServer.Player p;
			// Cloning and registering both hold the state's lock, so no other player can be added
			// and take the Id chosen by Max before this one is in Players, and edit changes the
			// copy before it is listed.
			lock (st)
			{
				var seed = st.FindPlayerByLoginId("100011");
				// A JSON round trip gives a deep copy, so edits to p never reach the seed's lists.
				// If the seed login is missing, the copy is null and the next line throws.
				p = JsonSerializer.Deserialize<GameServer.Player>(JsonSerializer.Serialize(seed, Json), Json);
				// The new Id is one above the highest, so players with Ids 1 to 7 give 8 and Ids
				// stay unique.
				p.Id = st.Players.Max(x => x.Id) + 1;
				p.LoginId = st.AddAccount(name, "secret1").LoginId;
				p.Nick = name;
				edit?.Invoke(p);
				st.Players.Add(p);
			}
			G.ToTown(name, "secret1");
			return p;
		}

		/// <summary>
		/// Reads the server count under the same lock that Town takes.
		/// </summary>
		public static int Count(GameServer.Player p, int id) { lock (G.H.Server.State) return (int)GameServer.Bag.Count(p, id); }
		public static int Gold { get { return BankInfo.Instance().GetReourceValueByID(2); } }
	}

	/// <summary>The bag's jobs, clicked like a player against the server stand-in.</summary>
	public class BagTests
	{
		const string Bag = "BagFrame(Clone)/";

		/// <summary>
		/// With a tab, the handler of that name under btnManager is clicked as well, as in
		/// Open("OnClickConsumeBtn").
		/// </summary>
		static void Open(string tab = null)
		{
			G.Click("commonFrame/OnClickShowBagFrame");
			G.Wait();
			if (tab != null)
			{
				G.Click(Bag + "btnManager/" + tab);
				G.Wait();
			}
		}

		static void Pick(string elem, int cell)
		{
			// Weapons and widgets have their own tables and every other tab uses ItemTable. For
			// example, Pick("elem_weapon", 0) clicks
			// BagFrame(Clone)/elem_weapon/weaponTable/cell0/OnClickWeaponItem, and the handler has
			// that name on every tab.
			G.Click(Bag + elem + "/" + (elem == "elem_weapon" ? "weaponTable" : elem == "elem_widget" ? "widgetTable" : "ItemTable") + "/cell" + cell + "/OnClickWeaponItem");
			G.Wait();
		}

		static string Cell(string elem, string table, int cell) { return G.Label(Bag + elem + "/" + table + "/cell" + cell + "/itemCount_UIlabel"); }

		[Fact]
		public void BrowseTabsWithCountsAndDetails()
		{
			Keep.Town();
			Open();
			// equipment, highest id first: 3006 3005 3004 3003 3001 (two)
			Assert.Equal("2", Cell("elem_equipment", "ItemTable", 4));
			// The five equipment ids fill cells 0 to 4, so there is no sixth cell.
			Assert.False(G.Shown(Bag + "elem_equipment/ItemTable/cell5"));
			Pick("elem_equipment", 4);
			Assert.Equal("Equip 3001", G.Label(Bag + "elem_equipment/EquipDetail/itemName_UIlabel"));
			Assert.Equal("拥有2件", G.Label(Bag + "elem_equipment/EquipDetail/itemCount_UIlabel"));
			Assert.Equal("100", G.Label(Bag + "elem_equipment/EquipDetail/itemSellPrice_UIlabel"));
			G.Click(Bag + "btnManager/OnClickWeaponBtn");
			G.Wait();
			// the weapons in the bag, rank first (the one hero 101 wears is not there)
			Assert.Equal("Lv.2", Cell("elem_weapon", "weaponTable", 0));
			Assert.Equal("Equipment_Frame3", G.H.Find(Bag + "elem_weapon/weaponTable/cell0/itemFrame_UIsprite").GetComponent<UISprite>().spriteName);
			Assert.Equal("Lv.1", Cell("elem_weapon", "weaponTable", 1));
			Pick("elem_weapon", 0);
			Assert.Equal("Weapon 5003", G.Label(Bag + "elem_weapon/weaponDetail/weaponName_UIlabel"));
			G.Click(Bag + "btnManager/OnClickWidgetBtn");
			G.Wait();
			Assert.Equal("Lv.2", Cell("elem_widget", "widgetTable", 1));
			G.Click(Bag + "btnManager/OnClickSoulStoneBtn");
			G.Wait();
			Assert.Equal("100", Cell("elem_material", "ItemTable", 2));
			Pick("elem_material", 0);
			Assert.Equal("Hero 103 Soul Stone", G.Label(Bag + "elem_material/materialDetail/itemName_UIlabel"));
			Assert.Equal("拥有10件", G.Label(Bag + "elem_material/materialDetail/itemCount_UIlabel"));
			G.Click(Bag + "btnManager/OnClickConsumeBtn");
			G.Wait();
			// consumables: the blueprint (quality 2, highest id), then the fragments
			Assert.Equal(new[] { "1", "10", "20" }, new[] { 0, 1, 2 }.Select(i => Cell("elem_consume", "ItemTable", i)));
			Pick("elem_consume", 2);
			Assert.Equal("Weapon 5002 Fragment", G.Label(Bag + "elem_consume/pieceDetail/itemName_UIlabel"));
			Assert.Equal("拥有20件", G.Label(Bag + "elem_consume/pieceDetail/itemCount_UIlabel"));
		}

		[Fact]
		public void SellEquipmentChoosingTheQuantity()
		{
			var p = Keep.Town();
			Open();
			Pick("elem_equipment", 4);
			G.Click(Bag + "elem_equipment/OnClickSellWeaponBtn");
			G.Wait();
			G.Click("ItemChooseNumFrame(Clone)/OnBnClickMax");
			Assert.Equal("2", G.H.Find("ItemChooseNumFrame(Clone)/numInput_UIinput").GetComponent<UIInput>().value);
			G.Click("ItemChooseNumFrame(Clone)/OnClickConfirmBtn");
			G.Wait();
			// Two copies at the sell price of 100 shown in the detail: 50000 + 2 × 100 = 50200.
			// The check is made against both the bank data and the gold label.
			Assert.Equal(50200, Keep.Gold);
			Assert.Equal("50200", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.False(TreasureInfo.Instance().equipmentDic.ContainsKey(3001));
			Assert.Equal(0, Keep.Count(p, 3001));
			// Selling the whole stack removes 3001 from the table, so its cell no longer shows,
			// rather than showing 0.
			Assert.False(G.Shown(Bag + "elem_equipment/ItemTable/cell4"));
		}

		[Fact]
		public void SellingMoreThanHeldOrZeroIsRefused()
		{
			var p = Keep.Town();
			Open("OnClickSoulStoneBtn");
			Pick("elem_material", 1);
			G.Click(Bag + "elem_material/OnClickSellBtn");
			G.Wait();
			// the picker holds a typed quantity to what the player has: 5 soul stones of hero 102
			G.Type("ItemChooseNumFrame(Clone)/numInput_UIinput", "99");
			Assert.Equal("5", G.H.Find("ItemChooseNumFrame(Clone)/numInput_UIinput").GetComponent<UIInput>().value);
			// Zero is accepted by the picker but refused on confirm. The client dictionary, the
			// server count and the gold all stay as they were.
			G.Type("ItemChooseNumFrame(Clone)/numInput_UIinput", "0");
			G.Click("ItemChooseNumFrame(Clone)/OnClickConfirmBtn");
			G.Wait();
			Assert.Equal("数量为0或超出上限", G.Message());
			Assert.Equal(5, TreasureInfo.Instance().soulStoneDic[2102]);
			Assert.Equal(5, Keep.Count(p, 2102));
			Assert.Equal(50000, Keep.Gold);
		}

		[Fact]
		public void UseABlueprint()
		{
			var p = Keep.Town();
			Open("OnClickConsumeBtn");
			Pick("elem_consume", 0);
			Assert.Equal("Equip 3005 Blueprint", G.Label(Bag + "elem_consume/recipeDetail/recipeName_UIlabel"));
			G.Click(Bag + "elem_consume/useRecipeItem");
			G.Wait();
			Assert.StartsWith("学会制作", G.Message());
			Assert.True(MakeItemBuildingManager.Instance().CheckIsRecipeRemembered(3105));
			Assert.False(TreasureInfo.Instance().consumeDic.ContainsKey(4201));
			Assert.Contains(3105, p.Recipes);
			// With the one blueprint used up, its cell is gone and the stack of 10 moves up to
			// cell 0.
			Assert.Equal("10", Cell("elem_consume", "ItemTable", 0));
		}

		[Fact]
		public void CombinePiecesIntoAWeaponAndAWidget()
		{
			var p = Keep.Town();
			Open("OnClickConsumeBtn");
			Pick("elem_consume", 2);
			G.Click(Bag + "elem_consume/usePieceItem");
			G.Wait();
			Assert.Equal(10, TreasureInfo.Instance().consumeDic[4001]);
			Assert.Contains(WeaponInfo.Instance().weaponInfoDic.Values, w => w.weaponID == 5002 && w.weaponLevel == 1 && w.weaponOwner == 0);
			Pick("elem_consume", 1);
			G.Click(Bag + "elem_consume/usePieceItem");
			G.Wait();
			Assert.False(TreasureInfo.Instance().consumeDic.ContainsKey(4101));
			Assert.Contains(WidgetInfo.Instance().widgetInfoDic.Values, w => w.widgetID == 6002);
			// Each combine must show in both the client dictionaries and the server record p.
			Assert.Contains(p.Weapons, w => w.Id == 5002);
			Assert.Contains(p.Widgets, w => w.Id == 6002);
			G.Click(Bag + "btnManager/OnClickWeaponBtn");
			G.Wait();
			Assert.Equal("Equipment_Frame2", G.H.Find(Bag + "elem_weapon/weaponTable/cell1/itemFrame_UIsprite").GetComponent<UISprite>().spriteName);
		}

		[Fact]
		public void SellAWeaponWithTheRankWarningAndAWidget()
		{
			// The edit raises weapon Uid 3 to level 3 before login, so selling it goes through the
			// warning frame.
			var p = Keep.Town(p => p.Weapons.Find(w => w.Uid == 3).Level = 3);
			Open("OnClickWeaponBtn");
			Pick("elem_weapon", 0);
			G.Click(Bag + "elem_weapon/OnClickSellWeaponBtn");
			G.Wait();
			// rank 3: the price (60% of what its levels cost) asked first, as the server pays it
			Assert.Equal("432", G.Label("ChooseWarningResourceFrame(Clone)/content2_UIlabel"));
			Assert.Contains("Weapon 5003", G.Label("ChooseWarningResourceFrame(Clone)/content1_UIlabel"));
			G.Click("ChooseWarningResourceFrame(Clone)/OnClickConfirm");
			G.Wait();
			// The price from the warning is paid: 50000 + 432.
			Assert.Equal(50432, Keep.Gold);
			Assert.False(WeaponInfo.Instance().weaponInfoDic.ContainsKey(3));
			Assert.DoesNotContain(p.Weapons, w => w.Uid == 3);
			G.Click(Bag + "btnManager/OnClickWidgetBtn");
			G.Wait();
			Pick("elem_widget", 0);
			G.Click(Bag + "elem_widget/OnClickSellWidgetBtn");
			G.Wait();
			Assert.Equal("120", G.Label("ChooseWarningResourceFrame(Clone)/content2_UIlabel"));
			G.Click("ChooseWarningResourceFrame(Clone)/OnClickConfirm");
			G.Wait();
			// The widget's warned price is added: 50432 + 120 = 50552.
			Assert.Equal(50552, Keep.Gold);
			// a rank-1 widget goes at once
			Pick("elem_widget", 0);
			G.Click(Bag + "elem_widget/OnClickSellWidgetBtn");
			G.Wait();
			// This sale shows no warning frame: 50552 + 132 = 50684.
			Assert.Equal(50684, Keep.Gold);
			Assert.False(WidgetInfo.Instance().widgetInfoDic.ContainsKey(1));
		}

		[Fact]
		public void ItemDetailShowsWhereToObtainItAndLeadsToTheStage()
		{
			// Without item 2103, hero 103 has no soul stones, so the obtain frame shows 0 of the
			// 10 needed.
			Keep.Town(p => p.Items.Remove(2103));
			G.Click("commonFrame/ClickshowCharInterface");
			G.Wait();
			// hero 103 is not summoned and its soul stones are short: where they drop
			string hero = GameHost.GameHost.Active().First(kv => kv.Key.EndsWith("/heroName_UIlabel") && kv.Value.GetComponent<UILabel>().text == "Hero 103").Key;
			G.Click(hero.Replace("heroName_UIlabel", "OnClickEvent"));
			G.Wait();
			Assert.Equal("0", G.Label("PetPieceObtain(Clone)/pieceCurrent_UIlabel"));
			Assert.Equal("10", G.Label("PetPieceObtain(Clone)/pieceNeed_UIlabel"));
			// stage 2 is locked until stage 1 is passed
			Assert.Equal("Stage 2", G.Label("copyChooseGrid_UIgrid/singleCopyInfo[1]/copyName_UIlabel"));
			Assert.True(G.Shown("copyChooseGrid_UIgrid/singleCopyInfo[1]/trLock"));
			Assert.Equal("Stage 1", G.Label("copyChooseGrid_UIgrid/singleCopyInfo/copyName_UIlabel"));
			G.Click("copyChooseGrid_UIgrid/singleCopyInfo/OnClickChooseCopy");
			G.Wait();
			// The stage detail is checked through its localization key, not through the text it
			// shows.
			Assert.Equal("Stage 1", G.H.Find("StageDetailFrame(Clone)/StageName_UIlocalize").GetComponent<UILocalize>().key);
		}

		[Fact]
		public void EquipmentDetailEquipButtonPutsTheItemOn()
		{
			var p = Keep.Town();
			G.Click("commonFrame/ClickshowCharInterface");
			G.Wait();
			G.Click("heroItemsList/comGrid/myHeroItem/OnClickEvent");
			G.Wait();
			G.Click("CharacterDetailFrame(Clone)/OnClickRankup");
			G.Wait();
			// hero 101's third rank-up slot wants equip 3003, held in the bag: its detail has the Equip button
			G.Click("rankup/equips2/OnClickItem");
			G.Wait();
			Assert.Equal("Equip 3003", G.Label("EquipItemFrame(Clone)/itemName_UIlabel"));
			Assert.Equal("装备", G.Label("EquipItemFrame(Clone)/btnText_UIlabel"));
			G.Click("EquipItemFrame(Clone)/OnClickEquipBtn");
			G.Wait();
			Assert.False(G.Shown("EquipItemFrame(Clone)"));
			// Slot equips2 is index 2, so the client's heroSuitList[2] and the server hero's
			// Equipment[2] must both hold 3003.
			Assert.Equal(3003, HeroInfo.Instance().heroProperDic[101].heroSuitList[2]);
			Assert.False(TreasureInfo.Instance().equipmentDic.ContainsKey(3003));
			Assert.Equal(3003, p.GetHero(101).Equipment[2]);
		}

		[Fact]
		public void SoulStonesGainedOverTheOpenBagShowOnItsTab()
		{
			// Removing 2101 leaves cell 2 of the soul-stone tab hidden at first. Task 201 at
			// progress 2 is the one whose reward is claimed below.
			Keep.Town(p => { p.Items.Remove(2101); p.Tasks.Add(new GameServer.TaskState { Id = 201, Progress = 2 }); });
			Open("OnClickSoulStoneBtn");
			Assert.False(G.Shown(Bag + "elem_material/ItemTable/cell2"));
			// task 201's reward, 2 soul stones of hero 101, claimed from the task window over the bag
			G.Click("commonFrame/OnClickTask");
			G.Wait();
			G.Click("FrameTask(Clone)/_toggleAchMission");
			G.Click("FrameTask(Clone)/_scrollView/_lstAchMission/comGrid/_prefabTaskItem/OnBnClickGetAward");
			G.Wait();
			G.Click("FrameTask(Clone)/OnBnClickClose");
			// The test leaves the soul-stone tab and returns to it before it looks for the claimed
			// 2 stones in cell 2.
			G.Click(Bag + "btnManager/OnClickConsumeBtn");
			G.Wait();
			G.Click(Bag + "btnManager/OnClickSoulStoneBtn");
			G.Wait();
			Assert.True(G.Shown(Bag + "elem_material/ItemTable/cell2"));
			Assert.Equal("2", Cell("elem_material", "ItemTable", 2));
		}

		[Fact]
		public void WeaponDetailDropsThePreviousWeaponsAttributes()
		{
			// A second weapon, Uid 4 of id 5002 at level 1, is added so that cells 1 and 2 can be
			// picked one after the other.
			Keep.Town(p => p.Weapons.Add(new GameServer.Gear { Uid = 4, Id = 5002, Level = 1 }));
			Open("OnClickWeaponBtn");
			Pick("elem_weapon", 1);
			Assert.Equal("Crit", G.Label(Bag + "elem_weapon/weaponDetail/weaponAttrText1"));
			// weapon 5001 has one attribute: the second row is left empty
			Pick("elem_weapon", 2);
			// An empty label means the Crit text from the previous pick was cleared and not left
			// behind.
			Assert.Equal("", G.Label(Bag + "elem_weapon/weaponDetail/weaponAttrText1"));
		}

	}
}
