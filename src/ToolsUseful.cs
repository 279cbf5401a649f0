using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static helpers shared by the game code: parameter tables, components and children, bit masks,
/// layers, fades, quality colours, names of items and resources, and time and number formats.
/// </summary>
public static class ToolsUseful
{
	// 品质颜色的类型：英雄的阶数要先转换成五档品质
	public enum QualityColorType
	{
		Hero,
		Pet,
	}

	#region Hashtable 参数
	/// <summary>
	/// Builds a table from key, value pairs: Hash("name", "a", "time", 1f).
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Reads key into value when the table holds it as a T or as something convertible to T (an
	/// int for an enum or a float, a number for a bool). Otherwise value is left alone and false
	/// is returned.
	/// </summary>
	public static bool GetTableParam<T>(this Hashtable table, string key, ref T value)
	{
		if (table == null || !table.ContainsKey(key))
		{
			return false;
		}
		object obj = table[key];
		if (obj is T)
		{
			value = (T)obj;
			return true;
		}
		if (obj == null)
		{
			if (default(T) != null)
			{
				return false;
			}
			value = default(T);
			return true;
		}
		Type t = typeof(T);
		try
		{
			if (t.IsEnum)
			{
				value = (T)(obj is string ? Enum.Parse(t, (string)obj) : Enum.ToObject(t, obj));
				return true;
			}
			if (obj is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
			{
				value = (T)Convert.ChangeType(obj, t);
				return true;
			}
		}
		catch (Exception)
		{
			// not convertible: reported as missing
		}
		return false;
	}
	#endregion

	#region 组件与子节点
	/// <summary>
	/// The component of that type on the object, added when it has none.
	/// </summary>
	public static T DefaultGetComponent<T>(this GameObject go) where T : Component
	{
		T com = go.GetComponent<T>();
		if (com == null)
		{
			com = go.AddComponent<T>();
		}
		return com;
	}

	/// <summary>
	/// Runs action on each child of root, and on their children too when bRecursive.
	/// </summary>
	public static void ProcessChildren(Transform root, Action<Transform> action, bool bRecursive = false)
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < root.childCount; i++)
		{
			children.Add(root.GetChild(i));
		}
		foreach (Transform child in children)
		{
			action(child);
			if (bRecursive)
			{
				ProcessChildren(child, action, true);
			}
		}
	}

	/// <summary>
	/// Destroys the children for which check answers true (all of them without a check).
	/// </summary>
	public static void DestroyChildren(Transform root, Func<Transform, bool> check = null, bool bImmediate = false)
	{
		for (int i = root.childCount - 1; i >= 0; i--)
		{
			Transform child = root.GetChild(i);
			if (check != null && !check(child))
			{
				continue;
			}
			child.parent = null;
			if (bImmediate)
			{
				UnityEngine.Object.DestroyImmediate(child.gameObject);
			}
			else
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
	}

	/// <summary>
	/// The nearest child of parent lying right of target (larger x) that passes check.
	/// </summary>
	public static Transform GetFirstRightTrs(Transform parent, Transform target, Func<Transform, bool> check = null)
	{
		Transform result = null;
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.position.x <= target.position.x || (check != null && !check(child)))
			{
				continue;
			}
			if (result == null || child.position.x < result.position.x)
			{
				result = child;
			}
		}
		return result;
	}

	/// <summary>
	/// The hierarchy path of trs ("a/b/c") from below stopAt, or from the scene root when null.
	/// </summary>
	public static void GenerateItemTreePath(Transform trs, ref string strPath, Transform stopAt)
	{
		strPath = trs.name;
		for (Transform p = trs.parent; p != null && p != stopAt; p = p.parent)
		{
			strPath = p.name + "/" + strPath;
		}
	}

	/// <summary>
	/// Logs strLog as an error and answers true when obj is null (or a destroyed object).
	/// </summary>
	public static bool CheckNull(object obj, string strLog)
	{
		UnityEngine.Object uo = obj as UnityEngine.Object;
		if (obj == null || (uo is UnityEngine.Object && uo == null))
		{
			Debug.LogError("<color=red>[Error]</color>---" + strLog);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Opens the frame and returns it, or null while it is not loaded.
	/// </summary>
	public static T ShowAndGetFrame<T>(ID_FRAME id) where T : class
	{
		CommonUIManager.Instance.ShowUI(id, null, false);
		return CommonUIManager.Instance.GetFrame(id) as T;
	}

	/// <summary>
	/// Stops and clears every particle system under root, then plays them from the start.
	/// </summary>
	public static void ReplayParticleRoot(Transform root)
	{
		foreach (ParticleSystem ps in root.GetComponentsInChildren<ParticleSystem>(true))
		{
			ps.Stop();
			ps.Clear();
			ps.Play();
		}
	}
	#endregion

	#region 枚举与位运算
	/// <summary>
	/// The number of distinct values of the enum; for the 0-based enums the code loops over, one
	/// more than the largest value (aliases are not counted twice).
	/// </summary>
	public static int GetEnumLength(Type enumType)
	{
		HashSet<long> values = new HashSet<long>();
		foreach (object v in Enum.GetValues(enumType))
		{
			values.Add(Convert.ToInt64(v));
		}
		return values.Count;
	}

	public static void TravelProcessEnum<T>(Action<T> action)
	{
		foreach (T v in Enum.GetValues(typeof(T)))
		{
			action(v);
		}
	}

	public static bool BitContain(int nValue, int nBit)
	{
		return (nValue & nBit) == nBit;
	}

	public static int BitAdd(int nValue, int nBit)
	{
		return nValue | nBit;
	}

	public static int BitRemove(int nValue, int nBit)
	{
		return nValue & ~nBit;
	}

	/// <summary>
	/// The mask of the named layer, for raycasts and overlap tests.
	/// </summary>
	public static int GetLayerValue(string strLayerName)
	{
		return GetLayerValue(LayerMask.NameToLayer(strLayerName));
	}

	public static int GetLayerValue(int nLayerIndex)
	{
		return nLayerIndex < 0 ? 0 : 1 << nLayerIndex;
	}

	public static int GetLayerIndex(string strLayerName)
	{
		return LayerMask.NameToLayer(strLayerName);
	}

	public static void Shuffle<T>(List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T tmp = list[i];
			list[i] = list[j];
			list[j] = tmp;
		}
	}
	#endregion

	#region 屏幕与世界坐标
	/// <summary>
	/// Screen point to world; a point without depth is put on the z = 0 plane of the game.
	/// </summary>
	public static Vector3 GetWorldPos(Vector3 posScreen, Camera cam = null)
	{
		if (cam == null)
		{
			cam = Camera.main;
		}
		if (posScreen.z == 0f && !cam.orthographic)
		{
			posScreen.z = Mathf.Abs(cam.transform.position.z);
		}
		return cam.ScreenToWorldPoint(posScreen);
	}

	public static Vector2 GetScreenPos(Vector3 posWorld, Camera cam)
	{
		return cam.WorldToScreenPoint(posWorld);
	}

	/// <summary>
	/// The world point at the given fractions of the screen's width and height.
	/// </summary>
	public static Vector3 GenerateScreenToAppearPos(float fWidthScale, float fHeightScale)
	{
		return GetWorldPos(new Vector3(Screen.width * fWidthScale, Screen.height * fHeightScale, 0f));
	}

	/// <summary>
	/// Moves posTip so that the corner posRightBottom (moved with it) stays inside the screen.
	/// </summary>
	public static Vector3 ClampRectInScreen(Vector3 posTip, Vector3 posRightBottom, Camera cam)
	{
		Vector3 tip = cam.WorldToScreenPoint(posTip);
		Vector3 corner = cam.WorldToScreenPoint(posRightBottom);
		if (corner.x > Screen.width)
		{
			tip.x -= corner.x - Screen.width;
		}
		if (corner.y < 0f)
		{
			tip.y -= corner.y;
		}
		return cam.ScreenToWorldPoint(tip);
	}
	#endregion

	#region 渐隐渐现
	/// <summary>
	/// Fades the widget's alpha from 0 to 1 (bFadeIn) or 1 to 0 over fDuration after fDelay, then
	/// calls actionEnd. Run it with StartCoroutine.
	/// </summary>
	public static IEnumerator OnFadeInOrOutSprite(float fDuration, UIWidget widget, bool bFadeIn, Action actionEnd = null, float fDelay = 0f)
	{
		return OnFadeInOrOutSpriteEx(fDuration, widget, bFadeIn ? 0f : 1f, bFadeIn ? 1f : 0f, actionEnd, fDelay);
	}

	public static IEnumerator OnFadeInOrOutSpriteEx(float fDuration, UIWidget widget, float fFrom, float fTo, Action actionEnd = null, float fDelay = 0f)
	{
		if (fDelay > 0f)
		{
			yield return new WaitForSeconds(fDelay);
		}
		float fTime = 0f;
		while (fTime < fDuration)
		{
			SetAlpha(widget, Mathf.Lerp(fFrom, fTo, fTime / fDuration));
			yield return null;
			fTime += Time.deltaTime;
		}
		SetAlpha(widget, fTo);
		if (actionEnd != null)
		{
			actionEnd();
		}
	}

	static void SetAlpha(UIWidget widget, float fAlpha)
	{
		Color col = widget.color;
		col.a = fAlpha;
		widget.color = col;
	}
	#endregion

	#region 品质颜色
	/// <summary>
	/// Item quality 1 green, 2 blue, 3 purple, 4 orange, anything else white; the second colour
	/// is the label's outline.
	/// </summary>
	public static void GetQualityRenderColor_Equip(int nQuality, out Color color, out Color effectColor)
	{
		switch (nQuality)
		{
			case 1:
				color = ColorFactory.GetColor(ColorName.CustomGreen);
				effectColor = ColorFactory.GetColor(ColorName.GreenOutLine);
				break;
			case 2:
				color = ColorFactory.GetColor(ColorName.CustomBlue);
				effectColor = ColorFactory.GetColor(ColorName.BlueOutLine);
				break;
			case 3:
				color = ColorFactory.GetColor(ColorName.CustomPurple);
				effectColor = ColorFactory.GetColor(ColorName.PurpleOutLine);
				break;
			case 4:
				color = ColorFactory.GetColor(ColorName.CustomOrange);
				effectColor = ColorFactory.GetColor(ColorName.OrangeOutLine);
				break;
			default:
				color = ColorFactory.GetColor(ColorName.White);
				effectColor = ColorFactory.GetColor(ColorName.WhiteOutLine);
				break;
		}
	}

	/// <summary>
	/// Hero ranks 1..11 to the five frame/colour grades: 1 white, 2-3 green, 4-6 blue, 7-10
	/// purple, 11 and up orange (the "+1".."+3" steps stay in their grade).
	/// </summary>
	public static int TranslateHeroRankTo5Type(int nRank)
	{
		if (nRank >= 11) return 5;
		if (nRank >= 7) return 4;
		if (nRank >= 4) return 3;
		if (nRank >= 2) return 2;
		return 1;
	}

	/// <summary>
	/// Colours the label by grade: a hero rank is translated first, a pet (or weapon/widget) rank
	/// is the grade 1..5 itself.
	/// </summary>
	public static void SetQualityColor(int nRank, UILabel label, QualityColorType eType)
	{
		int nGrade = eType == QualityColorType.Hero ? TranslateHeroRankTo5Type(nRank) : nRank;
		Color color;
		Color effectColor;
		GetQualityRenderColor_Equip(nGrade - 1, out color, out effectColor);
		label.color = color;
		label.effectColor = effectColor;
	}

	public static void SetLabelColor(UILabel label, ColorName eColor, ColorName eEffectColor)
	{
		label.color = ColorFactory.GetColor(eColor);
		label.effectColor = ColorFactory.GetColor(eEffectColor);
	}

	/// <summary>
	/// "rrggbb", as NGUI's [rrggbb] colour tag wants it.
	/// </summary>
	public static string TranslateColorToCode(Color color)
	{
		Color32 c = color;
		return string.Format("{0:x2}{1:x2}{2:x2}", c.r, c.g, c.b);
	}
	#endregion

	#region 属性变化飘字
	/// <summary>
	/// Turns the hero's attribute snapshot (BackUpAttrs) into changes and queues a message for
	/// each one that went up.
	/// </summary>
	public static void GenerateAndShowHeroAttrChangeNumAnim(int nHeroId)
	{
		if (!HeroInfo.Instance().heroProperDic.ContainsKey(nHeroId))
		{
			return;
		}
		DataFormat.HeroProperty hero = HeroInfo.Instance().heroProperDic[nHeroId];
		if (hero.DictAttrChanged.Count == 0)
		{
			return;
		}
		hero.GenerateAttrsChanged();
		for (AttributeType e = AttributeType.ShengMing; e < AttributeType.Count; e++)
		{
			if (hero.DictAttrChanged.ContainsKey(e))
			{
				MessageBox.ShowHeroAttributeMessage(nHeroId, e, IsFraction(hero.DictAttrChanged[e]));
			}
		}
		hero.DictAttrChanged.Clear();
	}

	public static void GenerateAndShowPetAttrChangeNumAnim(int nPetId)
	{
		if (!PetInfo.Instance().petInfoDic.ContainsKey(nPetId))
		{
			return;
		}
		SinglePetInfo pet = PetInfo.Instance().petInfoDic[nPetId];
		if (pet.DictAttrChanged.Count == 0)
		{
			return;
		}
		pet.GenerateAttrsChanged();
		for (AttributeType e = AttributeType.ShengMing; e < AttributeType.Count; e++)
		{
			if (pet.DictAttrChanged.ContainsKey(e))
			{
				MessageBox.ShowPetAttributeMessage(nPetId, e, IsFraction(pet.DictAttrChanged[e]));
			}
		}
		pet.DictAttrChanged.Clear();
	}

	static bool IsFraction(float f)
	{
		return Math.Abs(f - Math.Round(f)) > 0.001;
	}
	#endregion

	#region 物品与资源
	/// <summary>
	/// Whether the player holds at least nCount of the item or bank resource; no item id or no
	/// count always passes.
	/// </summary>
	public static bool CheckItemIsEnough(int nItemId, int nCount)
	{
		if (nItemId <= 0 || nCount <= 0)
		{
			return true;
		}
		return TreasureInfo.Instance().GetItemCount(nItemId) >= nCount;
	}

	public static string GetResourceName(BankItemID eID)
	{
		if (CollectResource.dic.ContainsKey((int)eID))
		{
			return Localization.Get(CollectResource.dic[(int)eID].resourceName);
		}
		return string.Empty;
	}

	/// <summary>
	/// The name of a bank resource or an item, an item's in its quality colour.
	/// </summary>
	public static void SetItemName(int nItemId, UILabel label)
	{
		if (nItemId < GetEnumLength(typeof(BankItemID)))
		{
			label.text = GetResourceName((BankItemID)nItemId);
		}
		else if (ItemConfig.dic.ContainsKey(nItemId))
		{
			label.text = Localization.Get(ItemConfig.dic[nItemId].itemName);
			Color color;
			Color effectColor;
			GetQualityRenderColor_Equip(ItemConfig.dic[nItemId].itemQuality, out color, out effectColor);
			label.color = color;
			label.effectColor = effectColor;
		}
		else
		{
			label.text = string.Empty;
		}
	}

	/// <summary>
	/// For a fragment or blueprint item: its action, and the name key and quality of what it
	/// makes (weapon, widget, or the item of the blueprint's recipe).
	/// </summary>
	public static void GetActionItemInfoByPieceOrBlueprintItemId(int nItemId, ref int nActionId, ref string strName, ref int nQuality)
	{
		if (!ItemConfig.dic.ContainsKey(nItemId))
		{
			return;
		}
		nActionId = ItemConfig.dic[nItemId].itemActionId;
		if (!ActionConfig.dic.ContainsKey(nActionId))
		{
			return;
		}
		int nParam = ActionConfig.dic[nActionId].actionParam1;
		switch ((ActionType)ActionConfig.dic[nActionId].actionType)
		{
			case ActionType.CombineWeapon:
			case ActionType.ActiveWeapon:
				if (WeaponConfig.dic.ContainsKey(nParam))
				{
					strName = WeaponConfig.dic[nParam].weaponName;
					nQuality = WeaponConfig.dic[nParam].weaponQuality;
				}
				break;
			case ActionType.CombineWidget:
			case ActionType.ActiveWidget:
				if (WidgetConfig.dic.ContainsKey(nParam))
				{
					strName = WidgetConfig.dic[nParam].widgetName;
					nQuality = WidgetConfig.dic[nParam].widgetQuality;
				}
				break;
			case ActionType.UseBluescroll:
				if (MakeItem.dic.ContainsKey(nParam) && ItemConfig.dic.ContainsKey(MakeItem.dic[nParam].MakeItemID))
				{
					ItemConfig made = ItemConfig.dic[MakeItem.dic[nParam].MakeItemID];
					strName = made.itemName;
					nQuality = made.itemQuality;
				}
				break;
			default:
				strName = ItemConfig.dic[nItemId].itemName;
				nQuality = ItemConfig.dic[nItemId].itemQuality;
				break;
		}
	}
	#endregion

	#region 数字与时间
	/// <summary>
	/// Counts for the resource labels: below 100000 as they are, then in thousands ("123K") and
	/// from 100 million in millions ("123M").
	/// </summary>
	public static string TranslateIntToString(int nValue)
	{
		if (nValue >= 100000000)
		{
			return (nValue / 1000000) + "M";
		}
		if (nValue >= 100000)
		{
			return (nValue / 1000) + "K";
		}
		return nValue.ToString();
	}

	public static string Retain2Decimals(float fValue)
	{
		return fValue.ToString("F2");
	}

	public static int ParseParam_Int(string strValue, int nDefault)
	{
		int nValue;
		return int.TryParse(strValue, out nValue) ? nValue : nDefault;
	}

	/// <summary>
	/// Under 1000 m: whole metres and false; otherwise kilometres with two decimals and true.
	/// </summary>
	public static bool TranslateMeterToKilometer(float fMeter, out string strValue)
	{
		if (fMeter < 1000f)
		{
			strValue = ((int)fMeter).ToString();
			return false;
		}
		strValue = (fMeter / 1000f).ToString("F2");
		return true;
	}

	/// <summary>
	/// Chat length: one byte for an ASCII character, two for any other.
	/// </summary>
	public static int GetStringByteLength(string str)
	{
		int nLen = 0;
		foreach (char c in str)
		{
			nLen += c < 128 ? 1 : 2;
		}
		return nLen;
	}

	/// <summary>
	/// "mm:ss"
	/// </summary>
	public static string GenerateCoolDownTime_ms(int nSec)
	{
		nSec = Mathf.Max(0, nSec);
		return string.Format("{0:D2}:{1:D2}", nSec / 60, nSec % 60);
	}

	/// <summary>
	/// "hh:mm:ss"
	/// </summary>
	public static string GenerateCoolDownTime_hms(int nSec)
	{
		nSec = Mathf.Max(0, nSec);
		return string.Format("{0:D2}:{1:D2}:{2:D2}", nSec / 3600, nSec / 60 % 60, nSec % 60);
	}

	/// <summary>
	/// Whole days, a started day counting as one.
	/// </summary>
	public static int ConvertSecToDay(int nSec)
	{
		return nSec <= 0 ? 0 : (nSec + 86399) / 86400;
	}

	/// <summary>
	/// Server time (seconds since 1970-01-01 UTC) as local time.
	/// </summary>
	public static DateTime ConvertIntDateTime(double dSec)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dSec).ToLocalTime();
	}

	public static DateTime ConvertIntDateTime(this uint nSec)
	{
		return ConvertIntDateTime((double)nSec);
	}
	#endregion
}
