using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps its object at a side or corner of the screen: side runs from (-1, -1), the bottom left
/// corner, to (1, 1), the top right one. OnResize puts every anchor in place again.
/// </summary>
public class UIOptimizedAnchor : Script
{
    private static readonly List<UIOptimizedAnchor> anchors = new List<UIOptimizedAnchor>();
    public Vector2 side;

    void Awake()
    {
        anchors.Add(this);
    }

    void OnDestroy()
    {
        anchors.Remove(this);
    }

    public static void OnResize()
    {
        foreach (UIOptimizedAnchor anchor in anchors)
        {
            anchor.transform.localPosition = new Vector3(anchor.side.x * GuiBase.ScreenWidthDiv2, anchor.side.y * GuiBase.screenHeight / 2) / GuiBase.resizeKoef;
        }
    }
}
