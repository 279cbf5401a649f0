/*
 * Keeps the embellishment controllers of one displayed hero, grouped in lists by EmbellishType.
 * Init_Embellish rebuilds an empty list for every type, attaches a WeaponCtrler to the hero's left
 * and right weapon bind points under the root, and shows the widget recorded for the hero in
 * heroInfo. SwitchEmbellish and DropEmbellish then pass new IDs or drop requests to the stored
 * controllers, and GetEmbellish reads them back. Those later methods index the dictionary
 * directly, so Init_Embellish must have filled it first; an unknown hero ID makes it return before
 * that.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 角色装饰物的控制器
/// </summary>
public class EmbellishCtrlMgr
{
	private Dictionary<EmbellishType, List<RoleEmbellishBase>> _dictCtrlers = new Dictionary<EmbellishType, List<RoleEmbellishBase>>();

	/// <summary>
	/// Scratch list reused by DropEmbellish so no list is allocated per call; it is left empty
	/// between calls.
	/// </summary>
	private List<RoleEmbellishBase> _lstToRemove = new List<RoleEmbellishBase>();

	private RoleBindPointsMgr _bindPointMgr;

	private Transform _root;

	private int _nHeroId;

	public void Init_Embellish(int nHeroID, HeroInfoBase heroInfo, RoleBindPointsMgr bindPointMgr, Transform root, Action<GameObject> afterLoad = null)
	{
		if (!Hero.dic.ContainsKey(nHeroID))
		{
			return;
		}
		_nHeroId = nHeroID;

		_bindPointMgr = bindPointMgr;
		_root = root;

		_dictCtrlers.Clear();
		// The cast (EmbellishType)i only yields each enum member if the values run 0, 1, 2 and so
		// on without gaps.
		for (int i = 0; i < ToolsUseful.GetEnumLength(typeof(EmbellishType)); i++)
		{
			_dictCtrlers.Add((EmbellishType)i, new List<RoleEmbellishBase>());
		}

		for (int i = 0; i < _dictCtrlers.Count; i++)
		{
			EmbellishType type = (EmbellishType)i;

			switch (type)
			{
				case EmbellishType.Weapon:
					{
						var heroConfig = Hero.dic[nHeroID];

						// Each hand is handled alone: a missing bind point skips that side, so the
						// Weapon list can end up with zero, one or two controllers.
						_bindPointMgr.ReGenerateBindPoints(heroConfig.heroWeaponLeftBindPoint, _root, true);
						var bindLeft = _bindPointMgr.GetBindPointEx(heroConfig.heroWeaponLeftBindPoint, _root);
						if (null != bindLeft)
						{
							var ctrlLeft = ToolsUseful.DefaultGetComponent<WeaponCtrler>(bindLeft.gameObject);
							ctrlLeft.Init(nHeroID, heroInfo, afterLoad);
							_dictCtrlers[type].Add(ctrlLeft);
						}

						_bindPointMgr.ReGenerateBindPoints(heroConfig.heroWeaponRightBindPoint, _root, true);
						var bindRight = _bindPointMgr.GetBindPointEx(heroConfig.heroWeaponRightBindPoint, _root);
						if (null != bindRight)
						{
							var ctrlRight = ToolsUseful.DefaultGetComponent<WeaponCtrler>(bindRight.gameObject);
							ctrlRight.Init(nHeroID, heroInfo, afterLoad);
							_dictCtrlers[type].Add(ctrlRight);
						}
					}
					break;

				case EmbellishType.Widget:
					{
						// Without hero data, or without an entry for this hero, the ID stays 0 and
						// a widget is shown only if WidgetConfig has an entry 0.
						int nWidgetID = 0;
						if (null != heroInfo && heroInfo.heroProperDic.ContainsKey(nHeroID))
						{
							nWidgetID = heroInfo.heroProperDic[nHeroID].widgetID;
						}
						if (WidgetConfig.dic.ContainsKey(nWidgetID))
						{
							SwitchEmbellish(EmbellishType.Widget, nWidgetID, afterLoad);
						}
					}
					break;
			}
		}
	}

	public void SwitchEmbellish(EmbellishType eType, int nEmbellishID, Action<GameObject> afterLoad = null)
	{
		switch (eType)
		{
			case EmbellishType.Weapon:
				{
					for (int i = 0; i < _dictCtrlers[eType].Count; i++)
					{
						_dictCtrlers[eType][i].Switch(nEmbellishID, afterLoad);
					}
				}
				break;

			case EmbellishType.Widget:
				{
					if (WidgetConfig.dic.ContainsKey(nEmbellishID))
					{
						var widgetConfig = WidgetConfig.dic[nEmbellishID];

						_bindPointMgr.ReGenerateBindPoints(widgetConfig.widgetBindPoint, _root, true);
						var bindPoint = _bindPointMgr.GetBindPointEx(widgetConfig.widgetBindPoint, _root);
						if (null != bindPoint)
						{
							var ctrler = bindPoint.gameObject.GetComponent<WidgetCtrler>();
							// A tracked controller already on the target bind point is reused;
							// otherwise every tracked widget controller drops with the hero ID and
							// a new WidgetCtrler component replaces them.
							if (null != ctrler && _dictCtrlers[eType].Contains(ctrler))
							{
								ctrler.Switch(nEmbellishID, afterLoad);
							}
							else
							{
								for (int i = 0; i < _dictCtrlers[eType].Count; i++)
								{
									_dictCtrlers[eType][i].Drop(_nHeroId);
								}
								// 如果失去了挂点
								_dictCtrlers[eType].Clear();

								var widgetCtrler = bindPoint.gameObject.AddComponent<WidgetCtrler>();
								widgetCtrler.Switch(nEmbellishID, afterLoad);
								_dictCtrlers[eType].Add(widgetCtrler);
							}
						}
					}
				}
				break;
		}
	}

	public void DropEmbellish(EmbellishType eType, int nHeroID, Action<GameObject> afterLoad = null)
	{
		_lstToRemove.Clear();
		// Controllers whose Drop returns true are collected first and removed afterwards, because
		// removing inside this index loop would skip the element after each removal.
		for (int i = 0; i < _dictCtrlers[eType].Count; i++)
		{
			if (_dictCtrlers[eType][i].Drop(nHeroID, afterLoad))
			{
				// 这个时候可以处理是否需要移除记录
				_lstToRemove.Add(_dictCtrlers[eType][i]);
			}
		}

		for (int i = 0; i < _lstToRemove.Count; i++)
		{
			_dictCtrlers[eType].Remove(_lstToRemove[i]);
		}
		_lstToRemove.Clear();
    }

	public RoleEmbellishBase GetEmbellish(EmbellishType eType, int nIndex = 0)
	{
		// Returns null when the type has no controller at nIndex, e.g. GetEmbellish(Weapon, 1)
		// when only the left weapon point was found.
		if(_dictCtrlers.ContainsKey( eType) && 
		   _dictCtrlers[eType].Count > 0 && _dictCtrlers[eType].Count > nIndex)
		{
			return _dictCtrlers[eType][nIndex];
		}

		return null;
	}
}
