using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The HUD of an empty spawn of the local side: a button for each building the side may put up
/// there. A click builds it, and the building's upgrade button takes the place of the build button.
/// </summary>
public class BuildingSpawnListener : Script
{
    public BuildingSpawn spawn;
    private readonly Dictionary<BuildingKind, GameObject> buttons = new Dictionary<BuildingKind, GameObject>();

    public void Setup(BuildingSpawn buildingSpawn)
    {
        spawn = buildingSpawn;
        spawn.listener = this;
        PlayerClass player = The.Players.Local;
        int row = 0;
        foreach (BuildingRole role in spawn.roles.Where(r => spawn.IsAllowedToBuidSometimes(r, player)))
        {
            BuildingKind kind = player.GetBuildingKind(role);
            var button = new GameObject("Build" + kind + (int)spawn.transform.position.x);
            button.transform.SetParent(transform, false);
            button.transform.localPosition = new Vector3(0, -30 * row++, 0);
            button.AddComponent<UIButton>();
            button.AddComponent<UILabel>().text = "build " + kind + " " + spawn.GetBuildingConstructionCost(role, player);
            UIEventListener.Get(button).onClick = go => Build(role);
            buttons.Add(kind, button);
        }
    }

    void Update()
    {
        bool free = spawn.building == null;
        foreach (GameObject button in buttons.Values)
        {
            NGUITools.SetActiveSelf(button, free);
        }
    }

    private void Build(BuildingRole role)
    {
        PlayerClass player = The.Players.Local;
        if (!spawn.IsAllowedToBuidNow(role, player) || !player.Fits(spawn.GetBuildingConstructionCost(role, player)))
        {
            SmallPopup.CallSmallPopup(transform, "Can't build " + player.GetBuildingKind(role) + " here now", SdUtils.GetSpriteName(player.GetBuildingKind(role), "icon90"), string.Empty, string.Empty, null, null, false);
            return;
        }
        spawn.Build(role, player);
    }

    /// <summary>
    /// Where the build button of the kind stands, or zero where there is none.
    /// </summary>
    public Vector3 GetBuildingKindPosition(BuildingKind kind)
    {
        GameObject button;
        return buttons.TryGetValue(kind, out button) ? transform.localPosition + button.transform.localPosition : Vector3.zero;
    }

    /// <summary>
    /// The building is gone: the spawn is offered for building again.
    /// </summary>
    public void OnDestroyBuilding(BuildingKind kind, Vector3 worldPoint)
    {
        Debug.Log(spawn.name + " may be built on again");
    }
}
