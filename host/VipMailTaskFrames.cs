// The start: the VIP, mail and task frame prefabs' data their code implies (the task tabs and their lists, a task row's reward slots and backgrounds, the item sprites' atlases).
using System.Linq;
using UnityEngine;

namespace GameHost
{
	public static class VipMailTaskFrames
	{
		static readonly string[] frames = { "FrameVIP", "FramePayFirst", "FrameTask", "FrameMailDetail", "FrameDiamondToGold", "FrameChat" };

		/// <summary>Called by Scenes.Wire before it adds the buttons.</summary>
		public static void Setup(GameObject asset)
		{
			// handlers whose names the wiring's click pattern misses
			if (asset.GetComponent("CommonFrame") != null)
				Button(asset.GetComponent<CommonFrame>(), "OnBnClicRecharge");
			if (!frames.Any(n => asset.GetComponent(n) != null))
				return;
			foreach (RechargeInterface r in asset.GetComponentsInChildren<RechargeInterface>(true))
				Button(r, "OnBnClick");
			// the list templates under a misspelt name stay off too
			foreach (Elem_VIPFramePurchase p in asset.GetComponentsInChildren<Elem_VIPFramePurchase>(true))
				p._prefatItem.gameObject.SetActive(false);
			foreach (FrameChat c in asset.GetComponentsInChildren<FrameChat>(true))
				c._prefatChatItem.gameObject.SetActive(false);
			foreach (FrameTask f in asset.GetComponentsInChildren<FrameTask>(true))
			{
				// the daily and the achievement list, each under the tab (a toggle) that shows it
				f._lstItems = new[] { "_lstDayTask", "_lstAchMission" }.Select(n => Engine.NewPlaceholder(n, f._scrollView.transform).AddComponent<UIControl_List>()).ToArray();
				UIToggle ach = Engine.NewPlaceholder("_toggleAchMission", f.transform).AddComponent<UIToggle>();
				ach.group = f._toggleDayTask.group = 59;
				Tab(f._toggleDayTask, f, false);
				Tab(ach, f, true);
				Elem_TaskItem row = f._prefabTaskItem;
				row._resLines = Enumerable.Range(0, 3).Select(i => Engine.NewPlaceholder("_resLine" + i, row.transform).AddComponent<Elem_ResLine>()).ToArray();
				row._strSpriteName = new[] { "renwu_bg_doing", "renwu_bg_done" };
			}
			// an item's type icon looks its sprite up in the atlas
			foreach (UISprite s in asset.GetComponentsInChildren<UISprite>(true))
				if (s.atlas == null)
					s.atlas = s.gameObject.AddComponent<UIAtlas>();
		}
		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}

		static void Tab(UIToggle tab, FrameTask frame, bool achievements)
		{
			var r = tab.gameObject.AddComponent<TaskTab>();
			r.frame = frame;
			r.achievements = achievements;
			tab.onChange.Add(new EventDelegate(r, "Run"));
		}
	}

	/// <summary>Stands in for the task tabs' NGUI event delegates, which pass the toggle's state.</summary>
	public class TaskTab : MonoBehaviour
	{
		[HideInInspector] public FrameTask frame;
		public bool achievements;

		public void Run()
		{
			if (achievements) frame.OnToggle_AchMission(UIToggle.current.value);
			else frame.OnToggle_DayTask(UIToggle.current.value);
		}
	}
}
