// Stands in for the game's servers: the player's own settings (nick, head icon, head frame), the player's exp and level-ups, and the push of a new hero or pet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class PlayerArea
	{
		/// <summary>A nick change's price in diamonds (the client's own check in ChangeNickFrame/PlayerDetailFrame).</summary>
		public const int NickPrice = 100;

		// ActionConfig actionType values (the client's ActionType).
		const int ActiveHero = 2, ActivePet = 3, ActiveWeapon = 7, ActiveWidget = 8;

		static uint Ret(albeza_errordef e) { return (uint)e; }

		static Player Me(Session s, uint playerId)
		{
			return s.Player != null && s.Player.Id == playerId ? s.Player : null;
		}

		/// <summary>The client's checks in order (Elem_ChangeNickName), then the nick's owner and the price.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerChangeNick_req)]
		static void ChangeNick(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_change_nick_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_change_nick_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (!GameState.NickCharsValid(req.newnick))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_INCLUDE_INVALID_CHAR);
			else if (!GameState.NickLengthValid(req.newnick))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_CHARACTER_LENGTH_OR_CHAR_INVALID);
			else if (HasFilteredWord(req.newnick))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_INCLUDE_INVALID_CHAR);
			else if (req.newnick == p.Nick || s.State.NickTaken(req.newnick, p))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_NICK_REPEATED);
			else if (p.GetBank(1) < NickPrice)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_CHANGENICK_DIAMOND_LACK);
			else
			{
				p.Bank[1] = p.GetBank(1) - NickPrice;
				p.Nick = req.newnick;
			}
			if (p != null)
			{
				resp.nick = p.Nick;
				resp.diamond = (uint)Math.Max(0, p.GetBank(1));
			}
			s.Send(resp);
		}

		/// <summary>HeadIcon: type 1 is free, type 2 needs hero iconNeedPram1 at rank iconNeedPram2, any other the item iconNeedPram1 (HeadIconChooseFrame).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerChangeHeadImg_req)]
		static void ChangeHeadIcon(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_change_headimg_req>(body);
			var p = Me(s, req.playerid);
			int id = (int)req.headimg;
			var resp = new player_change_headimg_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("HeadIcon", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_HEADIMG_NOT_CONFIG);
			else if (p.HeadIcon == id)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_CHANGE_HEADIMG_IS_SAME);
			else if (!HeadIconOpen(p, id))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_CHANGE_HEADIMG_CONDITION_NOTSUIT);
			else
				p.HeadIcon = id;
			if (p != null)
				resp.headimg = (uint)p.HeadIcon;
			s.Send(resp);
		}

		/// <summary>HeadFrame by frameNeedType (HeadFrameChooseFrame): 1 open, 2 VIP level, 3 an item held, 4 the arena's best rank; others stay locked.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerChangeHeadFrame_req)]
		static void ChangeHeadFrame(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_change_headframe_req>(body);
			var p = Me(s, req.playerid);
			int id = (int)req.headframe;
			var resp = new player_change_headframe_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("HeadFrame", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_HEADFRAME_NOT_CONFIG);
			else if (p.HeadFrame == id)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_CHANGE_HEADFRAME_IS_SAM);
			else if (!HeadFrameOpen(p, id))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_CHANGE_HEADFRAME_CONDITION_NOTSUIT);
			else
				p.HeadFrame = id;
			if (p != null)
				resp.headframe = (uint)p.HeadFrame;
			s.Send(resp);
		}

		public static bool HeadIconOpen(Player p, int id)
		{
			int type = Tables.Int("HeadIcon", id, "iconType"), need1 = Tables.Int("HeadIcon", id, "iconNeedPram1");
			if (type == 1)
				return true;
			if (type == 2)
			{
				var h = p.GetHero(need1);
				return h != null && h.Rank >= Tables.Int("HeadIcon", id, "iconNeedPram2");
			}
			return p.Items.TryGetValue(need1, out int n) && n > 0;
		}

		public static bool HeadFrameOpen(Player p, int id)
		{
			int need1 = Tables.Int("HeadFrame", id, "frameNeedPram1");
			switch (Tables.Int("HeadFrame", id, "frameNeedType"))
			{
				case 1: return true;
				case 2: return p.Vip >= need1;
				case 3: return p.Items.TryGetValue(need1, out int n) && n > 0;
				case 4: return p.ArenaBestRank > 0 && p.ArenaBestRank <= need1;
			}
			return false;
		}

		/// <summary>The StringFilter words (Resources/StringFilter.csv, column word), as ChatWordFilter.IsHaveStr matches them: plain substrings.</summary>
		public static bool HasFilteredWord(string text)
		{
			string path = Tables.Dir == null ? null : Path.Combine(Tables.Dir, "StringFilter.csv");
			if (path == null || !File.Exists(path))
				return false;
			return File.ReadLines(path).Skip(3).Select(l => l.Split(',')).Any(c => c.Length > 1 && c[1].Trim().Length > 0 && text.Contains(c[1].Trim()));
		}

		#region exp, level-ups and new heroes or pets, for the areas whose replies carry them
		/// <summary>What a level-up gave: the gifts to show (lvlupaward) and what went into the bag (to add to the reply's item award).</summary>
		public class LevelUp
		{
			public List<itemdata> Shown = new List<itemdata>();
			public List<itemdata> Added = new List<itemdata>();
		}

		/// <summary>
		/// Adds exp; while it reaches BaseLevel(level).needExp and the next level has a row, the level
		/// rises, that exp is spent and BaseLevel(level).levelGift (GiftConfig) is given. The caller's
		/// reply then carries p.Level, p.Exp and the result's lists.
		/// </summary>
		public static LevelUp AddExp(Session s, Player p, int exp)
		{
			var r = new LevelUp();
			p.Exp += Math.Max(0, exp);
			while (true)
			{
				int need = Tables.Int("BaseLevel", p.Level, "needExp");
				if (need <= 0 || p.Exp < need || Tables.Row("BaseLevel", p.Level + 1) == null)
					break;
				p.Exp -= need;
				int gift = Tables.Int("BaseLevel", p.Level, "levelGift");
				p.Level++;
				var ids = Ints(Tables.Cell("GiftConfig", gift, "GiftPrizeID"));
				var nums = Ints(Tables.Cell("GiftConfig", gift, "GiftPrizeNum"));
				for (int i = 0; i < ids.Count && i < nums.Count; i++)
				{
					r.Shown.Add(new itemdata { itemid = (uint)ids[i], itemnum = (uint)nums[i] });
					Give(s, p, ids[i], nums[i], r.Added);
				}
			}
			return r;
		}

		/// <summary>
		/// Gives count of an item. A hero or pet card (ActiveHero/ActivePet) not yet owned becomes that
		/// hero or pet, pushed to the client in player_add_wp_wd_pet_hero_notify; owned, it becomes
		/// actionParam3 of the piece item actionParam4. A weapon or widget card adds that piece, pushed
		/// as on using pieces. Anything else goes to the bank (ids below 18, BankItemID) or the bag.
		/// The bank and bag additions are listed in added.
		/// </summary>
		public static void Give(Session s, Player p, int itemId, int count, List<itemdata> added)
		{
			int action = Tables.Int("ItemConfig", itemId, "itemActionId");
			int type = Tables.Row("ActionConfig", action) == null ? -1 : Tables.Int("ActionConfig", action, "actionType");
			int id = Tables.Int("ActionConfig", action, "actionParam1"), star = Tables.Int("ActionConfig", action, "actionParam2");
			for (int n = 0; n < count; n++)
			{
				if (type == ActiveHero && p.GetHero(id) == null)
				{
					var h = new Hero { Id = id, Star = Math.Max(1, star) };
					h.Skills.AddRange(Ints(Tables.Cell("Hero", id, "skillId")).Select(k => new Skill { Id = k, Level = 1 }));
					p.Heroes.Add(h);
					var m = new player_add_wp_wd_pet_hero_notify();
					m.herovect.Add(Town.HeroItem(p, h));
					s.Send(m);
				}
				else if (type == ActivePet && !p.Pets.Exists(x => x.Id == id))
				{
					var pet = new Pet { Id = id, Star = Math.Max(1, star) };
					p.Pets.Add(pet);
					var m = new player_add_wp_wd_pet_hero_notify();
					m.petitem.Add(Town.PetItem(pet));
					s.Send(m);
				}
				else if (type == ActiveHero || type == ActivePet)
					AddToBag(p, Tables.Int("ActionConfig", action, "actionParam4"), Tables.Int("ActionConfig", action, "actionParam3"), added);
				else if (type == ActiveWeapon || type == ActiveWidget)
				{
					var list = type == ActiveWeapon ? p.Weapons : p.Widgets;
					var g = new Gear { Uid = list.Count == 0 ? 1 : list.Max(x => x.Uid) + 1, Id = id };
					list.Add(g);
					if (type == ActiveWeapon)
					{
						var m = new player_user_add_weapon_resp();
						m.addvect.Add(Town.WeaponItem(g));
						s.Send(m);
					}
					else
					{
						var m = new player_user_add_widget_resp();
						m.addvect.Add(Town.WidgetItem(g));
						s.Send(m);
					}
				}
				else
				{
					AddToBag(p, itemId, count - n, added);
					break;
				}
			}
		}

		static void AddToBag(Player p, int itemId, int count, List<itemdata> added)
		{
			if (itemId <= 0 || count <= 0)
				return;
			if (itemId < 18)
				p.Bank[itemId] = p.GetBank(itemId) + count;
			else
				p.Items[itemId] = (p.Items.TryGetValue(itemId, out int n) ? n : 0) + count;
			var a = added.Find(x => x.itemid == itemId);
			if (a != null)
				a.itemnum += (uint)count;
			else
				added.Add(new itemdata { itemid = (uint)itemId, itemnum = (uint)count });
		}

		static List<int> Ints(string cell)
		{
			var r = new List<int>();
			foreach (var c in (cell ?? "").Split(':'))
				if (int.TryParse(c, out int v))
					r.Add(v);
			return r;
		}
		#endregion
	}
}
