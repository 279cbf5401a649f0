using UnityEngine;

/// <summary>
/// Mask that covers everything around a rectangular hole: four pieces (above, below, left and
/// right of the hole) reach _nMaskExtent past it, so only the hole's widget stays visible and
/// clickable.
/// </summary>
public class TransparentMaskRect : MonoBehaviour
{
	public UIWidget _wgtTop;
	public UIWidget _wgtBottom;
	public UIWidget _wgtLeft;
	public UIWidget _wgtRight;
	public int _nMaskExtent = 4096;

	/// <summary>
	/// Opens the hole over the widget's rectangle.
	/// </summary>
	public void SetMast(UIWidget widget)
	{
		// The widget's corners in this object's space, from its position, pivot and size.
		Vector2 vecOff = PivotToCorner(widget.pivot, widget.width, widget.height);
		Transform trWidget = widget.transform;
		Vector3 vecMin = transform.InverseTransformPoint(trWidget.TransformPoint(new Vector3(vecOff.x, vecOff.y, 0)));
		Vector3 vecMax = transform.InverseTransformPoint(trWidget.TransformPoint(new Vector3(vecOff.x + widget.width, vecOff.y + widget.height, 0)));
		float fMinX = Mathf.Min(vecMin.x, vecMax.x), fMaxX = Mathf.Max(vecMin.x, vecMax.x);
		float fMinY = Mathf.Min(vecMin.y, vecMax.y), fMaxY = Mathf.Max(vecMin.y, vecMax.y);
		float fExt = _nMaskExtent;

		// Left and right take the full height; top and bottom only the hole's width.
		PlacePiece(_wgtLeft, fMinX - fExt, fMinY - fExt, fMinX, fMaxY + fExt);
		PlacePiece(_wgtRight, fMaxX, fMinY - fExt, fMaxX + fExt, fMaxY + fExt);
		PlacePiece(_wgtTop, fMinX, fMaxY, fMaxX, fMaxY + fExt);
		PlacePiece(_wgtBottom, fMinX, fMinY - fExt, fMaxX, fMinY);
	}

	private void PlacePiece(UIWidget piece, float fLeft, float fBottom, float fRight, float fTop)
	{
		if (piece == null)
		{
			return;
		}
		piece.pivot = UIWidget.Pivot.Center;
		piece.transform.position = transform.TransformPoint(new Vector3((fLeft + fRight) * 0.5f, (fBottom + fTop) * 0.5f, 0));
		piece.SetDimensions(Mathf.CeilToInt(fRight - fLeft), Mathf.CeilToInt(fTop - fBottom));
	}

	/// <summary>
	/// Offset of the bottom-left corner from the widget's position for its pivot.
	/// </summary>
	private static Vector2 PivotToCorner(UIWidget.Pivot pivot, int nWidth, int nHeight)
	{
		float x = 0, y = 0;
		switch (pivot)
		{
			case UIWidget.Pivot.Top:
			case UIWidget.Pivot.Center:
			case UIWidget.Pivot.Bottom:
				x = -nWidth * 0.5f;
				break;
			case UIWidget.Pivot.TopRight:
			case UIWidget.Pivot.Right:
			case UIWidget.Pivot.BottomRight:
				x = -nWidth;
				break;
		}
		switch (pivot)
		{
			case UIWidget.Pivot.TopLeft:
			case UIWidget.Pivot.Top:
			case UIWidget.Pivot.TopRight:
				y = -nHeight;
				break;
			case UIWidget.Pivot.Left:
			case UIWidget.Pivot.Center:
			case UIWidget.Pivot.Right:
				y = -nHeight * 0.5f;
				break;
		}
		return new Vector2(x, y);
	}
}
