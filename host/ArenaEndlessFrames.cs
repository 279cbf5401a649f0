// The start: the arena's, rank lists' and endless mode's frame prefabs' data their code implies (nested widgets, slots, list rows).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
	/// <summary>Stands in for a delegate that passes an argument: a number set in the prefab, else the toggle's state (OnToggleValue(bool)...).</summary>
	public class ArgRelay : MonoBehaviour
	{
		[HideInInspector] public MonoBehaviour target;
		public string method;
		public int arg = -1;
		public void Run() { target.SendMessage(method, arg >= 0 ? (object)arg : UIToggle.current.value); }
	}

	public static class ArenaEndlessFrames
	{
		static readonly Type[] frames = { typeof(FrameArena), typeof(FramePvPRecord), typeof(FramePvPHelp), typeof(FramePvPWin), typeof(FramePvpLose), typeof(FrameRankList), typeof(EndlessEntryFrame), typeof(EndlessGameEndFrame), typeof(FrameEndLessHelp) };
		/// <summary>The slots of the arrays the code indexes: a help row's three rewards, a rank tooltip's three heroes, the arena battle's three rival heads, the endless score detail's six lines.</summary>
		static readonly Dictionary<string, int> sizes = new Dictionary<string, int> { { "_resLine", 3 }, { "_heroItems", 3 }, { "_pvpPlayerItem", 3 }, { "_attrScores", 6 } };
		/// <summary>Elem_RankList shows a page's five rows, its children.</summary>
		const int RankRows = 5;
		static readonly HashSet<GameObject> tips = new HashSet<GameObject>();

		/// <summary>Called by Scenes.Wire with each frame prefab before it adds the buttons.</summary>
		public static void Setup(GameObject asset)
		{
			// the rank tooltips are prefabs the tooltip manager loads, not frames
			foreach (string tip in new[] { "ToolTip_RankDetailAP", "ToolTip_RankDetailUL" })
			{
				GameObject t = Resources.Load<GameObject>("UI/" + tip);
				if (t != null && tips.Add(t)) Prepare(t);
			}
			if (frames.Any(t => asset.GetComponent(t.Name) != null)) Prepare(asset);
			else if (asset.GetComponent("BattleFrame") != null)
			{
				Slots(asset);
				// the endless dash prompt and its buttons
				BattleFrame f = asset.GetComponent<BattleFrame>();
				f.startDashBt.transform.parent = f.endDashBt.transform.parent = f.StartDashUI.transform;
				f.startDashBt.AddComponent<UIButton>().onClick.Add(new EventDelegate(f, "ClickStartDash"));
				f.endDashBt.AddComponent<UIButton>().onClick.Add(new EventDelegate(f, "ClickEndDash"));
			}
		}

		/// <summary>Called by Scenes.Wire after it has switched the list templates off: the defence line-up's hero icon is a prefab, so an icon made while the arena is hidden wakes.</summary>
		public static void Templates(GameObject asset)
		{
			foreach (Elem_ArenaLeft l in asset.GetComponentsInChildren<Elem_ArenaLeft>(true))
				BuildingFrames.Template(l._prefabIcon);
		}

		static void Prepare(GameObject asset)
		{
			foreach (EndlessEntryFrame e in asset.GetComponentsInChildren<EndlessEntryFrame>(true))
			{
				// the item template holds its component (so its buttons get wired) and stays off; the rank button opens the endless list
				if (e.singleItem.GetComponent("SingleEndlessItem") == null) e.singleItem.AddComponent<SingleEndlessItem>();
				e.singleItem.SetActive(false);
				foreach (string top in new[] { "GetFirstPlayerDetailInfo", "GetSecondPlayerDetailInfo", "GetThirdPlayerDetailInfo" })
					Engine.NewPlaceholder(top, e.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(e, top));
				var rank = Engine.NewPlaceholder("OnBnClickRank", e.transform, typeof(UIButton));
				rank.GetComponent<UIButton>().onClick.Add(new EventDelegate(Relay(rank, e, "OnBnClickRank", e._nOpenRankId), "Run"));
			}
			foreach (Elem_RankList list in asset.GetComponentsInChildren<Elem_RankList>(true))
				for (int i = list.transform.childCount; i < RankRows; i++)
				{
					// a row is a button (OnBnClick) that shows the player's detail
					var row = Engine.NewPlaceholder("row" + i, list.transform, typeof(Elem_RankListItem)).GetComponent<Elem_RankListItem>();
					Engine.NewPlaceholder("OnBnClick", row.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(row, "OnBnClick"));
					// the top three's background and badge, and the other ranks' number, show with their panels
					row._spBgTop3.transform.parent = row._bgTop3;
					row._spRankTop3.transform.parent = row._trRankTop3;
					row._lbRankNormal.transform.parent = row._trRankNormal;
				}
			Slots(asset);
			// the arena's win screen and the endless score screen: their clips fill them in at their end; the way back and the record stamp show then
			if (asset.GetComponent("FramePvPWin") != null || asset.GetComponent("EndlessGameEndFrame") != null) asset.AddComponent<OpeningClip>().method = "RealSetGameEndInfo";
			foreach (EndlessGameEndFrame e in asset.GetComponentsInChildren<EndlessGameEndFrame>(true))
			{
				e.trComeBack.gameObject.SetActive(false);
				e.trNewRecord.gameObject.SetActive(false);
				e._scoreDetail.gameObject.SetActive(false);	// the score detail opens on its button
			}
			BagHeroFrames.FillNested(asset);
			// the arena's cooldown shows with its panel, the cost line with the cost panel
			foreach (Elem_ArenaRightBottom b in asset.GetComponentsInChildren<Elem_ArenaRightBottom>(true))
			{
				b._lbChallengeCD.transform.parent = b._trChangeCD;
				b._resLine.transform.parent = b._trResShow;
			}
			// a rank tab's and a sub rank's toggles call them, each kind a group of its own
			foreach (Elem_RankTypeTab tab in asset.GetComponentsInChildren<Elem_RankTypeTab>(true))
				Toggle(tab._toggle, tab, "OnToggleValue", 0x7a01);
			foreach (Elem_RankSubTypeItem sub in asset.GetComponentsInChildren<Elem_RankSubTypeItem>(true))
				Toggle(sub._toggle, sub, "OnToggleValueChanged", 0x7a02);
		}

		/// <summary>
		/// The arena's and the endless mode's parts of the battle, called by StageBattle with its prefab writer (null when
		/// written already) and its hero builder: each hero's rival (its PVPAI prefab, on the enemies' layers).
		/// </summary>
		public static void Battle(Func<string, GameObject> prefab, Action<GameObject> hero)
		{
			foreach (Hero h in Hero.dic.Values)
			{
				GameObject a = prefab("Prefabs/player/" + h.heroProfeb + "PVPAI");
				if (a == null) continue;
				hero(a);
				// on the enemies' layers: its parts on their hit boxes' (the model shoots, its skills then look for the player's)
				foreach (Transform t in a.GetComponentsInChildren<Transform>(true))
					t.gameObject.layer = LayerMask.NameToLayer(t == a.transform ? "Enemy" : "EnemyCollider");
				var ai = a.AddComponent<PVPAI>();
				ai.backPoint = Part(a, "backpoint", new Vector3(-1, 1, 0));
				ai.backBottomPoint = Part(a, "backbottompoint", new Vector3(-1, 0, 0));
			}
		}

		static Transform Part(GameObject parent, string name, Vector3 at)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			go.transform.localPosition = at;
			return go.transform;
		}

		static void Slots(GameObject asset)
		{
			foreach (MonoBehaviour b in asset.GetComponentsInChildren<MonoBehaviour>(true).Where(b => b.GetType().Assembly == typeof(FrameArena).Assembly).ToList())
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.FieldType.IsArray && sizes.TryGetValue(f.Name, out int n) && ((Array)f.GetValue(b)).Length == 0)
					{
						Array a = Array.CreateInstance(f.FieldType.GetElementType(), n);
						for (int i = 0; i < n; i++) a.SetValue(Engine.NewPlaceholder(f.Name + i, b.transform).GetComponent(f.FieldType.GetElementType()), i);
						f.SetValue(b, a);
					}
		}

		static ArgRelay Relay(GameObject go, MonoBehaviour target, string method, int arg = -1)
		{
			var r = go.AddComponent<ArgRelay>();
			r.target = target;
			r.method = method;
			r.arg = arg;
			return r;
		}

		static void Toggle(UIToggle toggle, MonoBehaviour target, string method, int group)
		{
			toggle.group = group;
			toggle.onChange.Add(new EventDelegate(Relay(toggle.gameObject, target, method), "Run"));
		}
	}
}
