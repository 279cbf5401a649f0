// The start: the town's, the top bar's and the player settings' prefab data their code implies (the stage button, the frames with no way back, the resource pop list's buttons, the nick confirm, the switches, the head icon and frame cells, the icon atlases' sprites, the level-up popup's atlases and its show's clips, the message box's labels, the red points on the town's and the top bar's buttons).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameHost
{
	public static class TownFrames
	{
		/// <summary>Called by Scenes.Wire last, after the buttons of the OnClick pattern and the nested widgets are made.</summary>
		public static void Setup(GameObject asset)
		{
			if (asset.GetComponent("CommonFrame") is CommonFrame top)
			{
				IconAtlases();
				// the top bar's resource pop list and its row template
				ResourcePopList pop = top.resourceInfo.otherPopList;
				Button(pop, "OnClickPopList");
				Button(pop.singleResource.GetComponent<SingleResource>(), "OnClickSingleResource");
				pop.singleResource.SetActive(false);
			}
			if (asset.GetComponent("MainFrame") is MainFrame town)
			{
				// the stage button calls StartGame; OnClickEnterDungeon is where its replies end
				Transform enter = Child(town.transform, "OnClickEnterDungeon");
				if (enter != null) Object.DestroyImmediate(enter.gameObject);
				if (Child(town.transform, "StartGame") == null) Button(town, "StartGame");
				Badges(town.transform, TownBadges);
			}
			// the frames with no way back hide the top bar's back button: the town, the battle and its story dialogs
			if ((asset.GetComponent("MainFrame") ?? asset.GetComponent("BattleFrame") ?? asset.GetComponent("DialogFrame")) is IFrame noBack)
				noBack.isRequireBack = false;
			if (asset.GetComponent("FrameChat") is FrameChat chat)
				chat._redPoint._CheckTypeMask = (int)RedPointCheckType.ChatNewNtf;
			if (asset.GetComponent("FrameMask") is FrameMask mask)
			{
				// the guide's mask hooks OnBnClickAction on its target's own button, it has no button of its own
				Transform action = Child(mask.transform, "OnBnClickAction");
				if (action != null) Object.DestroyImmediate(action.gameObject);
			}
			// the message box's title and text: each UILocalize sits on its label
			if (asset.GetComponent("ChooseWarningFrame") is ChooseWarningFrame warn)
				foreach (UILocalize loc in new[] { warn.title_UIlocalize, warn.content_UIlocalize })
					if (loc.GetComponent("UILabel") == null) loc.gameObject.AddComponent<UILabel>();
			if (asset.GetComponent("ChangeNickFrame") is ChangeNickFrame nick)
				Button(nick._change, "OnConfirmNickName");
			foreach (Elem_Switch sw in asset.GetComponentsInChildren<Elem_Switch>(true))
			{
				// index 0 the on sprite, 1 the off one; the slider tells the switch its value
				sw._strSliderSpriteName = new[] { "switch_bg_on", "switch_bg_off" };
				sw._strThumbSpriteName = new[] { "switch_on", "switch_off" };
				// the slider starts on (value 1), its sprites too
				sw._spriteSlider.spriteName = "switch_bg_on";
				sw._spriteThumb.spriteName = "switch_on";
				sw._sldSwitch.onChange.Add(new EventDelegate(sw.gameObject.AddComponent<SwitchRelay>(), "Run"));
			}
			// the cells these frames load themselves (ResourceManager "HeadIcon", "HeadFrameChoose")
			if (asset.GetComponent("HeadIconChooseFrame") != null)
			{
				var cell = Resources.Load<GameObject>("UI/HeadIcon").GetComponent<HeadIconChoose>();
				if (Child(cell.transform, "OnClickHeadIcon") == null) Button(cell, "OnClickHeadIcon");
			}
			if (asset.GetComponent("HeadFrameChooseFrame") != null)
			{
				var cell = Resources.Load<GameObject>("UI/HeadFrameChoose").GetComponent<HeadFrameChoose>();
				if (Child(cell.transform, "OnPressHeadFrame") == null)
					Engine.NewPlaceholder("OnPressHeadFrame", cell.transform, typeof(UIEventTrigger)).GetComponent<UIEventTrigger>().onPress.Add(new EventDelegate(cell, "OnPressHeadFrame"));
			}
			// the show after it plays the start and the model clips (LotterAnimEffectType's order)
			if (asset.GetComponent("FrameExhibitShow") != null)
				foreach (Elem_LotteryAnimEffect e in asset.GetComponentsInChildren<Elem_LotteryAnimEffect>(true))
					if (e._anims.Length == 0)
						e._anims = new[] { "start", "model" }.Select(n => Engine.NewPlaceholder(n, e.transform).AddComponent<Animation>()).ToArray();
			// the items it shows look their type sprite up in the atlas
			if (asset.GetComponent("FramePlayerLevelUp") != null)
				foreach (UISprite s in asset.GetComponentsInChildren<UISprite>(true))
					if (s.atlas == null)
						s.atlas = s.gameObject.AddComponent<UIAtlas>();
		}

		/// <summary>Art is blank: the icon atlases hold the sprites IconSetConfig says are in them, so IconSet finds each icon's atlas.</summary>
		static void IconAtlases()
		{
			foreach (CSVHelper.CsvRow row in CSVHelper.CsvHelper.ParseCSV("IconSetConfig", null, false).Skip(3))
			{
				string[] d = row.ToArray();
				if (d.Length < 2 || d[0].Length == 0) continue;
				UIAtlas atlas = Resources.Load<UIAtlas>("Icons/" + d[1]);
				if (atlas.GetSprite(d[0]) == null) atlas.spriteList.Add(new UISpriteData { name = d[0] });
			}
		}

		const RedPointCheckType Hero = RedPointCheckType.HeroRankUp | RedPointCheckType.HeroCanGainOrStarUp | RedPointCheckType.WeaponCanEquiped | RedPointCheckType.WidgetCanEquiped;
		static readonly Dictionary<string, RedPointCheckType> TownBadges = new Dictionary<string, RedPointCheckType>
		{
			["OnClickMailBox"] = RedPointCheckType.NewMail, ["OnClickArenaFrame"] = RedPointCheckType.BeAttackedInArena,
			["OnClickShop"] = RedPointCheckType.RandomShopRefresh, ["OnClickLottery"] = RedPointCheckType.LotteryFree,
			["OnClickShowBuildingStorage"] = RedPointCheckType.BuildingCanUpgrade_Storage, ["OnClickShowResourceBtn"] = RedPointCheckType.BuildingCanUpgrade_Make,
			["OnClickShowBuildingResCreator"] = RedPointCheckType.BuildingCanUpgrade_ResCreator | RedPointCheckType.ResBuildingCanHarvest,
			["OnClickShowBuildingUpgrade"] = RedPointCheckType.BuildingCanUpgrade_Time,
		}, TopBadges = new Dictionary<string, RedPointCheckType>
		{
			["OnClickTask"] = RedPointCheckType.CompleteTask, ["ClickshowCharInterface"] = Hero,
			["OnBnClickPet"] = RedPointCheckType.PetRankUp | RedPointCheckType.PetCanGainOrStarUp, ["OnClickShowBagFrame"] = RedPointCheckType.ItemCanCombine,
		};

		/// <summary>The top bar's red points, made by Scenes.Login once the UI's managers are up (RedPoint listens to RedPointCheckManager).</summary>
		public static void TopBar(CommonFrame top) { Badges(top.transform, TopBadges); }

		/// <summary>A "redPoint" sprite under each button, its RedPoint watching the button's types (shown while any is on).</summary>
		static void Badges(Transform root, Dictionary<string, RedPointCheckType> badges)
		{
			foreach (var b in badges)
			{
				Transform button = Child(root, b.Key);
				if (button == null || Child(button, "redPoint") != null) continue;
				GameObject dot = Engine.NewPlaceholder("redPoint", button, typeof(UISprite));
				dot.SetActive(false);
				dot.GetComponent<UISprite>().spriteName = "red_point";
				var rp = dot.AddComponent<RedPoint>();
				rp._CheckTypeMask = (int)b.Value;
				Object.DestroyImmediate(rp._trAutoValueGetFrom.gameObject);
				dot.SetActive(true);
			}
		}

		static Transform Child(Transform t, string name) { return t.Cast<Transform>().FirstOrDefault(c => c.name == name); }

		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}
	}

	/// <summary>Stands in for the switch slider's NGUI event delegate, which passes the slider's value to Elem_Switch.OnSwitchValueChanged.</summary>
	public class SwitchRelay : MonoBehaviour
	{
		public void Run() { GetComponent<Elem_Switch>().OnSwitchValueChanged(UIProgressBar.current.value); }
	}
}
