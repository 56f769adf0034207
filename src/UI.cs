using UnityEngine;

/// <summary>
/// The match's user interface state: what the player may do with the pointer and the camera.
/// </summary>
public class UI : Script
{
    /// <summary>
    /// How much the screen is a phone's, from 0 to 1; a desktop screen here.
    /// </summary>
    public static float PhoneK = 0;

    public float CameraScale = 1;
    public bool IsCameraLocked;
    public bool CinematicMode;
    public Building CurrentSelectedBuilding;

    /// <summary>
    /// Whether a pointer at the screen point may move the hero: anywhere off the GUI.
    /// </summary>
    public static bool IsHeroMoveArea(Vector2 position)
    {
        return !The.ui.IsOnGuiElement(position);
    }

    /// <summary>
    /// The player's input is blocked while a cinematic plays.
    /// </summary>
    public static bool InputIsBlocked()
    {
        return The.ui != null && The.ui.CinematicMode;
    }

    /// <summary>
    /// Whether the screen point is on a widget of the GUI: a widget holds the pointer.
    /// </summary>
    public bool IsOnGuiElement(Vector2 position)
    {
        return GUIUtility.hotControl != 0;
    }
}
