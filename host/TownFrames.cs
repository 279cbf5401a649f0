// The start: the town's, the top bar's and the player settings' prefab data their code implies (the stage button, the resource pop list's buttons, the nick confirm, the switches, the head icon and frame cells, the icon atlases' sprites, the level-up popup's atlases).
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
				Button(town, "StartGame");
			}
			if (asset.GetComponent("FrameMask") is FrameMask mask)
			{
				// the guide's mask hooks OnBnClickAction on its target's own button, it has no button of its own
				Transform action = Child(mask.transform, "OnBnClickAction");
				if (action != null) Object.DestroyImmediate(action.gameObject);
			}
			if (asset.GetComponent("ChangeNickFrame") is ChangeNickFrame nick)
				Button(nick._change, "OnConfirmNickName");
			foreach (Elem_Switch sw in asset.GetComponentsInChildren<Elem_Switch>(true))
			{
				// index 0 the on sprite, 1 the off one; the slider tells the switch its value
				sw._strSliderSpriteName = new[] { "switch_bg_on", "switch_bg_off" };
				sw._strThumbSpriteName = new[] { "switch_on", "switch_off" };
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
