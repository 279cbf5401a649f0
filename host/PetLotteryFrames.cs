// The start: the pet, lottery and random shop frame prefabs' data their code implies (the pet screen's tabs, the rank item slots and buttons, the route row template, the draw show's clips and star template, the town's and the arena's shop buttons, resource lines, the item sprites' atlases).
using System.Linq;
using UnityEngine;

namespace GameHost
{
	public static class PetLotteryFrames
	{
		static readonly string[] frames = { "FramePetList", "FramePetGrade", "PetPieceRouteFrame", "FrameLottery", "FrameRandomShop", "FrameShopItemDetail" };

		/// <summary>Called by Scenes.Wire before it adds the buttons.</summary>
		public static void Setup(GameObject asset)
		{
			// the town's shop building opens shop 1
			if (asset.GetComponent("MainFrame") is MainFrame town)
			{
				GameObject shop = Engine.NewPlaceholder("OnClickShop", town.transform, typeof(UIButton));
				PetShopRelay.Add(shop, shop.GetComponent<UIButton>().onClick, town, 1);
			}
			// the arena's award button opens the arena shop, 2
			foreach (Elem_ArenaRightBottom arena in asset.GetComponentsInChildren<Elem_ArenaRightBottom>(true))
			{
				GameObject award = Engine.NewPlaceholder("OnBnClickAward", arena.transform, typeof(UIButton));
				PetShopRelay.Add(award, award.GetComponent<UIButton>().onClick, arena, 2);
			}
			if (!frames.Any(n => asset.GetComponent(n) != null))
				return;
			foreach (FramePetGrade g in asset.GetComponentsInChildren<FramePetGrade>(true))
				for (int i = 0; i < 3; i++)
				{
					// the overview, advance and awaken tabs, the overview on at first
					UIToggle t = Engine.NewPlaceholder(new[] { "_toggleZongLan", "_toggleJinJie", "_toggleJueXing" }[i], g.transform).AddComponent<UIToggle>();
					t.group = 38;
					t.startsActive = i == 0;
					PetShopRelay.Add(t.gameObject, t.onChange, g, i);
				}
			foreach (Elem_PetJinJie j in asset.GetComponentsInChildren<Elem_PetJinJie>(true))
			{
				j._equips = Enumerable.Range(0, 4).Select(i => Engine.NewPlaceholder("_equip" + i, j.transform).AddComponent<SingleEquipItem>()).ToArray();
				j._btnEquip.onClick.Add(new EventDelegate(j, "OnBnClick"));
				j._btnJinJie.onClick.Add(new EventDelegate(j, "OnBnClick"));
			}
			// the obtain route's row template stays off
			foreach (Elem_PetPieceNormal n in asset.GetComponentsInChildren<Elem_PetPieceNormal>(true))
				n.singleCopyInfo.SetActive(false);
			foreach (Elem_LotteryAnimEffect e in asset.GetComponentsInChildren<Elem_LotteryAnimEffect>(true))
				e._anims = new[] { "start", "model" }.Select(n => Engine.NewPlaceholder(n, e.transform).AddComponent<Animation>()).ToArray();
			// the reveal's star row, nested too deep for the placeholder filling, and its star template
			foreach (Elem_LotteryHeroShow h in asset.GetComponentsInChildren<Elem_LotteryHeroShow>(true))
				if (h._lstStar._prefabStar == null)
					h._lstStar._prefabStar = Engine.NewPlaceholder("_prefabStar", h._lstStar.transform).AddComponent<Elem_UpgradeStar>();
			// resource lines nested too deep for the placeholder filling
			foreach (Elem_ResLine r in asset.GetComponentsInChildren<Elem_ResLine>(true))
			{
				if (r._spResIcon == null) r._spResIcon = Engine.NewPlaceholder("_spResIcon", r.transform).AddComponent<UISprite>();
				if (r._lbResCount == null) r._lbResCount = Engine.NewPlaceholder("_lbResCount", r.transform).AddComponent<UILabel>();
			}
			// an item's type icon looks its sprite up in the atlas
			foreach (UISprite s in asset.GetComponentsInChildren<UISprite>(true))
				if (s.atlas == null)
					s.atlas = s.gameObject.AddComponent<UIAtlas>();
		}
	}

	/// <summary>Stands in for the NGUI event delegates of these frames that pass an argument: a pet screen tab's state, the town's and the arena's shop id.</summary>
	public class PetShopRelay : MonoBehaviour
	{
		[HideInInspector] public MonoBehaviour target;
		public int arg;

		public static void Add(GameObject on, System.Collections.Generic.List<EventDelegate> to, MonoBehaviour target, int arg)
		{
			PetShopRelay t = on.AddComponent<PetShopRelay>();
			t.target = target;
			t.arg = arg;
			to.Add(new EventDelegate(t, "Run"));
		}

		public void Run()
		{
			if (target is MainFrame town) { town.OnClickShop(arg); return; }
			if (target is Elem_ArenaRightBottom arena) { arena.OnBnClickAward(arg); return; }
			var g = (FramePetGrade)target;
			bool on = UIToggle.current.value;
			if (arg == 0) g.OnToggleZongLan(on);
			else if (arg == 1) g.onToggleJinJie(on);
			else g.OnToggleJueXing(on);
		}
	}
}
