// Stand-in for NGUI's layout pieces (UIGrid, UITable, UIScrollView, UIDragScrollView) and its NGUITools / NGUIMath helpers.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public System.Comparison<Transform> onCustomSort;

	protected bool mReposition;

	/// <summary>Setting it repositions the children on the next Update.</summary>
	public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

	protected virtual void Start() { Reposition(); }

	protected virtual void Update() { if (mReposition) Reposition(); }

	/// <summary>The children that take a cell (active ones only, unless hideInactive is off), in sort order.</summary>
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	public void AddChild(Transform t)
	{
		if (t == null) return;
		t.parent = transform;
		ResetPosition(GetChildList());
	}

	/// <summary>Takes the child out of the layout (it stays under the grid) and closes the gap.</summary>
	public bool RemoveChild(Transform t)
	{
		List<Transform> list = GetChildList();
		if (!list.Remove(t)) return false;
		ResetPosition(list);
		return true;
	}

	/// <summary>Places the children cell by cell: rows of maxPerLine (0: one line) along the arrangement.</summary>
	public virtual void Reposition()
	{
		mReposition = false;
		ResetPosition(GetChildList());
	}

	protected void ResetPosition(List<Transform> list)
	{
		mReposition = false;
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UITable : MonoBehaviour
{
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public int columns;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public System.Comparison<Transform> onCustomSort;

	protected bool mReposition;
	public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

	protected virtual void Start() { Reposition(); }
	protected virtual void Update() { if (mReposition) Reposition(); }

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	/// <summary>Lays the children out in rows of 'columns' (0: one row), each cell as large as the widest
	/// and tallest widget bounds in its column and row, top-left first, with the padding around each.</summary>
	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int n = list.Count;
		if (n == 0) return;
		int cols = columns > 0 ? columns : n;
		int rows = (n + cols - 1) / cols;
		Bounds[] b = new Bounds[n];
		float[] colW = new float[cols];
		float[] rowH = new float[rows];
		for (int i = 0; i < n; ++i)
		{
			b[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i]);
			colW[i % cols] = Mathf.Max(colW[i % cols], b[i].size.x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].size.y);
		}
		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < n; ++c)
			{
				int i = r * cols + c;
				Transform t = list[i];
				Vector3 pos = t.localPosition;
				pos.x = x + padding.x - b[i].min.x;
				pos.y = -(y + padding.y) - b[i].max.y;
				t.localPosition = pos;
				x += colW[c] + padding.x * 2f;
			}
			y += rowH[r] + padding.y * 2f;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	bool mInit;
	Vector3 mStartPos;

	void Init()
	{
		if (mInit) return;
		mInit = true;
		mStartPos = transform.localPosition;
	}

	void Awake() { Init(); }

	/// <summary>Scrolls back to where the view started.</summary>
	public void ResetPosition()
	{
		Init();
		transform.localPosition = mStartPos;
	}

	public void MoveRelative(Vector3 relative)
	{
		Init();
		transform.localPosition += relative;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public static class NGUITools
{
	/// <summary>Set by the game's sound setting.</summary>
	public static bool NguiSoundPaused;

	/// <summary>The components of type T on the object itself (GetComponent would add one to a placeholder).</summary>
	internal static T[] GetOn<T>(GameObject go) where T : class
	{
		List<T> list = new List<T>();
		if (go == null) return list.ToArray();
		foreach (T c in go.GetComponentsInChildren<T>(true))
			if (((Component)(object)c).gameObject == go) list.Add(c);
		return list.ToArray();
	}

	public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

	/// <summary>An instance of the prefab under the parent, with the prefab's name and an identity local transform.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			go.name = prefab.name;
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}

public static class NGUIMath
{
	/// <summary>World-space bounds of the active widgets under the transform (itself included).</summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
		return Collect(trans, null);
	}

	public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

	/// <summary>Bounds of the widgets under 'content', in the local space of 'relativeTo'.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		if (relativeTo == null || content == null) return new Bounds(Vector3.zero, Vector3.zero);
		return Collect(content, relativeTo);
	}

	static Bounds Collect(Transform content, Transform relativeTo)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			Vector2 o = w.CornerOffset();
			for (int i = 0; i < 4; ++i)
			{
				Vector3 p = w.transform.TransformPoint(new Vector3(o.x + (i & 1) * w.width, o.y + (i >> 1) * w.height, 0f));
				if (relativeTo != null) p = relativeTo.InverseTransformPoint(p);
				if (!any) { min = max = p; any = true; }
				else { min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z)); max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z)); }
			}
		}
		if (!any)
		{
			Vector3 c = relativeTo != null ? relativeTo.InverseTransformPoint(content.position) : content.position;
			return new Bounds(c, Vector3.zero);
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}
}
