/*
 * Copies the seeded player 10013 into a new account through a JSON round trip, then clicks through
 * the pet list and the pet grade screen, checking the client's pet and item caches and the
 * server's player. Tamer keeps its last copy in a static field, so New runs before ToTown or
 * Server, and each New replaces the player they use. Item finds a pet's row in the open list by
 * id, and its path prefixes the buttons and labels clicked.
 */
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Game.Tests
{
	/// <summary>A fresh account holding what the seed's tamer holds (pets, items, lottery, bank), logged in to the town.</summary>
	public static class Tamer
	{
		/// <summary>
		/// IncludeFields makes the copy carry the player's public fields as well as its properties.
		/// </summary>
		static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>The server's player of the account; change it before ToTown to start from another state.</summary>
		public static GameServer.Player Player;

		public static GameServer.Player New()
		{
			string name = G.NewName();
			var st = G.H.Server.State;
			lock (st)
			{
				// The serialize-then-deserialize yields a separate object, so edits to the copy
				// leave the seed player as it is.
				var p = JsonSerializer.Deserialize<GameServer.Player>(JsonSerializer.Serialize(st.FindPlayer(10013), Json), Json);
				// One past the largest id keeps the new player's id unique.
				p.Id = st.Players.Max(x => x.Id) + 1;
				// The password matches the one ToTown logs in with.
				p.LoginId = st.AddAccount(name, "secret1").LoginId;
				p.Nick = name;
				st.Players.Add(p);
				return Player = p;
			}
		}

		public static void ToTown() { G.ToTown(Player.Nick, "secret1"); }

		public static T Server<T>(System.Func<GameServer.Player, T> read) { lock (G.H.Server.State) return read(Player); }
	}

	/// <summary>The pet jobs, clicked through the pet list and the pet screen against the server stand-in.</summary>
	public class PetTests
	{
		const string Grade = "FramePetGrade(Clone)/";

		static string Item(int petId)
		{
			// Single throws when no row, or more than one, has the id.
			var list = (FramePetList)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETLIST);
			return GameHost.GameHost.PathOf(list._lstPetItems.Items.Cast<Elem_PetListItem>().Single(i => i.PetId == petId).gameObject) + "/";
		}

		static void OpenList()
		{
			Tamer.ToTown();
			G.Click("commonFrame/OnBnClickPet");
			G.Wait();
		}

		static void OpenPet(int petId)
		{
			OpenList();
			G.Click(Item(petId) + "OnClickItem");
			G.Wait();
		}

		/// <summary>
		/// Null when the client holds no pet with that id, that is, not owned.
		/// </summary>
		static SinglePetInfo Pet(int id) { return PetInfo.Instance().petInfoDic.TryGetValue(id, out var p) ? p : null; }
		static int Count(int item) { return TreasureInfo.Instance().GetItemCount(item); }

		[Fact]
		public void PetListShowsOwnedAndLockedPets()
		{
			Tamer.New();
			OpenList();
			// Two of the four pets owned.
			Assert.Equal("2/4", G.Label("FramePetList(Clone)/_lbOwnPetCount"));
			Assert.Equal("Pet 201", G.Label(Item(201) + "_lbName"));
			Assert.True(G.Shown(Item(201) + "_trEquiped"));
			Assert.Equal("Pet_Frame1", G.H.Find(Item(202) + "_spFrame").GetComponent<UISprite>().spriteName);
			// Pet 203 has all 30 of its pieces, enough to activate.
			Assert.Equal("30/30", G.Label(Item(203) + "_pbLabel"));
			// Pet 204 has 4 of 10 pieces, so it stays locked.
			Assert.Equal("4/10", G.Label(Item(204) + "_pbLabel"));
			Assert.Equal("Pet_Frame0", G.H.Find(Item(204) + "_spFrame").GetComponent<UISprite>().spriteName);
		}

		[Fact]
		public void ActivatePetFromPieces()
		{
			Tamer.New();
			OpenList();
			G.Click(Item(203) + "OnClickItem");
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			Assert.Equal("3/4", G.Label("FramePetList(Clone)/_lbOwnPetCount"));
			Assert.Equal(2, Pet(203).petStar);
			// Activation spends all of item 2203.
			Assert.Equal(0, Count(2203));
			// Gold 100000 less the 1000 for activating leaves 99000.
			Assert.Equal("99000", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.True(Tamer.Server(p => p.Pets.Exists(x => x.Id == 203)));
			// another account's list has its own pets, not the last account's
			Tamer.New();
			OpenList();
			// The fresh account shows two owned again.
			Assert.Equal("2/4", G.Label("FramePetList(Clone)/_lbOwnPetCount"));
		}

		/// <summary>The job "where its pieces drop", and the harmless mistake: a pet short of pieces is not activated.</summary>
		[Fact]
		public void LockedPetShowsWherePiecesDropInsteadOfActivating()
		{
			Tamer.New();
			OpenList();
			G.Click(Item(204) + "OnClickItem");
			G.Wait();
			const string Route = "PetPieceObtain(Clone)/";
			Assert.Equal("4", G.Label(Route + "pieceCurrent_UIlabel"));
			Assert.Equal("10", G.Label(Route + "pieceNeed_UIlabel"));
			Assert.Equal("Pet 204", G.Label(Route + "petName_UIlabel"));
			// the item's obtain routes, the stages 1 and 2
			Assert.Equal(new[] { "Stage 1", "Stage 2" }, GameHost.GameHost.Active().Where(kv => kv.Key.Contains(Route + "normal/") && kv.Key.EndsWith("/copyName_UIlabel")).Select(kv => kv.Value.GetComponent<UILabel>().text));
			// No confirm dialog appears, no pet is made, and the server still holds the 4 pieces.
			Assert.False(G.Shown("ChooseWarningFrame(Clone)"));
			Assert.Null(Pet(204));
			Assert.Equal(4, Tamer.Server(p => p.Items[2204]));
		}

		[Fact]
		public void LevelUpOnOverviewTab()
		{
			Tamer.New();
			OpenPet(201);
			Assert.Equal("3", G.Label(Grade + "_zonglan/_lbLevel"));
			// Level 3 costs 160 to raise; after the raise level 4 costs 180.
			Assert.Equal("160", G.Label(Grade + "_zonglan/_lbUpgradeConsume"));
			G.Click(Grade + "_zonglan/OnBnClickLevelUp");
			G.Wait();
			Assert.Equal("4", G.Label(Grade + "_zonglan/_lbLevel"));
			Assert.Equal("180", G.Label(Grade + "_zonglan/_lbUpgradeConsume"));
			// 100000 less the 160 shown before the click gives 99840.
			Assert.Equal("99840", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.Equal(4, Tamer.Server(p => p.Pets.Find(x => x.Id == 201).Level));
		}

		[Fact]
		public void EquipRankItemsThenRankUpOnAdvanceTab()
		{
			Tamer.New();
			OpenPet(201);
			G.Click(Grade + "_toggleJinJie");
			Assert.True(G.Shown(Grade + "_jinjie/_btnEquip"));
			G.Click(Grade + "_jinjie/_btnEquip");
			G.Wait();
			// Equipping fills the four rank slots with items 3003 to 3006.
			Assert.Equal(new[] { 3003, 3004, 3005, 3006 }, Pet(201).equipItem);
			Assert.False(G.Shown(Grade + "_jinjie/_btnEquip"));
			Assert.True(G.Shown(Grade + "_jinjie/_btnJinJie"));
			G.Click(Grade + "_jinjie/_btnJinJie");
			G.Wait();
			// Ranking up to 2 empties all four slots.
			Assert.Equal(2, Pet(201).petRank);
			Assert.Equal(new[] { 0, 0, 0, 0 }, Pet(201).equipItem);
			// the items went at equip time; the spare 3003 stays in the bag
			Assert.Equal(1, Count(3003));
			Assert.Equal(0, Count(3004));
			// The server also keeps one 3003.
			Assert.Equal(1, Tamer.Server(p => p.Items[3003]));
		}

		[Fact]
		public void StarUpOnAwakenTab()
		{
			Tamer.New();
			OpenPet(202);
			G.Click(Grade + "_toggleJueXing");
			// 25 pieces held against 20 needed, at a gold cost of 1000.
			Assert.Equal("25", G.Label(Grade + "_juexing/_itemCurCount"));
			Assert.Equal("20", G.Label(Grade + "_juexing/_itemNeedCount"));
			Assert.Equal("1000", G.Label(Grade + "_juexing/_lbConsumeContent"));
			G.Click(Grade + "_juexing/OnBnClickJueXing");
			G.Wait();
			Assert.Equal(2, Pet(202).petStar);
			// 25 less 20 leaves 5; the next star needs 40.
			Assert.Equal("5", G.Label(Grade + "_juexing/_itemCurCount"));
			Assert.Equal("40", G.Label(Grade + "_juexing/_itemNeedCount"));
			Assert.Equal("99000", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
		}

		[Fact]
		public void GivePetToHeroFromPetScreen()
		{
			Tamer.New();
			OpenPet(202);
			// The first hero in the client's hero table becomes the new holder.
			int first = HeroInfo.Instance().heroProperDic.Keys.First();
			G.Click(Grade + "OnBnClickEquip0");
			G.Wait();
			Assert.Equal(first, Pet(202).heroId);
			Assert.Equal(first, Tamer.Server(p => p.Pets.Find(x => x.Id == 202).HeroId));
			// the hero's former pet comes off
			Assert.Equal(0, Pet(201).heroId);
		}

		[Fact]
		public void RefusalsOfTheServerAndTheClient()
		{
			var tamer = Tamer.New();
			tamer.Pets.Find(x => x.Id == 202).Level = 5;	// the player's level
			OpenList();
			// the pieces went elsewhere after the list showed pet 203 ready: the server refuses
			lock (G.H.Server.State) tamer.Items[2203] = 10;
			G.Click(Item(203) + "OnClickItem");
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			// The refusal shown is the localized text of ErrorCode_34.
			Assert.Equal(Localization.Get("ErrorCode_34"), G.Message());
			Assert.Null(Pet(203));
			Assert.Equal("2/4", G.Label("FramePetList(Clone)/_lbOwnPetCount"));
			// a pet stays below the player's level: the client refuses
			G.Click(Item(202) + "OnClickItem");
			G.Wait();
			G.Click(Grade + "_zonglan/OnBnClickLevelUp");
			G.Wait();
			Assert.Equal("宠物等级不能超过玩家等级", G.Message());
			// The server keeps pet 202 at level 5.
			Assert.Equal(5, Tamer.Server(p => p.Pets.Find(x => x.Id == 202).Level));
		}
	}
}
