// The start: the stage and battle frames' prefab data their code implies, and the game scene's content (roads, heroes, monsters).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameHost
{
	public static class StageBattle
	{
		/// <summary>
		/// The game scene: GameManager (the team's default hero), the Scene with its eight background layers,
		/// two roads and two front layers, the start position, the cameras; and the prefabs the battle loads.
		/// </summary>
		public static void Game()
		{
			BattleAssets();
			var start = Root("StartPosition");
			// GameManager first: its Start builds the roads before theirs run
			var gm = Root("GameManager");
			var pvp = Child("PvPMonoManager", gm);
			pvp.SetActive(false);
			pvp.AddComponent<PvPMonoManager>()._testTeam = new int[0];
			var manager = gm.AddComponent<GameManager>();
			manager.startPosition = start.transform;
			manager._defaultPlayerList = new[] { Hero.dic.Keys.Min() };
			manager.targetFrame = 30;
			manager._pvpMonoManager = pvp.GetComponent<PvPMonoManager>();
			var cams = Root("Cameras");
			cams.transform.position = new Vector3(CameraX, CameraY, -20);
			cams.AddComponent<Animation>();	// the QTE boss's zoom in and out
			cams.AddComponent<CameraClips>();
			var follow = cams.AddComponent<CameraFollow>();
			follow.xOffset = CameraX; follow.yOffset = CameraY; follow.yMin = -5; follow.yMax = 20; follow.playerYMax = 3; follow.playerYMin = -3;
			follow.followUpSpeedy = follow.followDownSpeedy = 5;
			// the camera keeps the hero's pace: the further behind, the faster
			float[] dis = { 1, 2, 4, 8, 16 }, speed = { 5, 6, 7, 9, 12 };
			for (int i = 0; i < 5; i++)
			{
				typeof(CameraFollow).GetField("disParameter" + (i + 1)).SetValue(follow, dis[i]);
				typeof(CameraFollow).GetField("speedParameter" + (i + 1)).SetValue(follow, speed[i]);
			}
			var main = Child("Main Camera", cams, typeof(Camera), typeof(CameraShake));
			main.tag = "MainCamera";
			Child("cameraPlayer", main, typeof(Camera));
			Child("cameraEffect", main, typeof(Camera));
			var qteCamera = Child("cameraQTE", main, typeof(Camera));
			Child("bgPosition", qteCamera);
			qteCamera.SetActive(false);
			// a combined skill darkens the main camera to its heroes
			main.AddComponent<MainCameraMgr>().stgateCombineSkill._camCullingData = new[] { new CamCullingData { _cam = main.GetComponent<Camera>(), _maskTranslateTo = 1 << LayerMask.NameToLayer("Player") } };

			var scene = Root("Scene");
			foreach (string n in new[] { "Bg1", "Bg2", "Bg3", "Bg4", "Bg5", "Bg6", "Bg7", "Bg8", "Front1", "Front2" })
				Child(n, scene, typeof(MyBg));
			Child("Road1", scene, typeof(MyRoad));
			Child("Road2", scene, typeof(MyRoad2));

			var myScene = scene.AddComponent<MyScene>();
			myScene.bgNumList = new string[0];
			// GameManager wakes first: MyScene and the roads read GameManager.self
			foreach (GameObject go in new[] { gm, scene, start, cams })
				go.SetActive(true);
		}

		const float CameraX = 6, CameraY = 3;

		static GameObject Root(string name, params Type[] components)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		static GameObject Child(string name, GameObject parent, params Type[] components)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>The prefab at path as written here, null when it is already there (it lasts until the engine resets).</summary>
		static GameObject Prefab(string path)
		{
			if (prefabs.TryGetValue(path, out GameObject old) && Resources.Load<GameObject>(path) == old)
				return null;
			return prefabs[path] = Engine.NewPrefab(path);
		}

		/// <summary>A part of a prefab: a child with its components, at a local position.</summary>
		static GameObject Part(GameObject parent, string name, Vector3 at, params Type[] components)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			go.transform.localPosition = at;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		/// <summary>The prefabs the battle loads, written once per boot.</summary>
		static void BattleAssets()
		{
			foreach (Hero h in Hero.dic.Values)
				HeroPrefab(Prefab("Prefabs/player/" + h.heroProfeb));
			ArenaEndlessFrames.Battle(Prefab, HeroPrefab);
			// the road pieces the roads chain: 20 long, three spawn points each; the boss roads hold their boss
			foreach (string name in new[] { "RoadA", "RoadB" })
				Piece(Prefab("Prefabs/Scenes/RoadPart/" + name), 20, 3);
			GameObject gap = Prefab("Prefabs/Scenes/RoadPart/RoadGap");
			Piece(gap, 20, 0);
			if (gap != null)
			{
				// a hole four wide in the middle
				Floor(gap, 0, 8);
				Floor(gap, 12, 20);
				Part(gap, "resetpoint", new Vector3(13, 0, 0));
			}
			BossRoad(Prefab("Prefabs/Scenes/RoadPart/BossRoad"), 3, 2001);
			BossRoad(Prefab("Prefabs/Scenes/RoadPart/QTERoad"), 4, 3001);
			GameObject hills = Prefab("Prefabs/Scenes/Background/Hills");
			Piece(hills, 40, 0);
			if (hills != null)
				hills.AddComponent<bgFollow>();
			if (MonsterPrefabConfig.dic.Count == 0)
				MonsterPrefabConfig.load();
			foreach (MonsterPrefabConfig m in MonsterPrefabConfig.dic.Values)
				MonsterPrefab(Prefab("Prefabs/Monster/" + m.m_Name), m.m_Name);
			// pick-ups: trigger boxes; bullets: small trigger boxes; effects: plain
			foreach (string name in new[] { "BuffAttack", "AwardBox", "StageKey" })
				Box(Prefab("Particle/icon/" + name), Vector3.one, typeof(SceneItem));
			Box(Prefab("Particle/icon/GoldCoin"), Vector3.one);	// a monster's gold: MonsterDropItem is added to it
			GameObject floating = Prefab("Particle/icon/FloatBuff");
			if (floating != null)
				Box(Part(floating, "icon", Vector3.zero), Vector3.one);
			Box(Prefab("Particle/Bullet/HeroBullet"), new Vector3(0.5f, 0.5f, 1), typeof(Bullet));
			GameObject shot = Prefab("Particle/Bullet/MonsterBullet");
			Box(shot, new Vector3(0.5f, 0.5f, 1), typeof(Bullet));
			if (shot != null)
				shot.GetComponent<Bullet>().transDirecttion = Vector3.left;	// monsters shoot back at the hero
			// the layer collision matrix: pick-ups meet heroes only, bullets meet hit boxes only
			int item = LayerMask.NameToLayer("Item"), bullet = LayerMask.NameToLayer("Bullet");
			foreach (string other in new[] { "Default", "Enemy", "EnemyCollider", "PlayerCollider", "Bullet", "Item", "Floor", "RoadBlock" })
				Physics.IgnoreLayerCollision(item, LayerMask.NameToLayer(other));
			foreach (string other in new[] { "Default", "Player", "Enemy", "Bullet", "Floor", "RoadBlock" })
				Physics.IgnoreLayerCollision(bullet, LayerMask.NameToLayer(other));
		}

		/// <summary>
		/// A hero: the runner (speeds, gravity, a character controller 2 high, its buffs), its model holding the
		/// animator, the shot and skill controllers and the fire point, its hit body on PlayerCollider, head and foot.
		/// </summary>
		static void HeroPrefab(GameObject a)
		{
			if (a == null)
				return;
			a.layer = LayerMask.NameToLayer("Player");
			var cc = a.AddComponent<CharacterController>();
			cc.radius = 0.5f; cc.height = 2; cc.center = new Vector3(0, 1, 0);
			a.AddComponent<RunBuffManager>();
			GameObject model = Part(a, "model", Vector3.zero, typeof(Animator), typeof(ShotController), typeof(PlayerSkillController), typeof(HeroClips));
			Part(model, "firepoint", new Vector3(0.8f, 1.2f, 0));
			var body = Part(a, "body", Vector3.zero);
			body.layer = LayerMask.NameToLayer("PlayerCollider");
			body.AddComponent<Collider>().size = new Vector3(1, 2, 1);
			body.GetComponent<Collider>().center = new Vector3(0, 1, 0);
			body.AddComponent<RunHealth>().myAIType = AIType.PLayer;
			Part(Part(a, "underfootpoint", Vector3.zero), "smoke", Vector3.zero);
			Part(a, "petpoint", new Vector3(-1.5f, 1.5f, 0));
			Part(a, "hitposition", new Vector3(0, 1, 0));	// where a boss's chest and its items fly to
			var run = a.AddComponent<RunPlayerController>();
			run.moveSpeed = 6; run.jumpSpeed = 12; run.jumpSpeed2 = 10; run.gravity = -30; run.dodgeSpeed = 8; run.jumpInterval = 0.1f;
			run.playerTop = Part(a, "top", new Vector3(0, 2, 0)).transform;
			run._headtop = Part(a, "headtop", new Vector3(0, 2.2f, 0)).transform;
			run.myYao = Part(model, "yao", new Vector3(0, 1.2f, 0)).transform;
			run.skillController = model.GetComponent<PlayerSkillController>();
			model.GetComponent<ShotController>().skillController = run.skillController;
			Scenes.EmptyLists(a);
		}

		/// <summary>A road or background piece: a start point, an end point length further, and count spawn points between.</summary>
		static void Piece(GameObject a, float length, int count)
		{
			if (a == null)
				return;
			Part(a, "startpoint", Vector3.zero);
			Part(a, "endpoint", new Vector3(length, 0, 0));
			if (count > 0)
			{
				Floor(a, 0, length);
				Part(a, "resetpoint", new Vector3(1, 0, 0));	// where a hero who fell comes back
				GameObject points = Part(a, "monsterpoint", Vector3.zero);
				for (int i = 1; i <= count; i++)
					Part(points, "p" + i, new Vector3(length * i / (count + 1), 0, 0), typeof(MonsterPoint));
			}
			Scenes.EmptyLists(a);
		}

		/// <summary>The road's surface from x0 to x1: a floor box whose top is the piece's height.</summary>
		static void Floor(GameObject piece, float x0, float x1)
		{
			var floor = Part(piece, "floor", Vector3.zero);
			floor.layer = LayerMask.NameToLayer("Floor");
			var box = floor.AddComponent<Collider>();
			box.size = new Vector3(x1 - x0, 1, 4);
			box.center = new Vector3((x0 + x1) / 2, -0.5f, 0);
		}

		static void BossRoad(GameObject a, int prefab, int monster)
		{
			if (a == null)
				return;
			Piece(a, 30, 1);
			MonsterPoint p = a.GetComponentsInChildren<MonsterPoint>(true)[0];
			p.generateType = 1;
			p.monsterId = prefab;
			p.monInfoId = monster;
			p.monsterNum = 1;
		}

		/// <summary>A monster: its AI (the component its name names) with its skills and clips on a character controller on Enemy, its hit box (the RunHealth) on EnemyCollider, its fire point.</summary>
		static void MonsterPrefab(GameObject a, string ai)
		{
			if (a == null)
				return;
			a.layer = LayerMask.NameToLayer("Enemy");
			var cc = a.AddComponent<CharacterController>();
			cc.radius = 0.5f; cc.height = 2; cc.center = new Vector3(0, 1, 0);
			var body = Part(a, "body", Vector3.zero);
			body.layer = LayerMask.NameToLayer("EnemyCollider");
			body.AddComponent<Collider>().size = new Vector3(1, 2, 1);
			body.GetComponent<Collider>().center = new Vector3(0, 1, 0);
			body.AddComponent<RunHealth>();
			// facing the hero (yaw 270: the model's front, +z, to the left), the fire point in front
			a.transform.eulerAngles = new Vector3(0, 270, 0);
			Part(a, "firepoint", new Vector3(0, 1.2f, 0.6f));
			a.AddComponent<Animation>();
			// its clips: 1 idle, 2 turn, 3 alert, 4 attack, 5 hurt, 6 dead, 7 shot, 8 jump, 9 move, 10 debut
			a.AddComponent<RunAnimation>().myRAnimSets = Enumerable.Range(1, 10).Select(i => new RunAnimationSet
			{
				bLoop = i == 1 || i == 9, nState = i, normalSpeed = 1, m_efSet = new AnimEffect[0],
				m_szAniClip = new AnimationClip { name = ai + "_" + i, length = 1 },
			}).ToArray();
			a.AddComponent<MonsterClips>();
			a.AddComponent<RunSkill>();
			Component c = a.AddComponent(typeof(GameManager).Assembly.GetType(ai));
			if (c is BossAI boss)
				boss.myTop = Part(a, "top", new Vector3(0, 3, 0)).transform;
			if (c is QTEBoss qte)
			{
				// its touch points (the strike-back's places), the touch targets and the bars it puts on the screen
				a.tag = "QTEBoss";	// the cameras' zoom events find it by its tag
				Part(a, "ViewTarget", new Vector3(0, 1.5f, 0));
				// enough points for the strike-back's targets alive at once (a target lives normalTime, a new one comes each strikeInterval: 3 / 0.5)
				qte.touchPointParent = Enumerable.Range(0, 8).Select(i => Part(a, "touchpoint" + i, new Vector3(i % 2 - 0.5f, 1 + i / 2, -1)).transform).ToArray();
				qte.touchUI = qte.trapTouchUI = qte.rewardTouchUI = qte.strikeBackTouchUI = QteTouch();
				qte.energyBar = Bar("UI/QTEEnergyBar");
				qte.StrikebackTimeBar = Bar("UI/QTEStrikebackTimeBar");
				qte.rateUI = Prefab("UI/QTERate") ?? Resources.Load<GameObject>("UI/QTERate");
				if (qte.rateUI.transform.childCount == 0)
				{
					qte.rateUI.AddComponent<UISprite>();
					Part(qte.rateUI, "Label", Vector3.zero, typeof(UILabel));
					Part(qte.rateUI, "Sprite", Vector3.zero, typeof(UISprite));
				}
			}
			if (c is Block block)
			{
				block._normalBlock = Part(a, "normal", Vector3.zero);
				block._brokenBlock = Part(a, "broken", Vector3.zero);
			}
			Scenes.EmptyLists(a);
		}

		/// <summary>A QTE target: a sprite a tap (OnClickQTE) answers.</summary>
		static GameObject QteTouch()
		{
			GameObject a = Prefab("UI/QTETouch");
			if (a == null)
				return Resources.Load<GameObject>("UI/QTETouch");
			var sprite = a.AddComponent<UISprite>();
			sprite.width = sprite.height = 100;
			OnClick(a, a.AddComponent<QTETouch>(), "OnClickQTE");
			return a;
		}

		static GameObject Bar(string path)
		{
			GameObject a = Prefab(path);
			if (a == null)
				return Resources.Load<GameObject>(path);
			a.AddComponent<UISlider>();
			return a;
		}

		/// <summary>A trigger box with the components.</summary>
		static void Box(GameObject a, Vector3 size, params Type[] components)
		{
			if (a == null)
				return;
			var c = a.AddComponent<Collider>();
			c.size = size;
			c.isTrigger = true;
			foreach (Type t in components) a.AddComponent(t);
			Scenes.EmptyLists(a);
		}

		/// <summary>Called by Scenes.Wire before it adds the buttons.</summary>
		public static void Setup(GameObject asset)
		{
			// a UILocalize sits on the label it fills (the story dialog's lines and names, the stage and chapter names, the battle's target)
			if (new[] { "DialogFrame", "StageChooseFrame", "StageDetailFrame", "BattleFrame" }.Any(n => asset.GetComponent(n) != null))
				foreach (UILocalize l in asset.GetComponentsInChildren<UILocalize>(true))
					if (l.GetComponent("UILabel") == null) l.gameObject.AddComponent<UILabel>();
			// each side's text, name and portrait show with its panel
			if (asset.GetComponent("DialogFrame") is DialogFrame d && d.leftIcon_Tex.transform.parent != d.trLeftDialog)
				foreach (Component c in new Component[] { d.leftDialogText_UIlocalize, d.leftHeroName_UIlocalize, d.leftIcon_Tex, d.rightDialogText_UIlocalize, d.rightHeroName_UIlocalize, d.rightIcon_Tex })
					c.transform.parent = c.name.StartsWith("left") ? d.trLeftDialog : d.trRightDialog;
			// the maps, their icons and the detail's stars and drops: StageFrames
			if (asset.GetComponent("StageChooseFrame") != null)
				IconAtlases();
			foreach (StageDetailFrame f in asset.GetComponentsInChildren<StageDetailFrame>(true))
			{
				// sweeping as many times as are left (up to ten): the button passes that count
				f._btnWipeTen.gameObject.AddComponent<WipeMany>().frame = f;
				f._btnWipeTen.onClick.Add(new EventDelegate(f._btnWipeTen.GetComponent<WipeMany>(), "Run"));
			}
			// the sweep result's rows (loaded by name) show their items one by one, a clip each
			if (asset.GetComponent("WipeResultFrame") != null)
				foreach (string row in new[] { "UI/WipeReward", "UI/WipeExReward" })
				{
					WipeReward w = Resources.Load<GameObject>(row).GetComponent<WipeReward>();
					if (w.singleItemAnimation == null) w.singleItemAnimation = new AnimationClip { name = "Single_Item_Animation", length = 0.3f };
				}
			foreach (ChallengeStarFrame f in asset.GetComponentsInChildren<ChallengeStarFrame>(true))
			{
				f.bestScore_UIlabel.transform.parent = f.trBestScore;	// the best record shows with its panel
				foreach (string n in new[] { "dropItems", "trObtainedMark", "recommandPower_UIlabel", "requireCondition_UIlabel" })
					Slots(f, n, 2);
			}
			foreach (BattleFrame f in asset.GetComponentsInChildren<BattleFrame>(true))
			{
				// three hero portraits (a tap switches), three skill buttons and the combined skill's
				Slots(f, "_players", 3);
				f._players[0]._bIsCurPlayer = true;	// the first shows the hero on the road (the team's first); a switch swaps the heroes, not the slots
				// the boss's bar, name and bar count show with the bar, once the boss attacks
				foreach (Component c in new Component[] { f.bossHp1_UIsprite, f.bossHp2_UIsprite, f.bossHp3_UIsprite, f.bossHPBarCount_UILabel, f.bossName_UILabel })
					c.transform.parent = f.trBossHp;
				f.trBossHp.gameObject.SetActive(false);
				// the blood that splashes over the screen when the hero is near death: a sprite prefab
				GameObject blood = Resources.Load<GameObject>("UI/SplashBlood");
				f._statusFrame.stateSplashBlood._prefabSplashBlood = blood.GetComponent("UISprite") as UISprite ?? blood.AddComponent<UISprite>();
				Slots(f, "_skillIcons", 3);
				foreach (BattleSkillIconItem icon in f._skillIcons.Concat(new[] { f._skillCombileIcon }))
					Button(icon, "OnSkillClick");
				// the jump and fire buttons act while held
				Hold(f.JumpCollider.gameObject, f, "OnPressJump", "OnReleaseJump");
				Hold(f.FireCollider.gameObject, f, "OnPressFire", "OnRealseFire");
				// the other modes' parts and the dash prompt are off
				foreach (Component c in new Component[] { f._PvpFrame, f.trEndlessTarget, f._endlessChangeScene, f.blackCover })
					c.gameObject.SetActive(false);
				foreach (GameObject go in new[] { f.StartDashUI, f.startDashBt, f.endDashBt })
					go.SetActive(false);
			}
			foreach (PauseFrame f in asset.GetComponentsInChildren<PauseFrame>(true))
			{
				// the countdown: each number scales and fades for half a second, then the next comes
				foreach (var (t, next) in new[] { (f.label3, "End3"), (f.label2, "End2"), (f.label1, "End1"), (f.trGo, "EndGo") })
				{
					t.gameObject.SetActive(false);
					var scale = t.gameObject.AddComponent<TweenScale>();
					var alpha = t.gameObject.AddComponent<TweenAlpha>();
					scale.duration = alpha.duration = 0.5f;
					scale.enabled = alpha.enabled = false;
					alpha.onFinished.Add(new EventDelegate(f, next));
				}
				f.bossWarn.gameObject.SetActive(false);
				// the pause panel's buttons
				OnClick(f.cancelPauseBt, f, "OnClickPause");
				OnClick(f.restartBt, f, "OnClickRestart");
				OnClick(f.exitToUIBt, f, "OnClickExitToUI");
			}
			foreach (GameEndFrame f in asset.GetComponentsInChildren<GameEndFrame>(true))
			{
				// the stars and the best-record texts come on one by one; the way back once all have
				Slots(f, "trStars", 3);
				Slots(f, "trBestRecordTexts", 3);
				foreach (Transform t in f.trStars.Concat(f.trBestRecordTexts).Concat(new[] { f.trNoStarMessage, f.trBestRecord }))
					t.gameObject.SetActive(false);
				Back(f, f.trOnceMore, f.trComeBack);
			}
			foreach (GameLoseFrame f in asset.GetComponentsInChildren<GameLoseFrame>(true))
				Back(f, f.trOnceMore, f.trComeBack);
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

		/// <summary>A result screen: its opening clip fills it in (RealSetGameEndInfo); replay and back show when it is done.</summary>
		static void Back(MonoBehaviour frame, Transform again, Transform back)
		{
			frame.gameObject.AddComponent<OpeningClip>().method = "RealSetGameEndInfo";
			OnClick(again.gameObject, frame, "OnClickReStartBtn");
			OnClick(back.gameObject, frame, "OnClickBackBtn");
			again.gameObject.SetActive(false);
			back.gameObject.SetActive(false);
		}

		static void OnClick(GameObject go, MonoBehaviour target, string method)
		{
			go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		}

		/// <summary>A button held down: UICamera.Press calls the first method, the release the second.</summary>
		static void Hold(GameObject go, MonoBehaviour target, string press, string release)
		{
			var t = go.AddComponent<UIEventTrigger>();
			t.onPress.Add(new EventDelegate(target, press));
			t.onRelease.Add(new EventDelegate(target, release));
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

		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}
	}

	/// <summary>
	/// Stands in for the hero's animator controller and its clips: when the animator's fireInt turns to a
	/// clip's number the clip plays, calling its events on the model as the engine would (the shot, the
	/// skill's damage, the end of the skill, the shot's StopFire).
	/// </summary>
	public class HeroClips : MonoBehaviour
	{
		/// <summary>fireInt -> (time of the hit event, the hit event, the clip's length, the end event and its number).</summary>
		static readonly Dictionary<int, (float hit, string hitEvent, float length, string endEvent, int endValue)> clips = new Dictionary<int, (float, string, float, string, int)>
		{
			{ 1, (0.1f, "FireBullet1", 0.25f, "EndofSkill1", 0) },	// the shot
			{ 2, (0.3f, "AddCurSkillDamage", 0.6f, "OnAnimEndAct", 0) },	// a skill
			{ 3, (0.3f, "AddCurSkillDamage", 0.6f, "OnAnimEndAct", 1) },	// a called hero's strike, its end ends the call
			{ 4, (0f, null, 0.5f, "EndEvade", 0) },	// the evade
			{ 5, (0f, null, 0.5f, "OnAnimEndAct", 0) },	// the dash
			{ 6, (0.3f, "AddCurSkillDamage", 0.8f, "OnAnimEndAct", 2) },	// a combined strike
			{ 99, (0f, null, 0.5f, "OnAnimEndAct", 99) },	// appearing on stage
		};
		Animator animator;
		int playing;
		float time;
		bool hit;

		void Update()
		{
			if (animator == null)
				animator = GetComponent<Animator>();
			int clip = animator.GetInteger("fireInt");
			if (clip != playing)
			{
				playing = clip;
				time = 0;
				hit = false;
			}
			if (!clips.TryGetValue(playing, out var c))
				return;
			time += Time.deltaTime;
			if (!hit && c.hitEvent != null && time >= c.hit)
			{
				hit = true;
				gameObject.SendMessage(c.hitEvent, 0, SendMessageOptions.DontRequireReceiver);
			}
			if (time >= c.length)
			{
				time = 0;
				hit = false;
				gameObject.SendMessage(c.endEvent, c.endValue, SendMessageOptions.DontRequireReceiver);
				if (playing == 1)
					gameObject.SendMessage("StopFire", SendMessageOptions.DontRequireReceiver);	// the shot's last event: the fire stops once it is no longer held
			}
		}
	}

	/// <summary>Stands in for a frame's opening animation: when it ends (half a second after the frame shows) its event calls the method.</summary>
	public class OpeningClip : MonoBehaviour
	{
		public string method;
		int frames;

		void OnEnable() { frames = 15; }

		void Update()
		{
			if (frames > 0 && --frames == 0)
				SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>Stands in for a monster's attack clips: 0.3 s into a boss's attack clip (set 4) the clip's event fires the skill's bullets; a QTE boss's skill clip (set 3) starts its touch points, its hurt clip (set 5) ends its hurt.</summary>
	public class MonsterClips : MonoBehaviour
	{
		readonly Dictionary<string, float> last = new Dictionary<string, float>();

		void Update()
		{
			foreach (AnimationState st in GetComponent<Animation>())
			{
				last.TryGetValue(st.name, out float was);
				float now = st.enabled ? st.time : -1;
				last[st.name] = now;
				if (now < 0.3f || was >= 0.3f && was <= now)
					continue;
				if (st.name == "BossAI_4")
					SendMessage("FireBullet", 0, SendMessageOptions.DontRequireReceiver);
				else if (st.name == "QTEBoss_3")
					SendMessage("AnimationStartTouch", SendMessageOptions.DontRequireReceiver);
				else if (st.name == "QTEBoss_5")
					SendMessage("HurtEnd", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>Stands in for the sweep-many button's NGUI delegate, which passes the frame's CanWipeCount.</summary>
	public class WipeMany : MonoBehaviour
	{
		[HideInInspector] public StageDetailFrame frame;
		public void Run() { frame.OnClickWipe10(frame.CanWipeCount); }
	}

	/// <summary>Stands in for the cameras' zoom clips: when the QTE zoom in or out ends, its event tells CameraFollow.</summary>
	public class CameraClips : MonoBehaviour
	{
		readonly HashSet<string> playing = new HashSet<string>();

		void Update()
		{
			foreach (AnimationState st in GetComponent<Animation>())
			{
				if (st.enabled)
					playing.Add(st.name);
				else if (playing.Remove(st.name))
					SendMessage(st.name == "cameraZoomIn" ? "ZoomInEnd" : "ZoomOutEnd", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
