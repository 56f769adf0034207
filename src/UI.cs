using UnityEngine;

/// <summary>
/// What the HUD is for now: the hero and the units, or the buildings.
/// </summary>
public enum UIStatus
{
    Normal,
    BuildingMode
}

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
    public UIStatus uiStatus = UIStatus.Normal;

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

    // The build button's short key does what the button does.
    void Update()
    {
        if (cInput.GetKeyDown("BuildingMode"))
        {
            ToggleBuildingStatus();
        }
    }

    /// <summary>
    /// Switches the HUD between the hero's mode and the building mode.
    /// </summary>
    public void ToggleBuildingStatus()
    {
        uiStatus = uiStatus == UIStatus.Normal ? UIStatus.BuildingMode : UIStatus.Normal;
        The.gameLogic.gui.NotifyBuildingStatusChange(uiStatus);
    }

    /// <summary>
    /// Shows the text as the goal as it is, without looking it up as a text key.
    /// </summary>
    public void SetGoalUntranslated(string message, bool instant)
    {
        The.gameLogic.gui.bottomPanel.SetGoal(message, instant);
    }

    /// <summary>
    /// Flies the camera to the transform and keeps it there: a unit's as the camera follows a
    /// hero, any other as a place.
    /// </summary>
    public void CameraFollow(Transform target, float scrollSpeed = 1, float power = 2)
    {
        Monster monster = target.GetComponent<Monster>();
        if (monster != null)
        {
            The.gameLogic.cameraScroller.FollowHero(monster, scrollSpeed, power);
        }
        else
        {
            The.gameLogic.cameraScroller.Follow(target, scrollSpeed, power);
        }
    }
}
