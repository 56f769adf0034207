using UnityEngine;

/// <summary>
/// The minimap: a strip at the top of the screen that stands for the whole field, from the
/// camera's left limit to its right limit.
/// </summary>
public class MinimapPanel : Script
{
    public int width = 480;
    public int height = 40;

    void Awake()
    {
        Minimap.Panel = this;
    }

    void OnDestroy()
    {
        if (Minimap.Panel == this)
        {
            Minimap.Panel = null;
        }
    }

    /// <summary>
    /// A press on the strip is the camera's: its touch moves the camera to the place pressed.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            The.gameLogic.inputManager.SetCurrentTouchUsage(TouchUsage.MinimapScroll);
        }
    }

    /// <summary>
    /// Puts the strip at the top centre of the screen.
    /// </summary>
    public void Resize()
    {
        transform.localPosition = new Vector3(0, GuiBase.screenHeight / (2 * GuiBase.resizeKoef) - height, 0);
    }

    /// <summary>
    /// Marks each spawn on the strip, where its building is.
    /// </summary>
    public void DrawMinimapSwitches()
    {
        CameraScroller scroller = The.gameLogic.cameraScroller;
        foreach (BuildingSpawn spawn in The.gameLogic.buildingSpawns)
        {
            var mark = new GameObject("Switch" + (int)spawn.transform.position.x).AddComponent<UISprite>();
            mark.transform.SetParent(transform, false);
            mark.transform.localPosition = new Vector3(((spawn.transform.position.x - scroller.LeftLimit) / scroller.SceneWidth - 0.5f) * width, 0, 0);
            mark.spriteName = "minimap_switch";
        }
    }

    public bool IsMinimapArea(Vector2 position)
    {
        Vector2 centre = new Vector2(GuiBase.ScreenWidthDiv2, GuiBase.screenHeight / 2) + (Vector2)transform.localPosition * GuiBase.resizeKoef;
        return Mathf.Abs(position.x - centre.x) <= width * GuiBase.resizeKoef / 2 && Mathf.Abs(position.y - centre.y) <= height * GuiBase.resizeKoef / 2;
    }

    /// <summary>
    /// The world x at a point of the strip, the point's x counted from the screen's centre.
    /// </summary>
    public float ScreenPointToWorld(float x)
    {
        CameraScroller scroller = The.gameLogic.cameraScroller;
        float along = (x / GuiBase.resizeKoef - transform.localPosition.x) / width + 0.5f;
        return Mathf.Lerp(scroller.LeftLimit, scroller.RightLimit, along);
    }
}
