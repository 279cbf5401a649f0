// Stands in for the game's servers: the heroes' requests (team, summon, level, rank items and rank, star, skills, weapon, widget, pet) and the skill push.
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;
using static GameServer.Bag;

namespace GameServer
{
	public static class Heroes
	{
		public const int MaxRank = 11, MaxStar = 5, Slots = 6;

		static uint Total(Player p, int id) { return (uint)Math.Clamp(Count(p, id), 0, uint.MaxValue); }

		/// <summary>
		/// Gives the hero, at level 1, each skill of its Hero row (skillId) whose skillActivated level it has
		/// reached and that it lacks; returns those learned now.
		/// </summary>
		public static List<Skill> Learn(Hero h)
		{
			int[] ids = Ints("Hero", h.Id, "skillId"), at = Ints("Hero", h.Id, "skillActivated");
			var learned = new List<Skill>();
			for (int i = 0; i < ids.Length; i++)
				if (h.Level >= (i < at.Length ? at[i] : 1) && !h.Skills.Exists(k => k.Id == ids[i]))
					learned.Add(new Skill { Id = ids[i], Level = 1 });
			h.Skills.AddRange(learned);
			return learned;
		}

		/// <summary>player_add_hero_skill_resp with the skills just learned, when there are any.</summary>
		static void PushSkills(Session s, Hero h, List<Skill> learned)
		{
			if (learned.Count == 0)
				return;
			var push = new player_add_hero_skill_resp();
			push.addskillvect.AddRange(learned.Select(k => new user_hero_skill_itemdata { id = (uint)k.Id, heroid = (uint)h.Id, skillid = (uint)k.Id, level = (uint)k.Level }));
			s.Send(push);
		}

		static List<int> Suits(Hero h)
		{
			while (h.Equipment.Count < Slots)
				h.Equipment.Add(0);
			return h.Equipment;
		}

		/// <summary>The team, in the slots GameDefine 21 opens at the player's level; each hero owned and once only.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerBattleArraySet_Req)]
		static void SetBattleArray(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_battle_array_set_req>(body);
			var p = Me(s, req.playerid);
			var ids = new[] { (int)req.array_hero_1, (int)req.array_hero_2, (int)req.array_hero_3 };
			var open = Ints("GameDefine", 21, "defineNum");
			var resp = new player_battle_array_set_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (ids.Any(id => id != 0 && p.GetHero(id) == null))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (ids.Where(id => id != 0).GroupBy(id => id).Any(g => g.Count() > 1))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else if (ids.Where((id, i) => id != 0 && i < open.Length && open[i] > p.Level).Any())
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_BATTLE_ARRAY_NOT_OPEN);
			else
			{
				p.BattleArray = ids;
				resp.array_hero_1 = req.array_hero_1;
				resp.array_hero_2 = req.array_hero_2;
				resp.array_hero_3 = req.array_hero_3;
			}
			s.Send(resp);
		}

		/// <summary>
		/// A new hero at its heroActiveStarLevel, for the soul stones (ItemNum) and gold (heroStarConsumption)
		/// of the stars below it; its skills follow in the skill push (the client makes it with none).
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_HeroFragmentActive_Req)]
		static void Summon(Session s, byte[] body)
		{
			var req = Handlers.Parse<hero_fragment_active_req>(body);
			var p = Me(s, req.playerid);
			int id = (int)req.heroid, star = Math.Max(1, Tables.Int("Hero", id, "heroActiveStarLevel")), piece = Tables.Int("Hero", id, "PieceItemID");
			int stones = Ints("Hero", id, "ItemNum").Take(star).Sum(), gold = Ints("Hero", id, "heroStarConsumption").Take(star).Sum();
			var resp = new hero_fragment_active_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (Tables.Row("Hero", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_CSVCONFIG);
			else if (p.GetHero(id) != null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_ACTIVED);
			else if (Count(p, piece) < stones)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else if (Count(p, Gold) < gold)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
			if (resp.ret != 0)
			{
				s.Send(resp);
				return;
			}
			var h = new Hero { Id = id, Star = star };
			p.Heroes.Add(h);
			Add(p, piece, -stones);
			resp.costitemvect.Add(new itemdata { itemid = (uint)piece, itemnum = (uint)stones });
			if (gold > 0)
			{
				Add(p, Gold, -gold);
				resp.costitemvect.Add(new itemdata { itemid = Gold, itemnum = (uint)gold });
			}
			var learned = Learn(h);
			resp.hero = Town.HeroItem(p, h);
			s.Send(resp);
			PushSkills(s, h, learned);
		}

		/// <summary>One level for heroConsumptionBase + level * heroConsumptionPram gold, up to the player's level; a skill it unlocks is pushed.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerHeroUpLevel_Req)]
		static void LevelUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_hero_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var h = p?.GetHero((int)req.heroid);
			var resp = new player_hero_uplevel_resp { heroid = req.heroid };
			long cost = h == null ? 0 : Tables.Int("Hero", h.Id, "heroConsumptionBase") + (long)h.Level * Tables.Int("Hero", h.Id, "heroConsumptionPram");
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (h == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (h.Level >= p.Level)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_LEVEL_IS_MAX);
			else if (Count(p, Gold) < cost)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
			else
			{
				Add(p, Gold, -cost);
				h.Level++;
				resp.level = (uint)h.Level;
				resp.gold = Total(p, Gold);
			}
			s.Send(resp);
			if (resp.ret == 0)
				PushSkills(s, h, Learn(h));
		}

		/// <summary>
		/// Puts rank-up items on: each must be one the HeroAdvanced row asks at the hero's rank (needItem{rank})
		/// for a slot still empty, held in the bag (one is taken) and within the hero's level (itemLimitLevel).
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_HeroAdvancedEquipItem_Req)]
		static void EquipRankItems(Session s, byte[] body)
		{
			var req = Handlers.Parse<hero_advanced_equipitem_req>(body);
			var p = Me(s, req.playerid);
			var h = p?.GetHero((int)req.heroid);
			var resp = new hero_advanced_equipitem_resp { heroid = req.heroid };
			resp.ret = h == null ? Ret(p == null ? albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN : albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST) : 0;
			var need = h == null ? new int[0] : Ints("HeroAdvanced", h.Id, "needItem" + h.Rank);
			var slots = new List<int>();
			foreach (int item in req.equipvect.Select(x => (int)x))
			{
				if (resp.ret != 0)
					break;
				int slot = Enumerable.Range(0, Math.Min(need.Length, Slots)).FirstOrDefault(i => need[i] == item && Suits(h)[i] != item && !slots.Contains(i), -1);
				if (slot < 0)
					resp.ret = Ret(need.Contains(item) ? albeza_errordef.ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_HADEQUIPED : albeza_errordef.ALBEZA_ERROR_HERO_RANKUP_PROPS_ISINVALID);
				else if (Count(p, item) < 1 + slots.Count(i => need[i] == item))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_ITEMNOT);
				else if (h.Level < Tables.Int("ItemConfig", item, "itemLimitLevel"))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_LESS_LEVEL);
				slots.Add(slot);
			}
			if (resp.ret == 0)
			{
				foreach (int i in slots)
				{
					Suits(h)[i] = need[i];
					Add(p, need[i], -1);
				}
				resp.equipvect.AddRange(Suits(h).Select(x => (uint)x));
			}
			s.Send(resp);
		}

		/// <summary>The next rank once all six slots hold their items, which the rank up uses up.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_HeroAdvanceUpLevel_Req)]
		static void RankUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<hero_advanced_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var h = p?.GetHero((int)req.heroid);
			var resp = new hero_advanced_uplevel_resp { heroid = req.heroid };
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (h == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (h.Rank >= MaxRank)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_RANKUP_ISMAX);
			else if (Suits(h).Any(x => x == 0))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_ITEMNOT);
			else
			{
				h.Rank++;
				for (int i = 0; i < Slots; i++)
					h.Equipment[i] = 0;
				resp.rank = (uint)h.Rank;
			}
			s.Send(resp);
		}

		/// <summary>The next star for ItemNum[star] soul stones and heroStarConsumption[star] gold, both listed as costs.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_HeroStarUp_Req)]
		static void StarUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<hero_star_up_req>(body);
			var p = Me(s, req.playerid);
			var h = p?.GetHero((int)req.heroid);
			var resp = new hero_star_up_resp { heroid = req.heroid };
			int[] stones = h == null ? new int[0] : Ints("Hero", h.Id, "ItemNum"), gold = h == null ? new int[0] : Ints("Hero", h.Id, "heroStarConsumption");
			int piece = h == null ? 0 : Tables.Int("Hero", h.Id, "PieceItemID");
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (h == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (h.Star >= MaxStar || h.Star >= stones.Length)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_STAR_ISMAX);
			else if (h.Star < gold.Length && Count(p, Gold) < gold[h.Star])
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
			else if (Count(p, piece) < stones[h.Star])
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else
			{
				int g = h.Star < gold.Length ? gold[h.Star] : 0;
				Add(p, piece, -stones[h.Star]);
				resp.costitemvect.Add(new itemdata { itemid = (uint)piece, itemnum = (uint)stones[h.Star] });
				if (g > 0)
				{
					Add(p, Gold, -g);
					resp.costitemvect.Add(new itemdata { itemid = Gold, itemnum = (uint)g });
				}
				h.Star++;
				resp.star = (uint)h.Star;
			}
			s.Send(resp);
		}

		/// <summary>
		/// A skill (named by its unique id) one level up, not past its hero's level, for upgradeExpendItemNum +
		/// upgradeExpendItemParam * (level - 1) of its upgradeExpendItemId1 resource.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerHeroSkillUpLevel_Req)]
		static void SkillUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_hero_skill_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var h = p?.Heroes.Find(x => x.Skills.Exists(k => k.Id == req.id));
			var sk = h?.Skills.Find(k => k.Id == req.id);
			var resp = new player_hero_skill_uplevel_resp { id = req.id };
			int res = sk == null ? 0 : Tables.Int("SkillsConfig", sk.Id, "upgradeExpendItemId1");
			long cost = sk == null ? 0 : Tables.Int("SkillsConfig", sk.Id, "upgradeExpendItemNum") + (long)Tables.Int("SkillsConfig", sk.Id, "upgradeExpendItemParam") * (sk.Level - 1);
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (sk == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_SKILL_NOT_EXIST);
			else if (Tables.Row("SkillsConfig", sk.Id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_SKILL_CONFIG_NOT_EXIST);
			else if (sk.Level >= h.Level)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_SKILL_LEVEL_OVER_THAN);
			else if (Count(p, res) < cost)
				resp.ret = Ret(res == Gold ? albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK : albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else
			{
				Add(p, res, -cost);
				sk.Level++;
				resp.level = (uint)sk.Level;
				resp.gold = Total(p, Gold);
			}
			s.Send(resp);
		}

		#region weapons and widgets
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Weapon_Uplevel_Req)]
		static void WeaponLevelUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_weapon_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_weapon_uplevel_resp { wid = req.wid };
			resp.ret = GearLevelUp(p, p?.Weapons, (int)req.wid, "WeaponConfig", "weapon", albeza_errordef.ALBEZA_ERROR_PLAYER_NOTHAS_WEAPON, out int level);
			resp.level = (uint)level;
			if (p != null)
				resp.gold = Total(p, Gold);
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Widget_Uplevel_Req)]
		static void WidgetLevelUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_widget_uplevel_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_widget_uplevel_resp { wid = req.wid };
			resp.ret = GearLevelUp(p, p?.Widgets, (int)req.wid, "WidgetConfig", "widget", albeza_errordef.ALBEZA_ERROR_PLAYER_HASNOT_WIDGET, out int level);
			resp.level = (uint)level;
			if (p != null)
				resp.gold = Total(p, Gold);
			s.Send(resp);
		}

		/// <summary>One level, below the config's LevelLimit, for ConsumptionBase + ConsumptionPram * level gold.</summary>
		static uint GearLevelUp(Player p, List<Gear> list, int uid, string table, string prefix, albeza_errordef missing, out int level)
		{
			var g = list?.Find(x => x.Uid == uid);
			level = g?.Level ?? 0;
			if (p == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			if (g == null)
				return Ret(missing);
			if (Tables.Row(table, g.Id) == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_WEAPON_CONFIG_NOTEXIST);
			if (g.Level >= Tables.Int(table, g.Id, prefix + "LevelLimit"))
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_IS_MAX_LEVEL);
			long cost = Tables.Int(table, g.Id, prefix + "ConsumptionBase") + (long)Tables.Int(table, g.Id, prefix + "ConsumptionPram") * g.Level;
			if (Count(p, Gold) < cost)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
			Add(p, Gold, -cost);
			level = ++g.Level;
			return 0;
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Weapon_Put_Request)]
		static void PutWeapon(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_putonunput_weapon_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_putonunput_weapon_resp { heroid = req.heroid };
			resp.ret = Put(p, p?.Weapons, (int)req.wid, (int)req.heroid, req.isput, true, albeza_errordef.ALBEZA_ERROR_PLAYER_NOTHAS_WEAPON, out int wid, out int uwid, out int upheroid);
			resp.wid = (uint)wid;
			resp.uwid = (uint)uwid;
			resp.upheroid = (uint)upheroid;
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Widget_Put_Request)]
		static void PutWidget(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_putonunput_widget_req>(body);
			var p = Me(s, req.playerid);
			var resp = new player_putonunput_widget_resp { heroid = req.heroid };
			resp.ret = Put(p, p?.Widgets, (int)req.wid, (int)req.heroid, req.isput, false, albeza_errordef.ALBEZA_ERROR_PLAYER_HASNOT_WIDGET, out int wid, out int uwid, out int upheroid);
			resp.wid = (uint)wid;
			resp.uwid = (uint)uwid;
			resp.upheroid = (uint)upheroid;
			s.Send(resp);
		}

		/// <summary>
		/// Puts a piece on a hero (a weapon of the hero's heroWeaponType only) or takes it off. The reply names
		/// the piece now worn (wid, 0 after a take-off), the one the hero no longer wears (uwid) and the other
		/// hero the piece was taken from (upheroid), as WeaponInfo/WidgetInfo apply them.
		/// </summary>
		static uint Put(Player p, List<Gear> list, int uid, int heroId, puton_off_enum isput, bool weapon, albeza_errordef missing, out int wid, out int uwid, out int upheroid)
		{
			wid = uwid = upheroid = 0;
			var g = list?.Find(x => x.Uid == uid);
			if (p == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			if (g == null)
				return Ret(missing);
			if (p.GetHero(heroId) == null)
				return Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			if (isput == puton_off_enum.PUT_OFF_TYPE)
			{
				if (g.HeroId != heroId)
					return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_UNPUTON_HERO_NOTSUIT);
				g.HeroId = 0;
				uwid = g.Uid;
				return 0;
			}
			if (isput != puton_off_enum.PUT_ON_TYPE)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_PUTON_UNPUT_MODEL);
			if (g.HeroId == heroId)
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_PUTON_SAME_WEAPON);
			if (weapon && Tables.Int("WeaponConfig", g.Id, "weaponType") != Tables.Int("Hero", heroId, "heroWeaponType"))
				return Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_PUTON_TYPE_HERORTYPE);
			var old = list.Find(x => x.HeroId == heroId);
			if (old != null)
			{
				old.HeroId = 0;
				uwid = old.Uid;
			}
			upheroid = g.HeroId;
			g.HeroId = heroId;
			wid = g.Uid;
			return 0;
		}
		#endregion

		/// <summary>
		/// Gives a hero a pet (heroid set; a pet it carried comes off, reported as offpetid) or takes a pet back
		/// (heroid 0: offpetid/offheroid name it), as PetInfo.OnHoldOff applies on then off.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_HoldOff_Pet_Req)]
		static void HoldPet(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_hero_hold_off_pet_req>(body);
			var p = Me(s, req.playerid);
			var pet = p?.Pets.Find(x => x.Id == req.petid);
			int heroId = (int)req.heroid;
			var resp = new player_hero_hold_off_pet_resp();
			if (p == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (pet == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_PET_NOT_BEEN_ACTIVED);
			else if (heroId == 0)
			{
				if (pet.HeroId == 0)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_HADNOT_HOLDON);
				else
				{
					resp.offpetid = (uint)pet.Id;
					resp.offheroid = (uint)pet.HeroId;
					pet.HeroId = 0;
				}
			}
			else if (p.GetHero(heroId) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_NOTEXIST);
			else if (pet.HeroId == heroId)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_REPEATED_HOLDON);
			else
			{
				var old = p.Pets.Find(x => x.HeroId == heroId);
				if (old != null)
				{
					old.HeroId = 0;
					resp.offpetid = (uint)old.Id;
					resp.offheroid = (uint)heroId;
				}
				pet.HeroId = heroId;
				resp.onpetid = (uint)pet.Id;
				resp.onheroid = (uint)heroId;
			}
			s.Send(resp);
		}
	}
}
