using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The match's GUI (The.gameLogic.gui): the HUD at the bottom, the building upgrade buttons and
/// what else lies on top of the field.
/// </summary>
public class GameUIPanel : Script
{
    private static readonly List<SmallUpgradeButtonVirtual> upgradeButtons = new List<SmallUpgradeButtonVirtual>();

    public BottomPanelVirtual bottomPanel;
    public Transform fullscreenButton;
    public GameObject buttonBuild;
    public GameObject ingameMenu;

    /// <summary>
    /// Whether the buildings' upgrade buttons are shown on the HUD.
    /// </summary>
    public bool ShowBuildingsUpgradesButtons = true;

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

    public static Vector3 GetButtonPosition(int tierNumber, int buttonNumber, bool right)
    {
        return The.gameLogic.gui.bottomPanel.GetButtonPosition(tierNumber, buttonNumber, right);
    }

    public static void SmallUpgradeButtonsAdd(SmallUpgradeButtonVirtual button)
    {
        if (!upgradeButtons.Contains(button))
        {
            upgradeButtons.Add(button);
        }
    }

    public static void SmallUpgradeButtonsRemove(SmallUpgradeButtonVirtual button)
    {
        upgradeButtons.Remove(button);
    }

    /// <summary>
    /// Numbers the buildings' buttons from left to right by their spawns and puts each in its place.
    /// </summary>
    public void ReorderUpgradebuttons(bool immidiate = true)
    {
        upgradeButtons.RemoveAll(b => b == null);
        int index = 0;
        foreach (SmallUpgradeButtonVirtual button in upgradeButtons.Where(b => b.buildingRole != BuildingRole.Main).OrderBy(b => b.buildingSpawn.transform.position.x))
        {
            button.buttonIndex = index++;
            button.SetPosition(immidiate);
        }
    }

    public void NotifyBuildingStatusChange(UIStatus status)
    {
        BottomPanel panel = bottomPanel as BottomPanel;
        if (panel != null)
        {
            panel.OnBuildingStatusChange(status);
        }
        foreach (SmallUpgradeButtonVirtual button in upgradeButtons.ToList())
        {
            button.NotifyBuildingStatusChange(status);
        }
    }

    /// <summary>
    /// The local side's resources changed: the HUD's prices and buttons follow.
    /// </summary>
    public void NotifyResourcesGathered()
    {
        bottomPanel.NotifyResourcesGathered();
        foreach (SmallUpgradeButtonVirtual button in upgradeButtons.ToList())
        {
            button.NotifyResourcesGathered();
        }
    }

    public void ToggleIngameMenu()
    {
        NGUITools.SetActive(ingameMenu, !ingameMenu.activeSelf);
    }

    /// <summary>
    /// Shows a price paid rising from the position and fading away.
    /// </summary>
    public void AnimatePrice(GameResources price, int offset, Vector3 position)
    {
        var label = new GameObject("Price").AddComponent<UILabel>();
        label.transform.SetParent(GuiBase.PanelCenter.transform, false);
        label.text = "-" + price;
        label.transform.position = position;
        TweenPosition.Begin(label.gameObject, 1, label.transform.localPosition + new Vector3(0, -offset / 4f, 0));
        Destroy(label.gameObject, 1);
    }

    public Vector3 ScreenToWorldPoint(Vector3 screenPoint)
    {
        return The.camera.ScreenToWorldPoint(screenPoint);
    }
}
