/*
 * Keeps one long-lived debug helper that stores the last shape request pushed to it and redraws it
 * as scene-view gizmos on every OnDrawGizmos pass. Callers go through the static instance and call
 * PushDraw with a DrawAreaType and a Hashtable of named values. The request stays drawn until the
 * next push replaces it, and only CapsuleCast is drawn.
 */
using UnityEngine;


/// <summary>
/// 调试区域绘制的枚举
/// </summary>
public enum DrawAreaType
{
    /// <summary>
    /// 空
    /// </summary>
    None,

    /// <summary>
    /// 胶囊穿刺
    /// </summary>
    CapsuleCast,
}


/// <summary>
/// 辅助类，显示相应的Gizmos，只能显示有限几种枚举区域范围
/// </summary>
public class DebugDrawArea : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake, so it reads null before any instance exists.
    /// </summary>
    public static DebugDrawArea instance;

    DrawAreaType _eType;

    /// <summary>
    /// Holds the caller's table by reference, so later edits to that table show up in the next
    /// gizmo pass.
    /// </summary>
    System.Collections.Hashtable _tValues;

    void Awake()
    {
        // A second copy removes only this component and leaves its GameObject alive.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(this);
    }

    /// <summary>
    /// 推送枚举值与相应的参数表, 以绘制对应区域
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="values"></param>
    public void PushDraw(DrawAreaType eType, System.Collections.Hashtable values)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---Push Draw !!!~~~~~~~~~");
        // Overwrites any earlier request, so only one area is drawn at a time.
        _eType = eType;
        _tValues = values;
    }

    void OnDrawGizmos()
    {
        if (_eType == DrawAreaType.None || _tValues == null)
            return;

        switch (_eType)
        {
            case DrawAreaType.CapsuleCast:
                {
                    Vector3 pt1 = Vector3.zero;
                    Vector3 pt2 = Vector3.zero;
                    float fR = 0f;
                    Vector3 dir = Vector3.zero;
                    float fScaleDir = 1f;

                    ToolsUseful.GetTableParam(_tValues, "pt1", ref pt1);
                    ToolsUseful.GetTableParam(_tValues, "pt2", ref pt2);
                    ToolsUseful.GetTableParam(_tValues, "fR", ref fR);
                    ToolsUseful.GetTableParam(_tValues, "dir", ref dir);
                    ToolsUseful.GetTableParam(_tValues, "fScaleDir", ref fScaleDir);

                    DrawCapsuleCast(pt1, pt2, fR, dir, fScaleDir);
                }
                break;
        }

    }

    void DrawCapsuleCast(Vector3 pt1, Vector3 pt2, float fR, Vector3 dir, float fScaleDir = 1f)
    {
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(pt1, fR);
        Gizmos.DrawSphere(pt2, fR);

        Gizmos.color = Color.blue;
        {
            // The side lines are offset along world x whatever the capsule's direction; e.g.
            // pt1=(0,0,0), pt2=(0,2,0), fR=0.5 gives lines (-0.5,0,0)-(-0.5,2,0) and
            // (0.5,0,0)-(0.5,2,0).
            Vector3 p1 = pt1;
            p1.x -= fR;
            Vector3 p2 = pt1;
            p2.x += fR;
            Vector3 p3 = pt2;
            p3.x -= fR;
            Vector3 p4 = pt2;
            p4.x += fR;

            Gizmos.DrawLine(p1, p3);
            Gizmos.DrawLine(p2, p4);
        }


        Gizmos.color = Color.red;
        // Each ray has length |dir|·fScaleDir, so a unit dir with fScaleDir 3 draws 3-unit rays
        // from both sphere centers.
        Gizmos.DrawRay(pt1, dir * fScaleDir);
        Gizmos.DrawRay(pt2, dir * fScaleDir);
    }
}
