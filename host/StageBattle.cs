// The start: the stage and battle frames' prefab data their code implies, and the game scene's content (roads, heroes, monsters).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameHost
{
	public static class StageBattle
	{
		/// <summary>Called by Scenes.Wire before it adds the buttons.</summary>
		public static void Setup(GameObject asset)
		{
			// the town's stage button calls StartGame
			if (asset.GetComponent("MainFrame") != null)
				Button(asset.GetComponent<MainFrame>(), "StartGame");
			if (asset.GetComponent("StageChooseFrame") != null)
			{
				StageMaps();
				IconAtlases();
			}
			foreach (StageDetailFrame f in asset.GetComponentsInChildren<StageDetailFrame>(true))
			{
				Slots(f, "stageStars", 3);
				Slots(f, "dropItems", 3);
			}
			foreach (ChallengeStarFrame f in asset.GetComponentsInChildren<ChallengeStarFrame>(true))
				foreach (string n in new[] { "dropItems", "trObtainedMark", "recommandPower_UIlabel", "requireCondition_UIlabel" })
					Slots(f, n, 2);
			foreach (CharacterChooseFrame f in asset.GetComponentsInChildren<CharacterChooseFrame>(true))
			{
				// the hero icon is a prefab of its own, copied into the list and the three team slots
				Object.DestroyImmediate(f.objHeroIcon);
				f.objHeroIcon = Resources.Load<GameObject>("UI/HeroIcon");
				Button(f.objHeroIcon.GetComponent<HeroIcon>(), "OnClickHero");
				Slots(f, "trChooseHero", 3);
			}
		}

		/// <summary>The icon atlases (Icons/&lt;file&gt;) hold the sprites IconSetConfig names in them.</summary>
		static void IconAtlases()
		{
			foreach (var file in IconSetConfig.dic.Values.GroupBy(c => c.m_File))
			{
				UIAtlas atlas = Resources.Load<UIAtlas>("Icons/" + file.Key);
				foreach (IconSetConfig c in file)
					if (atlas.GetSprite(c.m_Icon) == null)
						atlas.spriteList.Add(new UISpriteData { name = c.m_Icon });
			}
		}

		/// <summary>An inspector array of n slots, each a placeholder child (a struct's widgets under one child each).</summary>
		static void Slots(Component c, string field, int n)
		{
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Type t = f.FieldType.GetElementType();
			Array a = Array.CreateInstance(t, n);
			for (int i = 0; i < n; i++)
			{
				GameObject go = Engine.NewPlaceholder(field + i, c.transform);
				object v = t == typeof(Transform) ? go.transform : t == typeof(GameObject) ? go : typeof(Component).IsAssignableFrom(t) ? go.GetComponent(t) : Activator.CreateInstance(t);
				if (t.IsValueType)
					foreach (FieldInfo m in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
						m.SetValue(v, Engine.NewPlaceholder(m.Name, go.transform).GetComponent(m.FieldType));
				a.SetValue(v, i);
			}
			f.SetValue(c, a);
		}

		/// <summary>Each chapter's map (UI/Stage&lt;group&gt;): an icon spot named after each of its copies; the map icons with their stars and tap.</summary>
		static void StageMaps()
		{
			foreach (var chapter in CopyConfig.dic.Values.GroupBy(c => c.copyGroupId))
			{
				GameObject map = Resources.Load<GameObject>("UI/Stage" + chapter.Key);
				var info = map.GetComponent<StageInfomations>() ?? map.AddComponent<StageInfomations>();
				info.subStages = chapter.OrderBy(c => c.copyId).Select(c => new SubStage { trSubStageIcon = Engine.NewPlaceholder(c.copyId.ToString(), map.transform).transform }).ToArray();
			}
			foreach (string name in new[] { "NormalEnemyIcon", "BossEnemyIcon" })
			{
				var icon = Resources.Load<GameObject>("UI/" + name).GetComponent<SingleEnemyIcon>();
				icon.trStars = Enumerable.Range(0, 3).Select(i => Off("star" + i, icon.transform)).ToArray();
				icon.clearRing_UIsprite.gameObject.SetActive(false);
				Button(icon, "OnClickChooseStage");
			}
		}

		static Transform Off(string name, Transform parent)
		{
			GameObject go = Engine.NewPlaceholder(name, parent);
			go.SetActive(false);
			return go.transform;
		}

		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}
	}
}
