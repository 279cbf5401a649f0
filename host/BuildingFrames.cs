// The start: the buildings' frame prefabs' data their code implies (cost slots, time-building rows, recipe cells, list templates).
using System.Linq;
using UnityEngine;

namespace GameHost
{
	public static class BuildingFrames
	{
		static GameObject singleWired;

		/// <summary>Called by Scenes.Wire last, after it has switched the list templates off (these stay on under an inactive holder).</summary>
		public static void Setup(GameObject asset)
		{
			GameObject icon = Resources.Load<GameObject>("UI/SingleItem");
			if (icon != singleWired && new[] { "FrameBuildingResCreator", "FrameBuildingStorage", "FrameBuidingUpgrade", "MakeItemBuildingFrame" }.Any(n => asset.GetComponent(n) != null))
			{
				// the item icon these frames load (ResourceManager "SingleItem"): its type sprite's atlas and its click
				singleWired = icon;
				var single = icon.GetComponent<SingleItem>();
				if (single.itemType_UISprite.atlas == null)
					single.itemType_UISprite.atlas = Atlas(single.transform);
				Button(single, "OnClickItem");
			}
			if (asset.GetComponent("FrameBuildingResCreator") is FrameBuildingResCreator res)
			{
				res._itemsLevelUp = Items(res.transform, 3);
				res._lstResContainer._prefabResListLine._parent = res._lstResContainer;
				Template(res._lstResContainer._prefabResListLine);
				Object.DestroyImmediate(res._lstTurnStatContainer._ResContainter.gameObject);
				res._lstTurnStatContainer._ResContainter = res._lstResContainer;
				Template(res._lstTurnStatContainer._PrefabLine);
				Template(res._lstTotalStatContainer._prefabLine);
				OwnButton(res, res._btnLevUp, "OnClickLevelUp");
			}
			if (asset.GetComponent("FrameBuildingStorage") is FrameBuildingStorage storage)
			{
				storage._itemsLevelUp = Items(storage.transform, 3);
				OwnButton(storage, storage._btnLevelUp, "OnBnClickLevelUp");
			}
			if (asset.GetComponent("FrameBuidingUpgrade") is FrameBuidingUpgrade time)
				time._items = Enumerable.Range(0, 2).Select(i =>
				{
					var row = Engine.NewPlaceholder("_items" + i, time.transform, typeof(Elem_BuildingUpgradeItem)).GetComponent<Elem_BuildingUpgradeItem>();
					row._lstLevelUpItems = Items(row.transform, 3);
					row._btnUpgrade.onClick.Add(new EventDelegate(row, "OnClickUpgrade"));
					return row;
				}).ToArray();
			if (asset.GetComponent("MakeItemBuildingFrame") is MakeItemBuildingFrame shop)
				for (int i = 0; i < 4; i++)
				{
					var cell = Engine.NewPlaceholder("recipe" + i, shop.betterGrid.transform, typeof(MakeItemRecipe)).GetComponent<MakeItemRecipe>();
					cell.needItemGrid_UIgrid.hideInactive = false;
					Button(cell, "OnClickMakeItem");
				}
		}

		/// <summary>The handler on the button the frame switches off when the level-up can't be had, named after it.</summary>
		static void OwnButton(MonoBehaviour frame, UIButton button, string method)
		{
			Object.DestroyImmediate(frame.transform.Cast<Transform>().First(c => c.name == method).gameObject);
			button.name = method;
			button.onClick.Add(new EventDelegate(frame, method));
		}

		static UIAtlas Atlas(Transform t) { return Engine.NewPlaceholder("atlas", t, typeof(UIAtlas)).GetComponent<UIAtlas>(); }

		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}

		/// <summary>A list template kept under an inactive holder, itself active so its copies are.</summary>
		internal static void Template(Component c)
		{
			var hold = Engine.NewPlaceholder("templates", c.transform.parent);
			hold.SetActive(false);
			c.transform.parent = hold.transform;
			c.gameObject.SetActive(true);
		}

		static SingleItem[] Items(Transform t, int n)
		{
			return Enumerable.Range(0, n).Select(i =>
			{
				var item = Engine.NewPlaceholder("item" + i, t, typeof(SingleItem)).GetComponent<SingleItem>();
				item.itemType_UISprite.atlas = Atlas(item.transform);
				return item;
			}).ToArray();
		}
	}
}
