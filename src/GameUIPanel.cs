using UnityEngine;

/// <summary>
/// The match's GUI (The.gameLogic.gui): the HUD and what lies on top of the field.
/// </summary>
public class GameUIPanel : Script
{
    /// <summary>
    /// Lays the GUI out for the screen: the same layout as GuiBase's.
    /// </summary>
    public static void ResizeScreen()
    {
        GuiBase.ResizeScreen();
    }

    /// <summary>
    /// The world x that a point of the minimap shows, the point's x counted from the screen's
    /// centre.
    /// </summary>
    public static float MinimapCameraScreenPointToWorld(float x)
    {
        return Minimap.Panel.ScreenPointToWorld(x);
    }
}
