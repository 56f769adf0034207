using UnityEngine;

/// <summary>
/// The minimap as the camera asks for it: the HUD's MinimapPanel, while one is shown.
/// </summary>
public static class Minimap
{
    internal static MinimapPanel Panel;

    public static bool IsMinimapArea(Vector2 position)
    {
        return Panel != null && Panel.gameObject.activeInHierarchy && Panel.IsMinimapArea(position);
    }
}
