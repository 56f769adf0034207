using System.Collections.Generic;

/// <summary>
/// A building kind: its role, what it is, its construction and upgrades, what it generates and
/// its spells.
/// </summary>
public class BuildingConfig
{
    public BuildingKind BuildingKind;
    public BuildingRole BuildingRole;
    public UnitConfig UnitConfig = new UnitConfig();
    public float Zoffset;
    public bool AllowInverseForRightPlayer;
    public Requirements Reqs = new Requirements();
    public float ConstructionTime;
    public GameResources ConstructionCost = new GameResources();
    public lfloat UpgradeTime = 0;
    public GameResourcesLevel UpgradeIngameCost = new GameResourcesLevel();
    public int MaxLevel = 1;
    public GameResourcesLevel ResourceGenerationSpeed = new GameResourcesLevel();
    public List<SpellConfig> SpellConfig = new List<SpellConfig>();

    /// <summary>
    /// The values of the building at the level, worked out from the level numbers.
    /// </summary>
    public BuildingLevelConfig MakeLevel(int level)
    {
        return new BuildingLevelConfig
        {
            BuildingKind = BuildingKind,
            Level = level,
            MaxHP = UnitConfig.MaxHP.GetValue(level),
            AutoHealSpeed = UnitConfig.AutoHealSpeed.GetValue(level),
            UpgradeTime = UpgradeTime.GetValue(level),
            UpgradeIngameCost = UpgradeIngameCost.GetValue(level),
            ResourceGenerationSpeed = ResourceGenerationSpeed.GetValue(level),
        };
    }
}

/// <summary>
/// A building kind at one level. UpgradeTime and UpgradeIngameCost are what reaching this level
/// takes; ResourceGenerationSpeed is what the building makes a minute.
/// </summary>
public class BuildingLevelConfig
{
    public BuildingKind BuildingKind;
    public int Level;
    public float MaxHP;
    public float AutoHealSpeed;
    public float UpgradeTime;
    public GameResources UpgradeIngameCost;
    public GameResources ResourceGenerationSpeed;
}
