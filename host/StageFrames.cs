// The start: the stage screens' prefab data their code implies (each chapter's stage map and its enemy icons, the stage detail's stars, drop slots and buy button).
using System.Linq;
using UnityEngine;

namespace GameHost
{
	public static class StageFrames
	{
		/// <summary>Called by Scenes.Wire last, after the buttons of the OnClick pattern are made.</summary>
		public static void Setup(GameObject asset)
		{
			// the chapters' stage maps the stage screen loads ("Stage" + chapter): an icon holder per stage, named its id,
			// and the enemy icons put on them, which pass their stage on a click
			if (asset.GetComponent("StageChooseFrame") != null)
			{
				foreach (var chapter in CSVHelper.CsvHelper.ParseCSV("CopyConfig", null, false).Skip(3).Select(r => r.ToArray()).Where(d => d.Length > 1).GroupBy(d => d[1]))
				{
					var map = Resources.Load<GameObject>("UI/Stage" + chapter.Key).GetComponent<StageInfomations>();
					if (map.subStages.Length == 0)
						map.subStages = chapter.Select(d => new SubStage { trSubStageIcon = Engine.NewPlaceholder(d[0], map.transform).transform }).ToArray();
				}
				foreach (string name in new[] { "NormalEnemyIcon", "BossEnemyIcon" })
				{
					var icon = Resources.Load<GameObject>("UI/" + name).GetComponent<SingleEnemyIcon>();
					if (icon.trStars.Length > 0) continue;
					// the stars, the clear ring and the current mark show as the stage's record says
					icon.trStars = Stars(icon.starTable_UItable.transform);
					icon.clearRing_UIsprite.gameObject.SetActive(false);
					if (icon is NormalEnemyIcon normal) normal.currentMark_UIsprite.gameObject.SetActive(false);
					Button(icon, "OnClickChooseStage");
				}
			}
			if (asset.GetComponent("StageDetailFrame") is StageDetailFrame detail)
			{
				detail.stageStars = Stars(detail.transform);
				detail.dropItems = Enumerable.Range(0, 3).Select(i =>
				{
					Transform slot = Engine.NewPlaceholder("dropItems" + i, detail.transform).transform;
					return new DropItem
					{
						itemIcon_UIsprite = Engine.NewPlaceholder("itemIcon_UIsprite", slot, typeof(UISprite)).GetComponent<UISprite>(),
						itemFrame_UIsprite = Engine.NewPlaceholder("itemFrame_UIsprite", slot, typeof(UISprite)).GetComponent<UISprite>(),
						itemCount_UILabel = Engine.NewPlaceholder("itemCount_UILabel", slot, typeof(UILabel)).GetComponent<UILabel>(),
					};
				}).ToArray();
				// the buy button is the one the frame shows when the day's runs are used
				Transform buy = detail.transform.Cast<Transform>().FirstOrDefault(c => c.name == "OnBnClickBuyTimes");
				if (buy != null) buy.parent = detail._btnBuyTimes;
			}
		}

		static Transform[] Stars(Transform t)
		{
			return Enumerable.Range(1, 3).Select(i => { var s = Engine.NewPlaceholder("star" + i, t); s.SetActive(false); return s.transform; }).ToArray();
		}

		static void Button(MonoBehaviour b, string method)
		{
			Engine.NewPlaceholder(method, b.transform, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(b, method));
		}
	}
}
