using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A place on the map where a building may stand: the roles it allows and the resources it has
/// left for generators to draw.
/// </summary>
public class BuildingSpawn : Script
{
    public Building building;
    public BuildingSpawnListener listener;
    public float lastDieTime = float.NegativeInfinity;
    public List<BuildingRole> roles = new List<BuildingRole>();
    public GameResources resources = new GameResources();
    private GameResources initialResources;
    private float remainder;

    public void Setup(IEnumerable<BuildingRole> allowedRoles, GameResources startResources)
    {
        roles.AddRange(allowedRoles);
        resources = new GameResources(startResources);
        initialResources = new GameResources(startResources);
    }

    public float ResourceLeft(ResourceType type)
    {
        return resources[type];
    }

    /// <summary>
    /// What is left of the resource, from 1 when untouched to 0.
    /// </summary>
    public float ResourceLeftKoef(ResourceType type)
    {
        return initialResources[type] > 0 ? resources[type] / (float)initialResources[type] : 0;
    }

    /// <summary>
    /// Draws up to the amount of the resource; gives what it had.
    /// </summary>
    internal float Take(ResourceType type, float amount)
    {
        float taken = Mathf.Min(amount, resources[type]);
        remainder += taken;
        int whole = (int)remainder;
        resources[type] -= whole;
        remainder -= whole;
        return taken;
    }

    /// <summary>
    /// Whether the side may ever build that role here: the spawn allows it and the side's race has
    /// a building for it.
    /// </summary>
    public bool IsAllowedToBuidSometimes(BuildingRole role, PlayerClass player)
    {
        return roles.Contains(role) && player.GetBuildingKind(role) != BuildingKind.None;
    }

    /// <summary>
    /// Whether the side may build that role here now: the spawn is free and the building's
    /// requirements are met.
    /// </summary>
    public bool IsAllowedToBuidNow(BuildingRole role, PlayerClass player)
    {
        return building == null && IsAllowedToBuidSometimes(role, player)
            && player.IsMet(BuildingsSetup.GetBuildingConfig(player.GetBuildingKind(role)).Reqs);
    }

    public GameResources GetBuildingConstructionCost(BuildingRole role, PlayerClass player)
    {
        return BuildingsSetup.GetBuildingConfig(player.GetBuildingKind(role)).ConstructionCost;
    }

    /// <summary>
    /// What a building of that kind makes here a minute at its top level, of the resources the spawn
    /// has.
    /// </summary>
    public GameResources GetMaxIncome(BuildingKind kind, PlayerClass player)
    {
        GameResources income = new GameResources(BuildingsSetup.GetBuildingLevelConfig(kind, BuildingsSetup.GetMaxLevel(kind)).ResourceGenerationSpeed);
        foreach (ResourceType type in income.Keys.ToList())
        {
            if (resources[type] <= 0)
            {
                income[type] = 0;
            }
        }
        return income;
    }

    /// <summary>
    /// Pays the construction and puts up the side's building of that role here.
    /// </summary>
    public void Build(BuildingRole role, PlayerClass player)
    {
        if (!IsAllowedToBuidNow(role, player) || !player.Fits(GetBuildingConstructionCost(role, player)))
        {
            Debug.LogError(player.name + " may not build " + role + " on " + name);
            return;
        }
        BuildingConfig config = BuildingsSetup.GetBuildingConfig(player.GetBuildingKind(role));
        player.Consume(config.ConstructionCost);
        Debug.Log(player.name + " builds " + config.BuildingKind + " on " + name + " for " + config.ConstructionCost);
        Place(config.BuildingKind, player, config.ConstructionTime);
        // A building of the local side on a spawn of its HUD gets its upgrade button, whoever built it.
        if (listener != null && player == The.Players.Local)
        {
            BottomPanelView.AddUpgradeButton(building);
        }
        StatisticCollector.BuildingBuilt(config.BuildingKind, building.level, transform.position.x, building);
    }

    /// <summary>
    /// Puts a building of the kind here, built within the time.
    /// </summary>
    public Building Place(BuildingKind kind, PlayerClass player, float constructionTime)
    {
        GameObject go = Instantiate(PrefabLibrary.GetBuildingPrefabConfig(kind).gameObject, transform);
        go.name = kind.ToString();
        go.transform.localPosition = new Vector3(0, 0, BuildingsSetup.GetBuildingConfig(kind).Zoffset);
        building = go.AddComponent<Building>();
        building.Setup(this, kind, player, constructionTime);
        return building;
    }

    /// <summary>
    /// The top level a building of the kind may reach here: its config's, as no scene caps it.
    /// </summary>
    public int GetBuildingMaxLevelForScene(BuildingKind kind, PlayerClass player)
    {
        return BuildingsSetup.GetMaxLevel(kind);
    }

    internal void OnBuildingDied()
    {
        if (building.listener != null)
        {
            building.listener.OnDestroyBuilding(false);
        }
        building = null;
        lastDieTime = Time.time;
    }
}
