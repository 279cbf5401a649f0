using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wrapping grid for long lists in a scroll view (bag, workshop recipes). Its children are a fixed
/// pool of cells laid out in lines of 'columns' cells; as the scroll view moves, cells that leave
/// one end of the view go to the other end and onInitializeItem rebinds them to their new real
/// index (0 to maxIndex). The callback is expected to hide cells whose index has no data.
/// </summary>
public class UIBetterGrid : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public float cellWidth = 100f;
	public float cellHeight = 100f;
	/// <summary>Cells per line; lines follow each other along the scroll direction.</summary>
	public int columns = 1;
	/// <summary>Lines run along x (horizontal scrolling) instead of down y.</summary>
	public bool horizontal = false;
	public int minIndex = 0;
	public int maxIndex = 0;

	public OnInitializeItem onInitializeItem;

	/// <summary>While set, WrapContent rebinds every cell, not only those whose index changed.</summary>
	[HideInInspector]
	public bool mFirstTime = true;

	private List<Transform> mChildren = new List<Transform>();
	private List<int> mRealIndex = new List<int>();
	private Transform mScrollTrans;
	private Vector3 mScrollStart;
	private Vector3 mScrollLast;

	/// <summary>
	/// Takes the current children as the cell pool and binds them from the first index.
	/// </summary>
	public void InitGrid()
	{
		CollectChildren();
		mScrollTrans = transform.parent;
		if (mScrollTrans != null)
		{
			mScrollStart = mScrollTrans.localPosition;
		}
		mFirstTime = true;
		ResetChildPositions();
		WrapContent();
		mFirstTime = false;
	}

	/// <summary>
	/// Puts the cells back on the first lines (cell i at index i); the binding is left to the next
	/// WrapContent.
	/// </summary>
	public void ResetChildPositions()
	{
		if (mChildren.Count == 0)
		{
			CollectChildren();
		}
		for (int i = 0; i < mChildren.Count; i++)
		{
			mChildren[i].localPosition = CellPosition(i / LineSize, i % LineSize);
			mRealIndex[i] = -1;
		}
		if (mScrollTrans != null)
		{
			mScrollStart = mScrollTrans.localPosition;
			mScrollLast = mScrollStart;
		}
	}

	/// <summary>
	/// Places every cell on the line it covers for the current scroll position and rebinds the
	/// cells whose real index changed (all of them while mFirstTime is set).
	/// </summary>
	public void WrapContent()
	{
		if (mChildren.Count == 0)
		{
			CollectChildren();
		}
		int nPoolLines = (mChildren.Count + LineSize - 1) / LineSize;
		if (nPoolLines == 0)
		{
			return;
		}
		int nDataLines = (maxIndex - minIndex + LineSize) / LineSize;
		int nFirstLine = Mathf.Clamp(Mathf.FloorToInt(ScrollOffset() / LineLength), 0, Mathf.Max(0, nDataLines - nPoolLines));

		for (int i = 0; i < mChildren.Count; i++)
		{
			int nPoolLine = i / LineSize;
			int nCol = i % LineSize;
			// The line this cell covers: the one in [first, first + pool lines) with its pool slot.
			int nLine = nFirstLine + ((nPoolLine - nFirstLine) % nPoolLines + nPoolLines) % nPoolLines;
			int nRealIndex = minIndex + nLine * LineSize + nCol;

			Transform child = mChildren[i];
			child.localPosition = CellPosition(nLine, nCol);
			if (mFirstTime || mRealIndex[i] != nRealIndex)
			{
				mRealIndex[i] = nRealIndex;
				if (onInitializeItem != null)
				{
					onInitializeItem(child.gameObject, i, nRealIndex);
				}
				else
				{
					child.gameObject.SetActive(nRealIndex <= maxIndex);
				}
			}
		}
		if (mScrollTrans != null)
		{
			mScrollLast = mScrollTrans.localPosition;
		}
	}

	void Update()
	{
		// The scroll view moves the grid's parent; a move rewraps the cells.
		if (mScrollTrans != null && mChildren.Count > 0 && mScrollTrans.localPosition != mScrollLast)
		{
			WrapContent();
		}
	}

	private int LineSize
	{
		get { return Mathf.Max(1, columns); }
	}

	private float LineLength
	{
		get { return Mathf.Max(1f, horizontal ? cellWidth : cellHeight); }
	}

	/// <summary>
	/// How far the content has scrolled towards its end, in the grid's units.
	/// </summary>
	private float ScrollOffset()
	{
		if (mScrollTrans == null)
		{
			return 0;
		}
		Vector3 vecMove = mScrollTrans.localPosition - mScrollStart;
		return horizontal ? -vecMove.x : vecMove.y;
	}

	private Vector3 CellPosition(int nLine, int nCol)
	{
		return horizontal ? new Vector3(nLine * cellWidth, -nCol * cellHeight, 0) : new Vector3(nCol * cellWidth, -nLine * cellHeight, 0);
	}

	private void CollectChildren()
	{
		mChildren.Clear();
		mRealIndex.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			mChildren.Add(transform.GetChild(i));
			mRealIndex.Add(-1);
		}
	}
}
