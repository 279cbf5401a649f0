/*
 * Drives the client through its town screens by UI path and checks the labels, sprites and client
 * caches it shows against the server state. Tests start from the demo01 account or from a fresh
 * role. Some tests edit the server's Player record under a lock on G.H.Server.State before a
 * re-login or a push, so the client then sees the changed data. The helpers at the top read a
 * sprite name, find the logged-in player's session or server record, and run the nick dialog.
 * Tests that change shared client settings (a PlayerPrefs key, the music toggle) put them back at
 * their end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ClientProvider;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The town, its top bar and the player's own settings, played against the server stand-in.</summary>
	public class TownTests
	{
		/// <summary>
		/// Path prefixes for the player detail and nick frames; Nick has no trailing slash, so
		/// callers add "/" before a child name.
		/// </summary>
		const string Detail = "PlayerDetailFrame(Clone)/", Nick = "ChangeNickFrame(Clone)/_change";

		/// <summary>
		/// Reads the spriteName of the UISprite on the object at path.
		/// </summary>
		static string Sprite(string path) { return G.H.Find(path).GetComponent<UISprite>().spriteName; }

		/// <summary>
		/// Single throws unless exactly one online session belongs to id, so the player must be
		/// logged in once when this is called.
		/// </summary>
		static Session SessionOf(int id) { return G.H.Server.Online().Single(s => s.Player.Id == id); }
		/// <summary>
		/// Looks up the server's record for the client's current playerId; callers read or write it
		/// inside lock (G.H.Server.State).
		/// </summary>
		static Player Me() { return G.H.Server.State.FindPlayer(PlayerInfo.Instance().playerId); }

		/// <summary>Types the nick and confirms it, then confirms the price.</summary>
		static void ChangeNick(string nick)
		{
			G.Type(Nick + "/inputField_UIinput", nick);
			G.Click(Nick + "/OnConfirmNickName");
			G.Wait();
			// The price prompt is confirmed only if it appears, so a nick the client refuses
			// before any price (empty or filtered) passes through without a click.
			if (G.Shown("ChooseWarningFrame(Clone)")) { G.Click("ChooseWarningFrame(Clone)/OnClickConfirm"); G.Wait(); }
		}

		[Fact]
		public void FirstLoadFillsTownAndTopBar()
		{
			// demo01's server data gives every expected value below: level 5, head 101, frame 1,
			// 12000 gold, VIP 0.
			G.ToTown("demo01", "123456");
			Assert.True(G.Shown("MainFrame(Clone)"));
			Assert.Equal("5", G.Label("commonFrame/playerInfo/playerLevel_UIlabel"));
			Assert.Equal("head_101", Sprite("commonFrame/playerInfo/playerHeadIcon_UIsprite"));
			Assert.Equal("frame_1", Sprite("commonFrame/playerInfo/playerHeadFrame_UIsprite"));
			Assert.Equal("12000", G.Label("commonFrame/resourceInfo/gold_UIlabel"));
			Assert.Equal("0", G.Label("commonFrame/_lbVip"));
			// items, heroes, pets and the red spots as the server keeps them (demo01 has a mail not received)
			Assert.Equal(6, TreasureInfo.Instance().GetItemCount(4001));
			Assert.Equal(new[] { 101, 102 }, HeroInfo.Instance().heroProperDic.Keys.OrderBy(k => k));
			Assert.True(PetInfo.Instance().petInfoDic.ContainsKey(201));
			Assert.True(RedPointCheckManager.Instance.IsInit);
			Assert.True(RedPointCheckManager.Instance.GetCheckLogic(RedPointCheckType.NewMail).CheckParam());
			// the resource pop list: the resources beyond energy crystal that the player has; the first shows, the one picked stays
			string name = G.NewRole();
			// Bank slots 6 and 7 are set on the server, so the re-login below loads them into the
			// top bar's pop list.
			lock (G.H.Server.State) { Me().Bank[6] = 100; Me().Bank[7] = 2500; }
			G.ToTown(name, "secret1");
			var pop = "commonFrame/resourceInfo/otherPopList/";
			// Slot 6 (100) is shown first because it is the lowest slot listed in the pop list.
			Assert.Equal("100", G.Label(pop + "currentItemValue_UIlabel"));
			Assert.Equal("res_crystal", Sprite(pop + "currentItemSprite_UIsprite"));
			G.Click(pop + "OnClickPopList");
			G.H.Frames(30);
			Assert.Equal("Iron", G.Label(pop + "popItemGrid_UIgrid/07/resourceName_UIlabel"));
			Assert.Equal("2500", G.Label(pop + "popItemGrid_UIgrid/07/resourceValue_UIlabel"));
			// Picking entry 07 makes iron the shown resource.
			G.Click(pop + "popItemGrid_UIgrid/07/OnClickSingleResource");
			G.H.Frames(30);
			Assert.Equal("2500", G.Label(pop + "currentItemValue_UIlabel"));
			Assert.Equal("res_iron", Sprite(pop + "currentItemSprite_UIsprite"));
			// After a pick, the grid entry 06 is no longer shown.
			Assert.False(G.Shown(pop + "popItemGrid_UIgrid/06"));
			// A second login checks that the picked resource survives a reload.
			G.ToTown(name, "secret1");
			Assert.Equal("res_iron", Sprite(pop + "currentItemSprite_UIsprite"));
			// Removes the saved pick so later tests see the default first resource.
			PlayerPrefs.DeleteKey("DefaultResource");
		}

		[Fact]
		public void ButtonsOpenTheirFramesAndBackReturnsToTown()
		{
			G.ToTown("demo01", "123456");
			// menu frames that replace the town, and the back button (through the frame the menu was entered from)
			G.Click("commonFrame/OnClickShowBagFrame");
			Assert.True(G.Shown("BagFrame(Clone)"));
			Assert.False(G.Shown("MainFrame(Clone)"));
			G.Click("commonFrame/OnBnClickPet");
			Assert.True(G.Shown("FramePetList(Clone)"));
			Assert.False(G.Shown("BagFrame(Clone)"));
			// Back returns to the town rather than to BagFrame, even though the pet list was
			// opened from the bag.
			G.Click("commonFrame/trBackBtn/OnClickBackBtn");
			Assert.True(G.Shown("MainFrame(Clone)"));
			Assert.False(G.Shown("FramePetList(Clone)"));
			Assert.False(G.Shown("OnClickBackBtn"));	// the town hides the back button
			// the heroes and the stage buttons call ClickshowCharInterface and StartGame
			foreach (var b in new[] { "MainFrame(Clone)/OnClickLottery", "MainFrame(Clone)/StartGame", "commonFrame/OnBnClickLotter", "commonFrame/ClickshowCharInterface" })
			{
				G.Click(b);
				G.Wait();
				// The button path is passed as the failure message, so a failing loop step names
				// its button.
				Assert.False(G.Shown("MainFrame(Clone)"), b);
				G.Click("commonFrame/trBackBtn/OnClickBackBtn");
				Assert.True(G.Shown("MainFrame(Clone)"), b);
			}
			Assert.False(G.Shown("StageChooseFrame(Clone)"));
			Assert.False(G.Shown("CharacterInterfaceFrame(Clone)"));
			G.Click("commonFrame/OnBnClicRecharge");
			Assert.True(G.Shown("FrameVIP(Clone)"));
			G.Click("FrameVIP(Clone)/OnBnClickClose");
			Assert.False(G.Shown("FrameVIP(Clone)"));
			// frames opened over the town
			var frames = new Dictionary<string, string>
			{
				["commonFrame/OnClickShowPlayerDetail"] = "PlayerDetailFrame", ["commonFrame/OnBnClickVIP"] = "FrameVIP",
				["commonFrame/OnClickTask"] = "FrameTask", ["commonFrame/OnBnClickRank"] = "FrameRankList",
				["commonFrame/OnBnClickShowOrHideChatFrame"] = "FrameChat", ["commonFrame/OnBnClickBuyGold"] = "FrameDiamondToGold",
				["commonFrame/OnBnClickFirstCharge"] = "FramePayFirst", ["MainFrame(Clone)/OnClickShowBuildingResCreator"] = "FrameBuildingResCreator",
				["MainFrame(Clone)/OnClickShowBuildingStorage"] = "FrameBuildingStorage", ["MainFrame(Clone)/OnClickShowBuildingUpgrade"] = "FrameBuidingUpgrade",
			};
			// These frames are opened over the town one after another without being closed; each
			// check only asks that its own frame is shown.
			foreach (var f in frames)
			{
				G.Click(f.Key);
				G.Wait();
				Assert.True(G.Shown(f.Value + "(Clone)"), f.Key);
			}
			G.Click("MainFrame(Clone)/OnClickArenaFrame");
			G.Wait();
			Assert.True(G.Shown("FrameArena(Clone)"));
			G.Click("commonFrame/trBackBtn/OnClickBackBtn");
			Assert.True(G.Shown("MainFrame(Clone)"));
			G.Click("commonFrame/OnBnClickFirend");
			// The friend button opens no frame and only raises a message, compared here by its
			// exact text.
			Assert.Equal("暂未开放，敬请期待", G.Message());
		}

		[Fact]
		public void PlayerDetailShowsLevelExpAndHead()
		{
			G.ToTown("demo01", "123456");
			G.Click("commonFrame/OnClickShowPlayerDetail");
			// Nick, level, exp 120 of 700, hero level cap and head are all demo01's values as the
			// server keeps them.
			Assert.Equal("星辰猎人", G.Label(Detail + "playerInfo/player_Nick_Name_UIlabel"));
			Assert.Equal("5", G.Label(Detail + "baseInfo/baseLevel_UIlabel"));
			Assert.Equal("120", G.Label(Detail + "baseInfo/baseExp_Current_UIlabel"));
			Assert.Equal("700", G.Label(Detail + "baseInfo/baseExp_Max_UIlabel"));
			Assert.Equal("5", G.Label(Detail + "baseInfo/hero_Level_Limit_UIlabel"));
			Assert.Equal("head_101", Sprite(Detail + "playerInfo/player_Head_Image_UIsprite"));
			Assert.Equal("frame_1", Sprite(Detail + "playerInfo/player_Frame_UIsprite"));
			// Closing the detail frame removes it from the screen.
			G.Click(Detail + "OnClickCloseBtn");
			Assert.False(G.Shown("PlayerDetailFrame(Clone)"));
		}

		[Fact]
		public void SwitchingAccountShowsTheNextAccountsOwnData()
		{
			// demo01 holds heroes 101 and 102, pet 201, a weapon, a widget and items, and has passed no stage a later account passed
			G.ToTown("demo01", "123456");
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickSystemSettings");
			G.Click("FrameSystemSetting(Clone)/OnBnClickChangeAccount");
			G.Wait();
			// Own.Town gets a change that gives copy 3 a score of 100, which the client then
			// reports as cleared.
			Own.Town(x => { x.Copies[3] = new CopyRecord(); x.Copies[3].Scores[1] = 100; });
			// After the switch, the hero, pet, weapon and widget caches hold only the new
			// account's data, none of demo01's.
			Assert.Equal(new[] { 101 }, HeroInfo.Instance().heroProperDic.Keys);
			Assert.Empty(PetInfo.Instance().petInfoDic);
			Assert.Empty(WeaponInfo.Instance().weaponInfoDic);
			Assert.Empty(WidgetInfo.Instance().widgetInfoDic);
			Assert.True(CopyInfo.Instance().copyInfoDic[3].isCleared);
			G.Click("commonFrame/ClickshowCharInterface");
			G.Wait();
			// The hero count label shows owned against a total: 1 owned of 3.
			Assert.Equal("1 / 3", G.Label("CharacterInterfaceFrame(Clone)/_lbHeroCount"));
			G.Click("commonFrame/OnClickShowBagFrame");
			G.Wait();
			// An empty first cell in the equipment and weapon tables shows the bag is not drawing
			// demo01's items.
			Assert.False(G.Shown("BagFrame(Clone)/elem_equipment/ItemTable/cell0"));
			G.Click("BagFrame(Clone)/btnManager/OnClickWeaponBtn");
			G.Wait();
			Assert.False(G.Shown("BagFrame(Clone)/elem_weapon/weaponTable/cell0"));
		}

		[Fact]
		public void MusicAndSoundSwitchesKeptAcrossRestart()
		{
			const string Set = "FrameSystemSetting(Clone)/";
			G.ToTown("demo01", "123456");
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickSystemSettings");
			// A slider value of 1 shows music on at the start.
			Assert.Equal(1f, G.H.Find(Set + "_switchMusic/_sldSwitch").GetComponent<UISlider>().value);
			G.Click(Set + "_switchMusic/OnBnClickThumb");
			Assert.Equal("switch_off", Sprite(Set + "_switchMusic/_spriteThumb"));
			Assert.False(AudioManager.instance.EnablePlayMusic);
			G.Click(Set + "_switchSoundEffect/OnBnClickThumb");
			// The listener is paused only once both music and sound effects are off; turning
			// effects back on unpauses it.
			Assert.True(AudioListener.pause);	// both off
			G.Click(Set + "_switchSoundEffect/OnBnClickThumb");
			Assert.False(AudioListener.pause);
			// a restart: the settings are read anew from what was saved
			typeof(SystemSettingMgr).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			G.ToTown("demo01", "123456");
			// Music stays off and effects stay on, matching the state saved before the restart.
			Assert.False(AudioManager.instance.EnablePlayMusic);
			Assert.True(AudioManager.instance.EnablePlayEffectSound);
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickSystemSettings");
			Assert.Equal(0f, G.H.Find(Set + "_switchMusic/_sldSwitch").GetComponent<UISlider>().value);
			Assert.Equal(1f, G.H.Find(Set + "_switchSoundEffect/_sldSwitch").GetComponent<UISlider>().value);
			// Turns music back on so later tests start with it enabled.
			SystemSettingMgr.Instance.SetToggleValue(SystemSettingToggle.Music, true);
		}

		[Fact]
		public void ChangeNickCostsDiamondsAndRandomNick()
		{
			G.NewRole();
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickChangeNickName");
			G.Click(Nick + "/OnClickRandomNick");
			G.Wait();
			string nick = G.H.Find(Nick + "/inputField_UIinput").GetComponent<UIInput>().value;
			// The random nick differs from the current one.
			Assert.NotEqual(PlayerInfo.Instance().playerNickname, nick);
			G.Click(Nick + "/OnConfirmNickName");
			// The price prompt is confirmed directly here, since a valid nick always reaches it.
			G.Click("ChooseWarningFrame(Clone)/OnClickConfirm");
			G.Wait();
			Assert.False(G.Shown("ChangeNickFrame(Clone)"));
			Assert.Equal(nick, G.Label(Detail + "playerInfo/player_Nick_Name_UIlabel"));
			Assert.Equal(nick, G.Label("commonFrame/playerInfo/playerNickName_UIlabel"));
			// A new role holds 100 diamonds in bank slot 1; the change costs all of them, so 100 -
			// 100 = 0 on both the client and the server.
			Assert.Equal("0", G.Label("commonFrame/resourceInfo/diamond_UIlabel"));
			lock (G.H.Server.State) { Assert.Equal(nick, Me().Nick); Assert.Equal(0, Me().GetBank(1)); }
		}

		[Fact]
		public void EmptyOrFilteredNickIsRefused()
		{
			G.NewRole();
			string nick = PlayerInfo.Instance().playerNickname;
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickChangeNickName");
			ChangeNick("");
			// An empty nick is refused on the client with its own message.
			Assert.Equal("昵称不能为空", G.Message());
			ChangeNick("mybadword1");
			Assert.Equal("昵称含有非法字符", G.Message());
			// No price prompt appears for a refused nick, and the nick frame stays open for
			// another try.
			Assert.False(G.Shown("ChooseWarningFrame(Clone)"));
			Assert.True(G.Shown("ChangeNickFrame(Clone)"));
			// The server still holds the old nick and the full 100 diamonds, so a refused nick
			// costs nothing.
			lock (G.H.Server.State) { Assert.Equal(nick, Me().Nick); Assert.Equal(100, Me().GetBank(1)); }
		}

		[Fact]
		public void NickTakenOrWithoutTheDiamondsIsRefused()
		{
			G.NewRole();
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickChangeNickName");
			// the client lets a nick through that another player has: the server refuses it
			ChangeNick("星辰猎人");
			Assert.Equal("昵称已被使用", G.Message());
			// The server's refusal of a taken nick leaves the client's diamonds at 100.
			Assert.Equal(100, BankInfo.Instance().Diamond.value);
			// This change succeeds and spends all 100 diamonds, so the next one cannot be paid.
			ChangeNick("Walker777");
			G.Click(Detail + "OnClickChangeNickName");
			ChangeNick("Walker888");
			Assert.Equal("钻石不足", G.Message());
			// The refused second change leaves Walker777 as the nick on both the client and the
			// server.
			Assert.Equal("Walker777", PlayerInfo.Instance().playerNickname);
			lock (G.H.Server.State) Assert.Equal("Walker777", Me().Nick);
		}

		[Fact]
		public void ChangeHeadIconAndHeadFrame()
		{
			G.NewRole();
			G.Click("commonFrame/OnClickShowPlayerDetail");
			G.Click(Detail + "OnClickChangeHeadImage");
			// Picking the second base icon, HeadIcon[1], sets icon id 2, which is drawn as
			// head_102.
			G.Click("HeadIconChooseFrame(Clone)/baseIcons_UIgrid/HeadIcon[1]/OnClickHeadIcon");
			G.Wait();
			Assert.False(G.Shown("HeadIconChooseFrame(Clone)"));
			Assert.Equal(2, PlayerInfo.Instance().headIconID);
			Assert.Equal("head_102", Sprite("commonFrame/playerInfo/playerHeadIcon_UIsprite"));
			Assert.Equal("head_102", Sprite(Detail + "playerInfo/player_Head_Image_UIsprite"));
			G.Click(Detail + "OnClickChangeHeadFrame");
			Assert.Equal("Frame 2", G.Label("HeadFrameChooseFrame(Clone)/lockFrames_UIgrid/HeadFrameChoose/headFrameDes_UILabel"));
			// a locked frame shows what unlocks it
			G.Click("HeadFrameChooseFrame(Clone)/lockFrames_UIgrid/HeadFrameChoose/OnPressHeadFrame");
			Assert.Equal("Reach VIP 1 to unlock", G.Label("ToolTipManager/TextToolTip/text_UIlocalize"));
			// The second unlocked frame, HeadFrameChoose[1], is frame 3 and closes the chooser
			// once picked.
			G.Click("HeadFrameChooseFrame(Clone)/unlockFrames_UIgrid/HeadFrameChoose[1]/OnPressHeadFrame");
			G.Wait();
			Assert.False(G.Shown("HeadFrameChooseFrame(Clone)"));
			Assert.Equal("frame_3", Sprite("commonFrame/playerInfo/playerHeadFrame_UIsprite"));
			Assert.Equal("frame_3", Sprite(Detail + "playerInfo/player_Frame_UIsprite"));
			// The server record holds icon 2 and frame 3, matching what the top bar and detail
			// frame show.
			lock (G.H.Server.State) { Assert.Equal(2, Me().HeadIcon); Assert.Equal(3, Me().HeadFrame); }
		}

		[Fact]
		public void LevelUpPopupThenTheNewHeroShow()
		{
			G.NewRole();
			// a done daily task whose 50 exp raise the role from 80 exp to level 2, claimed on the task screen
			lock (G.H.Server.State) { Me().Exp = 80; Me().Tasks.Add(new TaskState { Id = 101, Progress = 1 }); }
			G.Click("commonFrame/OnClickTask");
			G.Wait();
			G.Click("FrameTask(Clone)/_scrollView/_lstDayTask/comGrid/_prefabTaskItem/OnBnClickGetAward");
			G.Wait();
			lock (G.H.Server.State) { Assert.Equal(2, Me().Level); Assert.Equal(30, Me().Exp); }
			G.H.Frames(70);
			const string F = "FramePlayerLevelUp(Clone)/";
			// Pre0 and After0 show the level going from 1 to 2.
			Assert.Equal("1", G.Label(F + "_lbPre0"));
			Assert.Equal("2", G.Label(F + "_lbAfter0"));
			Assert.Equal("2", G.Label(F + "_lbAfter1"));
			Assert.Equal("Next goal: level 2", G.Label(F + "_lbRemainder"));
			// The level-up reward lists a hero 102 card.
			Assert.Equal("Hero 102 Card", G.Label(F + "_lstItem/comGrid/_prefabItem/itemName_UIlabel"));
			// the card's hero was new: the server pushed it, the show (after its start clip), without the pieces it turns into when owned
			Assert.True(HeroInfo.Instance().heroProperDic.ContainsKey(102));
			G.H.Frames(40);
			Assert.Equal("恭喜你获得英雄", G.Label("FrameExhibitShow(Clone)/_heroShow/_lbTitle"));
			// The pieces window is hidden because hero 102 was new, so the card did not turn into
			// pieces.
			Assert.False(G.Shown("FrameExhibitShow(Clone)/_heroShow/_trHeroItemWnd"));
			G.Click("FrameExhibitShow(Clone)/_heroShow/OnBnClickOk");
			G.H.Frames(90);
			Assert.False(G.Shown("FrameExhibitShow(Clone)"));
			G.Click(F + "OnBnClickClose");
			Assert.False(G.Shown("FramePlayerLevelUp(Clone)"));
		}

		[Fact]
		public void NewHeroOrPetIsPushedAndAnOwnedOneTurnsToPieces()
		{
			G.NewRole();
			var added = new List<sysaria.itemdata>();
			lock (G.H.Server.State)
			{
				var s = SessionOf(PlayerInfo.Instance().playerId);
				// Items 7102 and 7201 give hero 102 and pet 201; both are new, so the client
				// receives them and nothing is added to added.
				PlayerArea.Give(s, Me(), 7102, 1, added);
				PlayerArea.Give(s, Me(), 7201, 1, added);
			}
			G.Wait();
			Assert.True(HeroInfo.Instance().heroProperDic.ContainsKey(102));
			Assert.True(PetInfo.Instance().petInfoDic.ContainsKey(201));
			Assert.Empty(added);
			lock (G.H.Server.State)
			{
				// Hero 102 is owned now, so these two cards become 20 of item 2102 instead of a
				// second hero, and the hero count stays at 2.
				PlayerArea.Give(SessionOf(PlayerInfo.Instance().playerId), Me(), 7102, 2, added);
				Assert.Equal(20, Me().Items[2102]);
				Assert.Equal(2, Me().Heroes.Count);
				Assert.Equal(5, Me().GetHero(102).Skills.Count);
			}
			// The converted pieces are also reported back through added, with an unsigned count.
			Assert.Equal(20u, added.Single(i => i.itemid == 2102).itemnum);
		}

		[Fact]
		public void RedPointsFromServerAndLocalChecks()
		{
			G.Register(G.NewName(), "secret1");
			var logic = RedPointCheckManager.Instance;
			var seen = new List<RedPointCheckType>();
			// The handler is attached before entering the game, so it records each red spot type
			// that is switched on during login.
			logic._event._eventRedPointStateChanged += (t, on, p) => { if (on) seen.Add(t); };
			G.Enter();
			G.Click("_trChooseChar/OnBnClickStart");
			G.Wait();
			// a new role has no widget to wear: no hero's widget badge goes on
			Assert.DoesNotContain(RedPointCheckType.WidgetCanEquiped, seen);
			// Entering the game keeps the same manager instance, so the handler above still
			// listens.
			Assert.Same(logic, RedPointCheckManager.Instance);
			Assert.False(logic.GetCheckLogic(RedPointCheckType.NewMail).CheckParam());
			// a mail arrives and the arena defence is fought: the server pushes its red spots
			lock (G.H.Server.State)
			{
				Me().Mails.Add(new Mail { Id = 1, Title = "Hi" });
				Me().ArenaAttacksUnseen = 1;
				// The server pushes the new mail and the unseen arena attack as red spots to this
				// player's session.
				Town.SendRedSpots(SessionOf(Me().Id));
			}
			G.Wait();
			Assert.True(logic.GetCheckLogic(RedPointCheckType.NewMail).CheckParam());
			Assert.True(logic.GetCheckLogic(RedPointCheckType.BeAttackedInArena).CheckParam());
			// Only the pushed spots turn on; the task spot stays off.
			Assert.False(logic.GetCheckLogic(RedPointCheckType.CompleteTask).CheckParam());
			Assert.Contains(RedPointCheckType.NewMail, seen);
			// the local checks of a richer player: a widget to wear, hero 101 can rank up, pet 201 can too, no fragments enough
			G.ToTown("demo01", "123456");
			// The manager is fetched again after the re-login, so the local checks run on the
			// current instance.
			logic = RedPointCheckManager.Instance;
			Assert.True(logic.GetCheckLogic(RedPointCheckType.WidgetCanEquiped).CheckParam(101));
			Assert.True(logic.GetCheckLogic(RedPointCheckType.HeroRankUp).CheckParam(101));
			Assert.True(logic.GetCheckLogic(RedPointCheckType.PetRankUp).CheckParam(201));
			// The item-combine check is off, as demo01 has too few fragments for any combine.
			Assert.False(logic.GetCheckLogic(RedPointCheckType.ItemCanCombine).CheckParam());
		}
	}
}
