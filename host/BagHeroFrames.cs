// The start: the bag's and the heroes' frame prefabs' data their code implies (cell pools, tab rows, slots, templates, drag values, nested widgets).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
	/// <summary>Stands in for a tab's toggle, whose delegate passes its checked state to the panel's OnClick&lt;Tab&gt;(bool).</summary>
	public class TabRelay : MonoBehaviour
	{
		[HideInInspector] public MonoBehaviour target;
		public string method;
		void OnClick() { target.SendMessage(method, true); }
	}

	public static class BagHeroFrames
	{
		static readonly Type[] frames = { typeof(BagFrame), typeof(CharacterInterfaceFrame), typeof(CharacterDetailFrame), typeof(ChooseWeaponFrame), typeof(ChooseWidgetFrame), typeof(PetChooseFrame), typeof(EquipItemFrame), typeof(PetPieceRouteFrame), typeof(ItemDetailFrame) };
		/// <summary>The slots of the arrays the code indexes: five bag tabs, three team slots, six rank-up items, five skills, attribute rows.</summary>
		static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
		{
			{ "unChoosenBtns", 5 }, { "choosenBtns", 5 }, { "heroSlots", 3 }, { "trArrows", 3 }, { "equips", 6 }, { "normalSkills", 5 },
			{ "weaponAttrText", 3 }, { "weapoonAttrValue", 3 }, { "widgetAttrText", 3 }, { "widgetAttrValue", 3 },
			{ "EquipmentProperties_UIlabel", 3 }, { "EquipmentPropertiesValue_UIlabel", 3 },
		};
		/// <summary>The bag grid's pool of cells (UIBetterGrid rebinds its children as it scrolls).</summary>
		const int BagCells = 20;
		static readonly Assembly game = typeof(CommonUIManager).Assembly;

		/// <summary>Called by Scenes.Wire before it adds the buttons, so the parts added here get theirs too.</summary>
		public static void Setup(GameObject asset)
		{
			if (asset.GetComponent("CommonFrame") != null)
				Button(asset.GetComponent<CommonFrame>(), "ClickshowCharInterface");
			if (!frames.Any(t => asset.GetComponent(t.Name) != null))
				return;
			// the item icon these frames load (ResourceManager "SingleItem"): its sprites have their atlas too
			Atlases(Resources.Load<GameObject>("UI/SingleItem"));
			var elems = asset.GetComponentsInChildren<MonoBehaviour>(true).Where(b => b.GetType().Assembly == game).ToList();
			foreach (MonoBehaviour b in elems)
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					// a template named after the component it holds (singleChoosePet: SingleChoosePet)
					if (f.FieldType == typeof(GameObject) && f.GetValue(b) is GameObject go && go != null && go.name == f.Name)
					{
						Type t = game.GetTypes().FirstOrDefault(x => typeof(MonoBehaviour).IsAssignableFrom(x) && string.Equals(x.Name, f.Name, StringComparison.OrdinalIgnoreCase));
						if (t != null && go.GetComponent(t.Name) == null) go.AddComponent(t);
						Prefab(asset, go);
					}
					if (f.FieldType.IsArray && sizes.TryGetValue(f.Name, out int n) && ((Array)f.GetValue(b)).Length == 0)
					{
						Type et = f.FieldType.GetElementType();
						Array a = Array.CreateInstance(et, n);
						for (int i = 0; i < n; i++)
						{
							GameObject slot = Engine.NewPlaceholder(f.Name + i, b.transform);
							a.SetValue(et == typeof(Transform) ? slot.transform : (object)slot.GetComponent(et), i);
						}
						f.SetValue(b, a);
					}
				}
			if (asset.GetComponent("BagFrame") is BagFrame bag && bag.weaponTable_UItalbe != bag.elem_weapon.weaponTable)
			{
				// the bag's weapon grid is its weapon panel's own
				UnityEngine.Object.DestroyImmediate(bag.weaponTable_UItalbe.gameObject);
				bag.weaponTable_UItalbe = bag.elem_weapon.weaponTable;
			}
			foreach (UIBetterGrid grid in asset.GetComponentsInChildren<UIBetterGrid>(true))
				if (grid.transform.childCount == 0 && asset.GetComponent("BagFrame") != null)
					for (int i = 0; i < BagCells; i++)
						Engine.NewPlaceholder("cell" + i, grid.transform, typeof(SingleItem_Bag));
			FillNested(asset);
			foreach (Elem_BagFrameConsume c in asset.GetComponentsInChildren<Elem_BagFrameConsume>(true))
			{
				Button(c, "usePieceItem");
				Button(c, "useRecipeItem");
			}
			foreach (CharacterDetailFrame d in asset.GetComponentsInChildren<CharacterDetailFrame>(true))
				foreach (string tab in new[] { "OnClickGeneral", "OnClickWeapon", "OnClickWidget", "OnClickSkills", "OnClickRankup", "OnClickStarup" })
				{
					var relay = Engine.NewPlaceholder(tab, d.transform).AddComponent<TabRelay>();
					relay.target = d;
					relay.method = tab;
				}
			foreach (CharacterInterfaceFrame c in asset.GetComponentsInChildren<CharacterInterfaceFrame>(true))
			{
				// the list's hero is dragged as a clone onto a team slot after a press held
				var drag = c.myHeroItem.gameObject.AddComponent<DragDropItem_Hero>();
				drag.cloneOnDrag = true;
				drag.restriction = UIDragDropItem.Restriction.PressAndHold;
				// its in-team mark is off until a summoned hero's is set
				c.myHeroItem.trOnStage.gameObject.SetActive(false);
				Prefab(asset, c.myHeroItem.gameObject);
			}
		}

		/// <summary>A list's template is a prefab, not a part of the frame: active, under an inactive holder, so it is not shown and its copies start active.</summary>
		static void Prefab(GameObject asset, GameObject template)
		{
			Transform holder = asset.transform.Find("prefabs") ?? Engine.NewPlaceholder("prefabs", asset.transform).transform;
			holder.gameObject.SetActive(false);
			template.transform.parent = holder;
		}

		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}

		/// <summary>
		/// The widgets nested deeper than the engine stand-in fills (an item icon in a detail panel in a tab): null inspector
		/// references get a child named after the field, or the ancestor holding that component.
		/// </summary>
		internal static void FillNested(GameObject asset)
		{
			for (int pass = 0, more = 1; more > 0 && pass < 4; pass++)
			{
				more = 0;
				foreach (Component c in asset.GetComponentsInChildren<MonoBehaviour>(true).Where(b => b.GetType().Assembly == game))
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						Type ft = f.FieldType;
						if (f.IsInitOnly || f.GetValue(c) as UnityEngine.Object != null
							|| ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract)
							continue;
						Component up = null;
						for (Transform t = c.transform.parent; t != null && up == null && ft.Assembly == game; t = t.parent)
							up = t.gameObject.GetComponent(ft.Name);
						GameObject go = up != null ? null : c.transform.Cast<Transform>().FirstOrDefault(x => x.name == f.Name)?.gameObject ?? Engine.NewPlaceholder(f.Name, c.transform);
						f.SetValue(c, up ?? (ft == typeof(GameObject) ? go : ft == typeof(Transform) ? go.transform : (object)go.GetComponent(ft)));
						more += up == null && ft != typeof(GameObject) && ft != typeof(Transform) ? 1 : 0;
					}
			}
			Atlases(asset);
		}

		/// <summary>Art is blank: a sprite's atlas too.</summary>
		static void Atlases(GameObject asset)
		{
			foreach (UISprite s in asset.GetComponentsInChildren<UISprite>(true))
				if (s.atlas == null)
					s.atlas = s.gameObject.AddComponent<UIAtlas>();
		}
	}
}
