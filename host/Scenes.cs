// The start: the scenes' and prefabs' data the engine would load (root objects, components, inspector values, button wiring).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameHost
{
	public static class Scenes
	{
		static readonly HashSet<GameObject> wired = new HashSet<GameObject>();

		public static void Register(GameHost h)
		{
			wired.Clear();
			// prefabs whose name differs from the component they hold
			Engine.RegisterAsset("PetPieceObtain", typeof(PetPieceRouteFrame));
			Engine.RegisterAsset("FrameBuildingLeveUpInfo", typeof(FrameBuildingLevelUpInfo));
			Engine.RegisterAsset("WipeExReward", typeof(WipeReward));
			Engine.RegisterAsset("TextToolTip", typeof(BaseToolTip));
			Engine.RegisterAsset("ToolTip_RankDetailAP", typeof(ToolTip_RankDetail_AP));
			Engine.RegisterAsset("ToolTip_RankDetailUL", typeof(ToolTip_RankDetail_UL));
			Engine.RegisterAsset("HeadIcon", typeof(HeadIconChoose));
			Engine.RegisterAsset("NetworkMessage", typeof(WaitingCircle));
			Engine.RegisterAsset("ReLoginMessage", typeof(WaitingCircle));
			Engine.RegisterScene("Login", () => Login(h));
			Engine.RegisterScene("Loading", () => Root("LoadingManager", typeof(LoadingManager)));
			Engine.RegisterScene("MainFrame", () => { });
			Engine.RegisterScene("game", Game);
		}

		static GameObject Prefab(string name) { return Resources.Load<GameObject>("Prefabs/" + name); }

		static GameObject Root(string name, params Type[] components)
		{
			var go = new GameObject(name);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		/// <summary>A child with the component; placeholder children fill its inspector fields.</summary>
		static T Child<T>(GameObject parent, string name) where T : Component
		{
			return Engine.NewPlaceholder(name, parent.transform).AddComponent<T>();
		}

		static void Login(GameHost h)
		{
			// PublicHolder: its children hold the persistent managers
			var holder = new GameObject("PublicHolder");
			holder.SetActive(false);
			var ph = holder.AddComponent<PublicHolder>();
			ph.GlobalData = Child<GlobalData>(holder, "GlobalData");
			ph.NetWorkCallBack = Child<NetWorkCallBack>(holder, "NetWorkCallBack");
			var ce = new GameObject("CallbackEvent");
			ce.transform.parent = holder.transform;
			ph.CallbackEvent = ce.AddComponent<CallbackEvent>();
			ph.CallbackEvent.waitingCircle = Prefab("WaitingCircle");
			ph.CallbackEvent.networkMessage = Prefab("NetworkMessage");
			ph.CallbackEvent.reLoginMessage = Prefab("ReLoginMessage");
			ph.CallbackEvent.flHeartBeatTime = h.Settings.HeartBeat;
			ph.AudioManager = Child<AudioManager>(holder, "AudioManager");
			ph._sdkMgr = Child<SDKEventMgr>(holder, SDKEventMgr.SDKEVENT_OBJNAME);
			EmptyLists(holder);
			holder.SetActive(true);

			// UI Root / Camera / CommonUIManager (two levels down) and the UI's managers
			var ui = new GameObject("UI Root");
			ui.SetActive(false);
			var cam = new GameObject("Camera", typeof(Camera), typeof(UICamera));
			cam.transform.parent = ui.transform;
			var cum = Child<CommonUIManager>(cam, "CommonUIManager");
			Wire(cum.commonFrame.gameObject);
			Object.DestroyImmediate(cum.mainFrame.gameObject);	// the town frame comes from ShowUI
			cum.gameUI = Enumerable.Range(0, 4).Select(i => Engine.NewPlaceholder("GameUI" + i, cum.transform).transform).ToArray();
			foreach (Transform t in cum.gameUI) t.gameObject.SetActive(false);
			var lm = Child<LoginManager>(ui, "LoginManager");
			lm._strAccountServerIp = GameHost.Loopback;
			lm._nAccountPort = h.Server.AccountPort;
			Child<GuideManager>(ui, "GuideManager");
			var mb = new GameObject("MessageBox");
			mb.transform.parent = cam.transform;
			var box = mb.AddComponent<MessageBox>();
			box._prefabMessageBox = new[] { Prefab("SingleMessageBox"), Prefab("AttributionChange"), Prefab("MessageBox_AnimCtrl"), Prefab("MessageBox_HitCount") };
			box._fQueueInterval = new[] { 0.5f, 0.3f, 0.5f, 0.1f };
			Child<RedPointCheckManager>(ui, "RedPointCheckManager");
			Child<ToolTipManager>(cam, "ToolTipManager");
			var store = new GameObject("PELLALORStoreManager");
			store.transform.parent = ui.transform;
			store.AddComponent<PELLALORStoreManager>()._objWaitCirclePrefab = Prefab("WaitingCircle");
			Child<KeyManager>(ui, "KeyManager");
			Child<ObjectPool>(ui, "ObjectPool");
			EmptyLists(ui);
			ui.SetActive(true);
			TownFrames.TopBar(cum.commonFrame);

			WireFrames();
			Root("Elem_LoginScene", typeof(Elem_LoginScene));
		}

		static void Game()
		{
			StageBattle.Game();
		}

		/// <summary>A loaded scene or prefab has its serialized arrays and lists, never null ones.</summary>
		internal static void EmptyLists(GameObject root)
		{
			foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true))
				for (Type t = b.GetType(); t.Assembly == typeof(CommonUIManager).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && f.GetValue(b) == null
							&& (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
							f.SetValue(b, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
		}

		// ---- the frame prefabs' wiring: buttons on the methods they call, toggles, templates ----

		/// <summary>The widgets in a component's serializable structs (e.g. CommonFrame.resourceInfo), as placeholder children under a child named after the struct field.</summary>
		static void FillNested(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type ft = f.FieldType;
				if (!ft.IsValueType || ft.IsPrimitive || ft.IsEnum || !ft.IsDefined(typeof(SerializableAttribute), false) || ft.Assembly != typeof(CommonUIManager).Assembly) continue;
				object v = f.GetValue(c);
				Transform holder = null;
				foreach (FieldInfo m in ft.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (typeof(Component).IsAssignableFrom(m.FieldType) && m.FieldType != typeof(Transform) && m.GetValue(v) as Object == null)
					{
						holder = holder ?? ChildNamed(c.transform, f.Name) ?? Engine.NewPlaceholder(f.Name, c.transform).transform;
						m.SetValue(v, Engine.NewPlaceholder(m.Name, holder).GetComponent(m.FieldType));
					}
				f.SetValue(c, v);
			}
		}

		// Transform.Find would make the child on a placeholder
		static Transform ChildNamed(Transform t, string name) { return t.Cast<Transform>().FirstOrDefault(c => c.name == name); }

		static int Depth(Component c) { int d = 0; for (Transform t = c.transform; t.parent != null; t = t.parent) d++; return d; }
		static bool Under(Component a, Component b) { for (Transform t = a.transform; t != null; t = t.parent) if (t == b.transform) return true; return false; }

		/// <summary>The prefab's cross references between its panels (shown by InitShow): a field that got a nested copy of a
		/// panel the frame holds higher up (Elem_LoginInput._trRegister beside FrameLogin._trRegister) points at that panel.</summary>
		static void LinkElements(GameObject asset)
		{
			var elems = asset.GetComponentsInChildren<MonoBehaviour>(true).Where(e => e.GetType().Assembly == typeof(CommonUIManager).Assembly).OrderBy(Depth).ToList();
			foreach (MonoBehaviour owner in elems)
			{
				if (owner == null) continue;
				foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (!(f.GetValue(owner) is MonoBehaviour v) || v == null || v.GetType().GetMethod("InitShow", new[] { typeof(bool) }) == null) continue;
					MonoBehaviour other = elems.FirstOrDefault(e => e != null && e != v && e.GetType() == v.GetType() && Depth(e) < Depth(v) && !Under(v, e) && !Under(e, v));
					if (other == null) continue;
					f.SetValue(owner, other);
					if (v.name == f.Name) Object.DestroyImmediate(v.gameObject);
				}
			}
		}

		static readonly Regex clickMethod = new Regex("^On(Bn|Btn)?(Click.+|Close$)");
		/// <summary>The buttons that sit under the part the code shows and hides for them: the hero screen's arrows, the top bar's back button, the gold-for-diamonds batch button.</summary>
		static readonly Dictionary<string, string> shownWith = new Dictionary<string, string> { ["OnClickRightBtn"] = "trRightBtn", ["OnClickShowLeftBtn"] = "trLeftBtn", ["OnClickBackBtn"] = "trBackBtn", ["OnBnClickBuyBatch"] = "_trVVIPButtonShow" };

		/// <summary>Wires every frame prefab CommonUIManager registers, once per asset.</summary>
		static void WireFrames()
		{
			foreach (var buff in CommonUIManager.Instance.m_buff.Values)
			{
				GameObject asset = Resources.Load<GameObject>("UI/" + buff.ResName);
				if (asset != null && wired.Add(asset))
					try { Wire(asset); }
					catch (Exception e) { Debug.LogError("wiring " + buff.ResName + ": " + e); }
			}
		}

		static void Wire(GameObject asset)
		{
			foreach (Elem_LoginChooseChar choose in asset.GetComponentsInChildren<Elem_LoginChooseChar>(true))
			{
				// the second starting hero, beside _initHero
				var second = Object.Instantiate(choose._initHero.gameObject);
				second.name = "_hero2";
				second.transform.parent = choose._initHero.transform.parent;
				second.GetComponent<Elem_ChooseCharFrame>()._nInitIndex = 1;
			}
			LinkElements(asset);
			EmptyLists(asset);
			StageBattle.Setup(asset);
			BagHeroFrames.Setup(asset);
			VipMailTaskFrames.Setup(asset);
			PetLotteryFrames.Setup(asset);
			ArenaEndlessFrames.Setup(asset);
			foreach (MonoBehaviour b in asset.GetComponentsInChildren<MonoBehaviour>(true))
			{
				Type t = b.GetType();
				if (t.Assembly != typeof(CommonUIManager).Assembly) continue;
				FillNested(b);
				// a button for each click handler the prefab's buttons call
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (clickMethod.IsMatch(m.Name) && m.GetParameters().Length == 0 && m.ReturnType == typeof(void) && ChildNamed(b.transform, m.Name) == null)
					{
						Transform under = shownWith.TryGetValue(m.Name, out string part) && t.GetField(part)?.GetValue(b) is Transform p ? p : b.transform;
						Engine.NewPlaceholder(m.Name, under, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, m.Name));
					}
				// a toggle that passes its state to OnToggle(bool)
				if (t.GetMethod("OnToggle", new[] { typeof(bool) }) != null)
				{
					UIToggle tog = b.GetComponent<UIToggle>() ?? b.gameObject.AddComponent<UIToggle>();
					tog.group = t.Name.GetHashCode() & 0xffff | 1;
					tog.onChange.Add(new EventDelegate(Relay.Add(b.gameObject, Relay.Kind.Toggle, b), "Run"));
				}
				if (b is Elem_ChooseCharFrame hero) hero._ActionOnToggleTrue.Add(new EventDelegate(Relay.Add(b.gameObject, Relay.Kind.Hero, b), "Run"));
				if (b is Elem_LoginServerList list)
				{
					var pick = Engine.NewPlaceholder("OnBnClickServerItem", list._prefabItem.transform, typeof(UIButton));
					pick.GetComponent<UIButton>().onClick.Add(new EventDelegate(Relay.Add(pick, Relay.Kind.Server, list), "Run"));
				}
				// panels the frame shows on demand are off in the prefab
				if (b.transform != asset.transform && t.GetMethod("InitShow", new[] { typeof(bool) }) != null) b.gameObject.SetActive(false);
				// templates that lists copy stay off in the prefab
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 || f.Name.IndexOf("perfab", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						GameObject go = f.GetValue(b) is Component c && c != null ? c.gameObject : f.GetValue(b) as GameObject;
						if (go != null && Under(go.transform, asset.transform) && go != b.gameObject) go.SetActive(false);
					}
			}
			BuildingFrames.Setup(asset);
			ArenaEndlessFrames.Templates(asset);
			TownFrames.Setup(asset);
			StageFrames.Setup(asset);
		}
	}

	/// <summary>Stands in for the prefabs' NGUI event delegates that pass an argument (a toggle's state, a hero id, a server id).</summary>
	public class Relay : MonoBehaviour
	{
		public enum Kind { Toggle, Hero, Server }
		public Kind kind;
		[HideInInspector] public MonoBehaviour target;

		public static Relay Add(GameObject go, Kind kind, MonoBehaviour target)
		{
			var r = go.AddComponent<Relay>();
			r.kind = kind;
			r.target = target;
			return r;
		}

		public void Run()
		{
			switch (kind)
			{
				case Kind.Toggle: target.SendMessage("OnToggle", UIToggle.current.value); break;
				case Kind.Hero: LoginManager.Instance.OnClickHero(((Elem_ChooseCharFrame)target).HeroId); break;
				case Kind.Server: ((Elem_LoginServerList)target).OnBnClickServerItem(GetComponentInParent<Elem_ServerItem>().ServerId); break;
			}
		}
	}
}
