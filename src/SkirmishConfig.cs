/// <summary>
/// How the computer opponent plays: how often it thinks, how far it may research and what it may
/// do.
/// </summary>
public class SkirmishConfig
{
    public float StrategyCheckInterval = 2;
    public float GoalImplementorInterval = 1;
    public float NextTierCheckInterval = 7;
    public float UnitPriorityCheckInterval = 5;
    public float InitialTier = 1.5f;
    public float MaxAllowedTier = 3.5f;
    public float BuildingReconstructionDelay = 20;
    public float WoodCrystalsRatio = 2;
    public bool DisableUnitAutoBuild;
    public bool UnitBuildingOnly;
    public bool UnitsBuildingDisabled;
    public bool ResearchTierDisabled;

    /// <summary>
    /// The opponent of a difficulty: a harder one thinks faster, may reach higher tiers and waits
    /// less before it builds again where a building fell.
    /// </summary>
    public static SkirmishConfig ForDifficulty(DifficultyLevel difficulty)
    {
        switch (difficulty)
        {
            case DifficultyLevel.Easy:
                return new SkirmishConfig { StrategyCheckInterval = 3, GoalImplementorInterval = 2, NextTierCheckInterval = 10, MaxAllowedTier = 2.5f, BuildingReconstructionDelay = 30 };
            case DifficultyLevel.Hard:
                return new SkirmishConfig { StrategyCheckInterval = 1, GoalImplementorInterval = 0.5f, NextTierCheckInterval = 5, MaxAllowedTier = 4.5f, BuildingReconstructionDelay = 15 };
            case DifficultyLevel.Insane:
                return new SkirmishConfig { StrategyCheckInterval = 0.5f, GoalImplementorInterval = 0.25f, NextTierCheckInterval = 3, MaxAllowedTier = 4.5f, BuildingReconstructionDelay = 10 };
            default:
                return new SkirmishConfig();
        }
    }
}
