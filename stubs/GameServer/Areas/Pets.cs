// Stands in for the game's servers: the pets' requests (activate, equip rank items, rank, star, level); carrying by a hero is Heroes.HoldPet.
using System;
using System.Collections.Generic;
using System.Linq;
using DataFormat;
using selrinix;
using sysaria;

namespace GameServer
{
	public static class Pets
	{
		/// <summary>SinglePetInfo's four equipment slots; the rank and star the pet screens stop at.</summary>
		const int Slots = 4, MaxRank = 5, MaxStar = 5;

		static uint Ret(albeza_errordef e) { return (uint)e; }

		/// <summary>The player of the session when the request names it, and its pet; ret tells what failed.</summary>
		static (Player p, Pet pet) Find(Session s, uint playerId, uint petId, out uint ret)
		{
			var p = s.Player != null && s.Player.Id == playerId ? s.Player : null;
			var pet = p?.Pets.Find(x => x.Id == petId);
			ret = Ret(p == null ? albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN : pet == null ? albeza_errordef.ALBEZA_ERROR_PLAYER_PET_NOT_BEEN_ACTIVED : 0);
			return (p, pet);
		}

		static int[] Ints(int petId, string column) { return LotteryShops.Ints("PetConfig", petId, column); }

		/// <summary>The rank items the pet needs for its next rank: HeroAdvanced needItem&lt;rank&gt; of its petAdvancedId.</summary>
		static int[] RankItems(Pet pet)
		{
			int id = Tables.Int("PetConfig", pet.Id, "petAdvancedId");
			return pet.Rank > MaxRank || Tables.Row("HeroAdvanced", id) == null ? new int[0] : LotteryShops.Ints("HeroAdvanced", id, "needItem" + pet.Rank);
		}

		static void FillSlots(Pet pet)
		{
			while (pet.Equipment.Count < Slots)
				pet.Equipment.Add(0);
		}

		/// <summary>Costs the pieces (petPieceItemID) and gold of every star below petActiveStarLevel, as the list and PetInfo count them.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Pet_Actived_Req)]
		static void Activate(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_actived_pet_req>(body);
			var (p, pet) = Find(s, req.playerid, req.petid, out uint ret);
			int id = (int)req.petid;
			int star = Tables.Int("PetConfig", id, "petActiveStarLevel");
			int piece = Tables.Int("PetConfig", id, "petPieceItemID");
			int pieces = Ints(id, "petStarItemNum").Take(star).Sum();
			int gold = Ints(id, "petStarConsumption").Take(star).Sum();
			var resp = new player_actived_pet_resp { petid = req.petid };
			if (p == null)
				resp.ret = ret;
			else if (Tables.Row("PetConfig", id) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_CONFIG_NOTEXIST);
			else if (pet != null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_PET_HAD_BEEN_ACTIVED);
			else if (LotteryShops.Count(p, piece) < pieces)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
			else if (LotteryShops.Count(p, LotteryShops.Gold) < gold)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
			else
			{
				LotteryShops.Add(p, piece, -pieces);
				LotteryShops.Add(p, LotteryShops.Gold, -gold);
				p.Pets.Add(new Pet { Id = id, Star = Math.Max(1, star), Equipment = new List<int> { 0, 0, 0, 0 } });
			}
			if (p != null)
				resp.gold = (uint)Math.Max(0, p.GetBank(LotteryShops.Gold));
			s.Send(resp);
		}

		/// <summary>
		/// Puts rank items on: each one of the pet's next-rank items, not on yet, in the bag, and of an
		/// itemLimitLevel the pet's level meets; it takes the slot of its place in that list and leaves the bag.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Pet_Equiped_Req)]
		static void Equip(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_pet_equiped_req>(body);
			var (p, pet) = Find(s, req.playerid, req.petid, out uint ret);
			var resp = new player_pet_equiped_resp { petid = req.petid, ret = ret };
			if (pet != null)
			{
				FillSlots(pet);
				int[] needs = RankItems(pet);
				var ids = req.equipvect.Select(i => (int)i).ToList();
				if (needs.Length == 0)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_RANKUP_CONFIG_NOTEXIST);
				else if (ids.Count == 0 || ids.Any(i => !needs.Contains(i)))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_UPRANK_EQUIP_NOTSUIT);
				else if (ids.Any(i => Array.IndexOf(needs, i) >= Slots))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_EQUIP_POSITION_ERROR);
				else if (ids.Distinct().Count() < ids.Count || ids.Any(pet.Equipment.Contains))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_PUTON_EQUIP_REPEATED);
				else if (ids.Any(i => LotteryShops.Count(p, i) < 1))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
				else if (ids.Any(i => pet.Level < Tables.Int("ItemConfig", i, "itemLimitLevel")))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_LEVLE_NOT_ENOUGH);
				else
					foreach (int i in ids)
					{
						pet.Equipment[Array.IndexOf(needs, i)] = i;
						LotteryShops.Add(p, i, -1);
					}
				resp.equipvect.AddRange(pet.Equipment.Take(Slots).Select(i => (uint)Math.Max(0, i)));
			}
			s.Send(resp);
		}

		/// <summary>Needs every next-rank item on; they are used up and the slots emptied.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Pet_Uprank_Req)]
		static void RankUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_pet_uprank_req>(body);
			var (p, pet) = Find(s, req.playerid, req.petid, out uint ret);
			var resp = new player_pet_uprank_resp { petid = req.petid, ret = ret };
			if (pet != null)
			{
				FillSlots(pet);
				int[] needs = RankItems(pet);
				if (pet.Rank >= MaxRank)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_RANKUP_ISMAX);
				else if (needs.Length == 0)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_RANKUP_CONFIG_NOTEXIST);
				else if (needs.Any(i => !pet.Equipment.Contains(i)))
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_UPRANK_EQUIP_NOTSUIT);
				else
				{
					pet.Rank++;
					pet.Equipment = new List<int> { 0, 0, 0, 0 };
				}
				resp.rank = (uint)pet.Rank;
			}
			s.Send(resp);
		}

		/// <summary>The next star costs petStarItemNum[star] pieces and petStarConsumption[star] gold (star counted from 1).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Pet_Upstar_Req)]
		static void StarUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_pet_upstar_req>(body);
			var (p, pet) = Find(s, req.playerid, req.petid, out uint ret);
			var resp = new player_pet_upstar_resp { petid = req.petid, ret = ret };
			if (pet != null)
			{
				int[] pieces = Ints(pet.Id, "petStarItemNum");
				int[] golds = Ints(pet.Id, "petStarConsumption");
				int piece = Tables.Int("PetConfig", pet.Id, "petPieceItemID");
				if (pet.Star >= MaxStar || pet.Star >= pieces.Length || pet.Star >= golds.Length)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PET_STAR_ISMAX);
				else if (LotteryShops.Count(p, piece) < pieces[pet.Star])
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PROPS_ITEM_LACK);
				else if (LotteryShops.Count(p, LotteryShops.Gold) < golds[pet.Star])
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
				else
				{
					LotteryShops.Add(p, piece, -pieces[pet.Star]);
					LotteryShops.Add(p, LotteryShops.Gold, -golds[pet.Star]);
					pet.Star++;
				}
				resp.star = (uint)pet.Star;
				resp.gold = (uint)Math.Max(0, p.GetBank(LotteryShops.Gold));
			}
			s.Send(resp);
		}

		/// <summary>Costs petConsumptionBase + petConsumptionPram * level gold; the pet stays below the player's level (Elem_PetZongLan's rule).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Pet_Uplevel_Req)]
		static void LevelUp(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_pet_uplevel_req>(body);
			var (p, pet) = Find(s, req.playerid, req.petid, out uint ret);
			var resp = new player_pet_uplevel_resp { petid = req.petid, ret = ret };
			if (pet != null)
			{
				int gold = Tables.Int("PetConfig", pet.Id, "petConsumptionBase") + Tables.Int("PetConfig", pet.Id, "petConsumptionPram") * pet.Level;
				if (pet.Level >= p.Level)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_LEVEL_IS_MAX);
				else if (LotteryShops.Count(p, LotteryShops.Gold) < gold)
					resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_GOLD_LACK);
				else
				{
					LotteryShops.Add(p, LotteryShops.Gold, -gold);
					pet.Level++;
				}
				resp.level = (uint)pet.Level;
				resp.gold = (uint)Math.Max(0, p.GetBank(LotteryShops.Gold));
			}
			s.Send(resp);
		}
	}
}
