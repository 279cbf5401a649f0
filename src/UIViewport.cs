using UnityEngine;
/// <summary>
/// UIViewport is useful for PIP windows and rear-view mirrors -- it will share the same view
/// as another object in the scene. For best results use an orthographic camera since perspective
/// cameras don't work during screen-space operations.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    private Camera mCam;

    void Start() { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }

    void LateUpdate ()
    {        
        if (topLeft != null && bottomRight != null)
        {
            Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 botRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
            // Viewport rects start at the bottom-left, so y comes from the lower marker. Markers
            // at screen y 600 and 200 on a 1000-pixel screen give y 0.2 and height 0.4.
            Rect rect = new Rect(topLeftPos.x / Screen.width, botRightPos.y / Screen.height, (botRightPos.x - topLeftPos.x) / Screen.width, (topLeftPos.y - botRightPos.y) / Screen.height);
            float os = fullSize * rect.height;
            // Assigns only on change, since this runs every frame, in the editor too.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != os) mCam.orthographicSize = os;
        }
    }
}
