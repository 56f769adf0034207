/*
 * Runs a computer opponent for a skirmish through four Unity coroutines that share goal
 * priorities, resource reservations and a tier target. ManualStart must be called first: it builds
 * the wait intervals, reserves resource slots, picks tower and rally slots, sets the tier and
 * starts the coroutines. Strategy and CheckTier raise or lower goal priorities, and CheckTier also
 * refreshes the income estimate and moves the tier target. CheckUnitPriority reorders the monsters
 * to buy. GoalImplementor then clears all reservations, runs each goal from highest priority down,
 * and lets unaffordable goals reserve resources that later, lower goals must leave untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SkirmishAI : Script
{
    /// <summary>
    /// Set by ManualStart; enemy is read from player.Enemy there, so player must be assigned first.
    /// </summary>
    internal PlayerClass player;
    internal PlayerClass enemy;
    /// <summary>
    /// Monster kinds the unit goals try to buy, in the order they are tried. SetTier refills it and
    /// CheckUnitPriority re-sorts it in place.
    /// </summary>
    private List<MonsterKind> buildMonsters = new List<MonsterKind>();
    /// <summary>
    /// Per-minute income wanted for the target monsters, rebuilt by SetTier with a base of 50 wood.
    /// </summary>
    private GameResources neededIncome = new GameResources();
    /// <summary>
    /// Refreshed only inside CheckTier. When that coroutine is not started it keeps its initial
    /// value, which CanStashResources then uses for every crystal check.
    /// </summary>
    private GameResources currentIncome = new GameResources();
    /// <summary>
    /// One buy cost of each target monster summed; CheckTier compares the crystal stock against it
    /// in its rich test.
    /// </summary>
    private GameResources neededResources = new GameResources();

    /// <summary>
    /// Per-goal share of the reservations. GoalImplementStep clears every entry at its start, so a
    /// reservation lasts only until the next step.
    /// </summary>
    private Dictionary<Goal, GameResources> reservedResources = new Dictionary<Goal, GameResources>();
    /// <summary>
    /// Running sum of all per-goal reservations; ReserveResources and CancelReservation keep it
    /// equal to the sum of reservedResources.
    /// </summary>
    private GameResources totalReservedResources = new GameResources();

    /// <summary>
    /// Every building spawn sorted by NearBase, nearest own base first, filled by
    /// ReserveResourceSlots.
    /// </summary>
    private List<BuildingSpawn> resourceSpawns;
    private List<BuildingSpawn> towerSpawns;
    private List<BuildingSpawn> rallySpawns;
    private List<MonsterKind> targetMonsters;
    private List<MonsterKind> allMonsters = new List<MonsterKind>();

    /// <summary>
    /// Fractional tier target. Its integer part caps tier research, while the .5 part makes
    /// GetTierMonsters include every monster of the last tier.
    /// </summary>
    private float maxAllowedTier;

    /// <summary>
    /// Throttles tier changes made by CheckTier; restarted with 30 or 15 seconds whenever the
    /// target moves.
    /// </summary>
    private Timer changeStrategyTimer = new Timer();
    /// <summary>
    /// Set when Strategy leaves its tier phase or CheckTier forces a change; it ends Strategy's
    /// early phases and enables CheckTier's rich test.
    /// </summary>
    private bool defaultStrategyEnded = false;
    /// <summary>
    /// Set by AllowNextTier; makes CheckTier push ResearchTier to 20 while a higher tier is
    /// allowed.
    /// </summary>
    private bool autoResearchNextTier = false;

    /// <summary>
    /// Only goals present as keys are ever run, and SetGoalPriority ignores the rest. In
    /// UnitBuildingOnly mode this holds just Units and WoodUnits.
    /// </summary>
    private Dictionary<Goal, float> goalPriority = new Dictionary<Goal, float>();
    /// <summary>
    /// Counts how many times each goal ended with ActionResult.Failed in GoalImplementStep.
    /// </summary>
    private Dictionary<Goal, int> failedGoals = new Dictionary<Goal, int>();
    private SkirmishConfig config;

    /// <summary>
    /// Amount held back for spells through the Spells goal, with energy set to zero.
    /// </summary>
    private GameResources reserverForSpells = new GameResources();
    /// <summary>
    /// Spells accepted by AllowSkirmishSpell; SpellResearch tries each of them.
    /// </summary>
    private HashSet<SpellKind> targetSpells = new HashSet<SpellKind>();

    /// <summary>
    /// These waits are built once in ManualStart and reused on every loop of the coroutines.
    /// </summary>
    private YieldInstruction StrategyReaction;
    private YieldInstruction GoalImplementorDelay;
    private YieldInstruction NextTierCheckDelay;
    private YieldInstruction UnitPriorityCheckDelay;

    /// <summary>
    /// Handles kept so OnDestroy can stop any coroutine that was started.
    /// </summary>
    private Coroutine checkTier;
    private Coroutine strategy;
    private Coroutine goalImplementor;
    private Coroutine checkUnitPriority;

    /// <summary>
    /// Maps an empty spawn to the resource role it is kept for; other roles may not be built there.
    /// CheckReservedSlots drops an entry once anything stands on the spawn.
    /// </summary>
    private Dictionary<BuildingSpawn, BuildingRole> reservedSlots = new Dictionary<BuildingSpawn, BuildingRole>();

    /// <summary>
    /// While this holds anything, GoalImplementStep clears the reservations and returns at once, so
    /// no goal runs.
    /// </summary>
    private List<object> highPriorirtyQueue = new List<object>();

    public class BuildQueueItem
    {
        public BuildingRole Role { get; set; }
        public BuildingSpawn Spawn { get; set; }
    }

    /// <summary>
    /// Each value is handled by one case of the switch in GoalImplementStep.
    /// </summary>
    enum Goal
    {
        ResourcesWood,
        UpgradeWood,
        ResourcesCrystal,
        Units,
        WoodUnits,

        ResearchTier,

        DefenceTower,
        RallyPoint,

        Spells,
        SpellResearch,
    }
    /// <summary>
    /// Takes over another AI's queue; the assignment makes both objects refer to the same list. It
    /// refuses with an error log if this queue already has items or ai is null.
    /// </summary>
    public void MigrateQueue(SkirmishAI ai)
    {
        if (highPriorirtyQueue.Count > 0 || ai == null)
        {
            Debug.LogError("Error during build queue migration.");
            return;
        }
        Debug.Log("Building queue has been migrated");
        highPriorirtyQueue = ai.highPriorirtyQueue;

    }

    public void AddHighPriorityQueue(object obj)
    {
        highPriorirtyQueue.Add(obj);
        Debug.Log("Adding " + obj + " to queue");
    }

    public void RemoveFromQueue(object obj)
    {
        // The == on object compares references, so only the very same instance matches, and only
        // the first match is removed.
        var found = highPriorirtyQueue.Where(b => b == obj);
        if (found.ToList().Count > 0)
        {
            Debug.Log("Removing " + obj + " from queue");
            highPriorirtyQueue.Remove(found.First());
        }
    }

    /// <summary>
    /// Order matters: resourceSpawns must exist before CheckTier starts, and the goal dictionaries
    /// must be filled before Strategy starts. Unity runs a new coroutine up to its first yield
    /// inside StartCoroutine, so Strategy's opening SetGoalPriority calls would be ignored without
    /// the keys.
    /// </summary>
    public void ManualStart(PlayerClass player1, SkirmishConfig config1)
    {
        this.player = player1;
        this.config = config1;
        this.enemy = player.Enemy;
        // Each delay gets 0.1 s added and is then scaled, e.g. interval 1 with DelayScale 2 gives
        // 2.2 s. UnitPriorityCheckDelay below is not scaled.
        StrategyReaction = new WaitForSeconds(QualityDetection.DelayScale * (0.1f + config.StrategyCheckInterval));
        GoalImplementorDelay = new WaitForSeconds(QualityDetection.DelayScale * (0.1f + config.GoalImplementorInterval));
        NextTierCheckDelay = new WaitForSeconds(QualityDetection.DelayScale * (0.1f + config.NextTierCheckInterval));
        UnitPriorityCheckDelay = new WaitForSeconds(0.1f + config.UnitPriorityCheckInterval);
        player1.CalculateStatistics();
        enemy.CalculateStatistics();
        ReserveResourceSlots();

        SelectSpecialSlots();

        // With DisableUnitAutoBuild set, SetTier is never called and CheckTier never runs.
        // buildMonsters then stays empty, maxAllowedTier stays 0, and currentIncome is never
        // refreshed.
        if (!config1.DisableUnitAutoBuild)
        {
            SetTier(config1.InitialTier);
            checkTier = StartCoroutine(CheckTier());
        }

        // UnitBuildingOnly mode gives only the two unit goals fixed priorities and starts neither
        // Strategy nor CheckUnitPriority. After this only GoalImplementStep's result handling
        // changes those values, and buildMonsters keeps the order SetTier gave it.
        if (config1.UnitBuildingOnly)
        {
            goalPriority.Add(Goal.Units, 1.0f);
            goalPriority.Add(Goal.WoodUnits, 0.5f);
            // Both modes add every goal to failedGoals and reservedResources, so lookups there
            // never miss, whatever the goal.
            foreach (Goal goal in System.Enum.GetValues(typeof(Goal)))
            {
                this.failedGoals.Add(goal, 0);
                reservedResources.Add(goal, new GameResources());
            }

        }
        else

        {
            foreach (Goal goal in System.Enum.GetValues(typeof(Goal)))
            {
                this.failedGoals.Add(goal, 0);
                this.goalPriority.Add(goal, 0);
                reservedResources.Add(goal, new GameResources());
            }
            checkUnitPriority = StartCoroutine(CheckUnitPriority());
            strategy = StartCoroutine(Strategy());
        }

        goalImplementor = StartCoroutine(GoalImplementor());
    }

    private void OnDestroy()
    {
        if (checkTier != null)
        {
            StopCoroutine(checkTier);
        }
        if (strategy != null)
        {
            StopCoroutine(strategy);
        }
        if (goalImplementor != null)
        {
            StopCoroutine(goalImplementor);
        }
        if (checkUnitPriority != null)
        {
            StopCoroutine(checkUnitPriority);
        }
    }

    private GameResources GetReservedResources()
    {
        return totalReservedResources;
    }

    /// <summary>
    /// Checks whether cost can be paid on top of everything reserved so far in this step. A cost
    /// with no crystals is checked against wood only, e.g. reserved wood 100 plus cost 50 against a
    /// stock of 140 fails. Otherwise energy is dropped and player.Fits judges the whole sum.
    /// </summary>
    private bool IsAllowedToConsume(GameResources cost)
    {
        GameResources totalReserved = new GameResources(GetReservedResources());
        totalReserved.Increase(cost);
        if (cost[ResourceType.Crystal] == 0)
        {
            return player.Resources[ResourceType.Wood] >= totalReserved[ResourceType.Wood];
        }
        else
        {
            totalReserved[ResourceType.Energy] = 0;
            return player.Fits(totalReserved);
        }
    }
    /// <summary>
    /// Adds cost to this goal's reservation and to the total. Energy is never reserved.
    /// </summary>
    private void ReserveResources(Goal goal, GameResources cost)
    {
        int woodCost = cost[ResourceType.Wood];
        int crystalCost = cost[ResourceType.Crystal];

        //For stores we can wait
        if (player.Resources[ResourceType.Wood] > player.Resources[ResourceType.Crystal] && crystalCost > 0)
        {
            // When wood is more plentiful than crystals, only part of the wood is held, in
            // proportion to the crystals still unreserved. E.g. wood 100, crystals 50, stock 40
            // crystals with 20 reserved gives 1.5·100·20/50 = 60 wood. A negative free amount
            // clamps to 0.
            woodCost = (int)Mathf.Clamp(1.5f * woodCost * (player.Resources[ResourceType.Crystal] - totalReservedResources[ResourceType.Crystal]) / crystalCost, 0, woodCost);
        }

        reservedResources[goal].Increase(ResourceType.Wood, woodCost);
        reservedResources[goal].Increase(ResourceType.Crystal, crystalCost);

        totalReservedResources.Increase(ResourceType.Wood, woodCost);
        totalReservedResources.Increase(ResourceType.Crystal, crystalCost);
    }

    /// <summary>
    /// Releases this goal's whole share so goals later in the same step can use it.
    /// </summary>
    private void CancelReservation(Goal goal)
    {
        totalReservedResources.Decrease(reservedResources[goal]);
        reservedResources[goal].Clear();
    }

    /// <summary>
    /// Only read for log text.
    /// </summary>
    private float GetTotalPriority()
    {
        float sum = 0;
        foreach (KeyValuePair<Goal, float> entry in goalPriority)
        {
            sum += entry.Value;
        }
        return sum;
    }

    /// <summary>
    /// Discards its message; the string arguments at each call are still built.
    /// </summary>
    private void Log(string s)
    {
    }

    /// <summary>
    /// Fraction of the x distance from own default spawn toward the default target, e.g. spawn x 0,
    /// target x 100 and slot x 25 give 0.25. Sorting by it puts slots near the own base first.
    /// </summary>
    private float NearBase(BuildingSpawn spawn)
    {
        return (spawn.transform.position.x - player.DefaultSpawn.transform.position.x) / (player.DefaultTarget.transform.position.x - player.DefaultSpawn.transform.position.x);
    }

    /// <summary>
    /// X distance from the point GetMidPoint returns; smaller means closer to the contested middle.
    /// </summary>
    private float InMiddle(BuildingSpawn spawn)
    {
        return Mathf.Abs(spawn.transform.position.x - GetMidPoint());
    }

    private float GetMidPoint()
    {
        // Point 40% of the way from own spawn to the target, e.g. 40 for spawn x 0 and target x
        // 100.
        return player.DefaultTarget.transform.position.x * 0.4f + player.DefaultSpawn.transform.position.x * 0.6f;
    }

    /// <summary>
    /// A slot is refused until BuildingReconstructionDelay has passed since something there last
    /// died. Monsters within the 8, 8 range then score 1 each, friendly heroes add 5·HpPercent and
    /// enemy heroes 3 + 5·HpPercent, truncated. Two friendly grunts against one enemy hero at
    /// HpPercent 1 score 2 against 9, which is refused.
    /// </summary>
    private bool IsSafePlaceForBuilding(BuildingSpawn spawn)
    {
        if (spawn.lastDieTime + config.BuildingReconstructionDelay > Time.time)
        {
            return false;
        }
        int friendScore = 0;
        int enemyScore = 0;
        foreach (Attackable a in The.Cells.GetAttackablesInRangeAllPlayers(spawn.transform.position, 8, 8))
        {
            if (a.monster != null)
            {
                if (a.player.IsFriend(player))
                {
                    friendScore++;
                    if (a.IsHero())
                    {
                        friendScore += (int)(5 * a.HpPercent);
                    }
                }
                else if (a.player.IsEnemy(player))
                {
                    enemyScore++;
                    if (a.IsHero())
                    {
                        enemyScore += 3 + (int)(5 * a.HpPercent);
                    }
                }
            }
        }

        // Accepted when no enemy scored or enemies score strictly less; a tie is refused.
        return enemyScore == 0 || enemyScore < friendScore;
    }

    /// <summary>
    /// True if any slot could take a new building of this role now or an existing one could be
    /// upgraded. Strategy's wood and crystal phases end when this turns false.
    /// </summary>
    private bool CanUpgradeResource(BuildingRole buildingRole, List<BuildingSpawn> spawns)
    {
        foreach (BuildingSpawn spawn in spawns)
        {

            if (CanBuildOrUpgradeSometimes(spawn, buildingRole))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Upgrading is tried first; building anew is tried only when no upgrade is possible at all,
    /// not when one is merely waiting for resources.
    /// </summary>
    private ActionResult ImproveResources(Goal goal, BuildingRole buildingRole, List<BuildingSpawn> spawns)
    {
        ActionResult result = ImproveResourcesUpgrade(goal, buildingRole, spawns);
        if (result != ActionResult.Failed)
        {
            return result;
        }

        return ImproveResourcesBuildNew(goal, buildingRole, spawns);
    }

    /// <summary>
    /// Gathers own upgradable buildings of the role. The first one whose cost fits beside the
    /// current reservations starts upgrading. Each one that does not fit reserves its cost, so
    /// later candidates must also fit around those reservations. Wait means some upgrade was
    /// allowed but none was affordable; Failed means none was allowed.
    /// </summary>
    private ActionResult ImproveResourcesUpgrade(Goal goal, BuildingRole buildingRole, List<BuildingSpawn> spawns)
    {
        List<BuildingSpawn> upgradable = new List<BuildingSpawn>();
        foreach (BuildingSpawn spawn in spawns)
        {
            if (CanUpgradeSometimes(spawn, buildingRole))
            {
                upgradable.Add(spawn);
            }
        }

        // Lowest level first, so cheap early upgrades are tried before higher ones.
        upgradable.Sort((x, y) => x.building.level - y.building.level);
        bool maySomeHow = false;
        foreach (BuildingSpawn spawn in upgradable)
        {
            if (spawn.building.IsAllowedToUpgrade())
            {
                maySomeHow = true;
                GameResources cost = spawn.building.GetIngameUpgradeCost();
                if (IsAllowedToConsume(cost))
                {
                    if (spawn.building.StartUpgrade(false))
                    {
                        return ActionResult.Completed;
                    }
                    // Reached only when every check passed yet StartUpgrade still refused.
                    throw new Exception("Failed to upgrade building, even if all reqs were fullfilled: " + spawn.building.name);
                }
                else
                {
                    ReserveResources(goal, cost);
                }
            }
        }
        return maySomeHow ? ActionResult.Wait : ActionResult.Failed;
    }

    /// <summary>
    /// Walks spawns in list order and acts on the first empty, visible, allowed slot that passes
    /// IsSafePlaceForBuilding and is not kept for another role. Affordability here uses player.Fits
    /// directly, so earlier reservations in the step are not counted. An unaffordable slot reserves
    /// its cost and ends the search with Wait.
    /// </summary>
    private ActionResult ImproveResourcesBuildNew(Goal goal, BuildingRole buildingRole, List<BuildingSpawn> spawns)
    {
        foreach (BuildingSpawn spawn in spawns)
        {
            if (spawn.building == null && player.Vision.IsVisible(spawn) && IsSafePlaceForBuilding(spawn))
            {
                // Slot kept by reservedSlots for the other resource role; skipped.
                if (reservedSlots.ContainsKey(spawn) && reservedSlots[spawn] != buildingRole)
                {
                    //I may not build here!
                }
                else if (spawn.IsAllowedToBuidNow(buildingRole, player))
                {
                    GameResources cost = spawn.GetBuildingConstructionCost(buildingRole, player);
                    if (player.Fits(cost))
                    {
                        spawn.Build(buildingRole, player);
                        return ActionResult.Completed;
                    }
                    else
                    {
                        ReserveResources(goal, cost);
                        return ActionResult.Wait;
                    }
                }
            }
        }
        return ActionResult.Failed;
    }

    /// <summary>
    /// True for an own, non-max building of the role on a slot that passes IsSafePlaceForBuilding;
    /// the level cap is checked here, costs are not.
    /// </summary>
    private bool CanUpgradeSometimes(BuildingSpawn spawn, BuildingRole role)
    {
        return (spawn.building != null
            && spawn.building.attackable.player == player
            && spawn.building.buildingRole == role
            && !spawn.building.IsMaxLevel()
            && IsSafePlaceForBuilding(spawn)
            );
    }

    /// <summary>
    /// Same slot tests as ImproveResourcesBuildNew without the cost check, or an upgradable
    /// building of the role.
    /// </summary>
    private bool CanBuildOrUpgradeSometimes(BuildingSpawn spawn, BuildingRole role)
    {
        return ((spawn.IsAllowedToBuidNow(role, player) && IsSafePlaceForBuilding(spawn) && player.Vision.IsVisible(spawn) &&  !(reservedSlots.ContainsKey(spawn) && reservedSlots[spawn] != role)) || CanUpgradeSometimes(spawn, role));
    }

    /// <summary>
    /// Ignores goals missing from the dictionary and clamps negatives to 0. A change smaller than
    /// 0.0001 leaves the stored value as it was.
    /// </summary>
    private void SetGoalPriority(Goal goal, float priority)
    {
        if (!goalPriority.ContainsKey(goal))
        {
            return;
        }
        if (priority < 0)
        {
            priority = 0;
        }
        if (Math.Abs(goalPriority[goal] - priority) > 0.0001f)
        {
            this.goalPriority[goal] = priority;
        }
    }

    /// <summary>
    /// Sums one minute of generation from own buildings on resource spawns, truncating each amount
    /// to an int before adding it.
    /// </summary>
    private GameResources GetEstimatedResourceGenerationPerMinute()
    {
        GameResources result = new GameResources();
        foreach (BuildingSpawn spawn in resourceSpawns)
        {
            if (spawn.building != null && spawn.building.attackable.player == player)
            {
                foreach (KeyValuePair<ResourceType, float> it in spawn.building.GetResourcesGenerationAmount(60))
                {
                    result.Increase(it.Key, (int)it.Value);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Splits monsters between the two unit goals: crystal-priced kinds go to BuildUnits, the rest
    /// to BuildWoodUnits.
    /// </summary>
    private bool PriceInCrystals(MonsterKind monster)
    {
        MonsterConfig c = MonstersSetup.GetMonsterConfig(monster, true);
        return c.BuyCost[ResourceType.Crystal] > 0;
    }

    /// <summary>
    /// While the player's unit queue has entries, only the first queued kind is tried, and each
    /// purchase of it removes one matching queue entry afterwards. Otherwise buildMonsters is
    /// walked in order. Research runs when possible, and buying is attempted whether or not
    /// research is done. It always returns Wait, so GoalImplementStep never zeroes or cancels this
    /// goal.
    /// </summary>
    private ActionResult BuildWoodUnits(Goal goal)
    {
        bool wholeSuccess = false;
        MonsterKind[] monsters = null;
        List<UnitQueueController> serverQueue = null;
        bool highPriority = false;
        if (player.GetQueue().Count > 0)
        {
            monsters = new MonsterKind[] { this.player.GetQueue().First().kind };
            serverQueue = new List<UnitQueueController>();
            highPriority = true;
        }
        else
        {
                // GoalImplementor calls this method directly in cinematic mode, so with an empty
                // queue nothing is built there; only queued units are.
                if(The.ui.CinematicMode)
                {
                    return ActionResult.Wait;
                    
                }
            monsters = buildMonsters.ToArray();
        }
        foreach (MonsterKind monster in monsters)
        {
            if (PriceInCrystals(monster))
            {
                continue;
            }
            // Research either starts or, when unaffordable or refused, its cost is reserved if
            // CanStashResources allows; the loop then goes on to the buy step.
            if (player.IsAvailableForResearch(monster))
            {
                GameResources researchCost = player.GetMonsterResearchCost(monster);
                if (IsAllowedToConsume(researchCost) && player.ResearchMonster(monster, true))
                {
                    Log("Researching " + monster);
                }
                else
                
                if (CanStashResources(researchCost))
                {
                    // Holding the research cost makes lower goals in this step leave it alone.
                    ReserveResources(goal, researchCost);
                }
            }

            if (IsAllowedToConsume(player.GetMonsterBuyCost(monster)))
            {
                bool done = player.BuildMonster(monster);
                wholeSuccess = done || wholeSuccess;

                if (highPriority && done)
                {
                    var currentQueue = player.GetQueue();
                    // The matching queue entry is collected now and removed after the loop with
                    // player.RemoveFromQueue.
                    serverQueue.Add(currentQueue.First(wq => wq.kind == monster));

                }
            }
        }

        if (highPriority)
        {
            serverQueue.ForEach(m => player.RemoveFromQueue(m, true));
        }
        return ActionResult.Wait;
    }
    /// <summary>
    /// Handles crystal-priced kinds, with the same queue handling as BuildWoodUnits. A research
    /// that starts ends the call at once with Completed, so at most one research happens per step.
    /// Buying needs research done. Completed means at least one unit was bought, otherwise Wait.
    /// </summary>
    private ActionResult BuildUnits(Goal goal)
    {
        bool wholeSuccess = false;

        MonsterKind[] monsters = null;
        List<UnitQueueController> serverQueue = null;
        bool highPriority = false;
        if (player.GetQueue().Count > 0)
        {
            monsters = new MonsterKind[] { this.player.GetQueue().First().kind };
            serverQueue = new List<UnitQueueController>();
            highPriority = true;
        }
        else
        {
            if(The.ui.CinematicMode)
            {
                return ActionResult.Wait;
                
            }
            monsters = buildMonsters.ToArray();
        }

        foreach (MonsterKind monster in monsters)
        {
            if (!PriceInCrystals(monster))
            {
                continue;
            }
            // allow only research if we have not researched all units (no crystals)
            if (player.IsAvailableForResearch(monster))
            {
                GameResources researchCost = player.GetMonsterResearchCost(monster);
                if (IsAllowedToConsume(researchCost) && player.ResearchMonster(monster, true))
                {
                    Log("Researching " + monster);
                    return ActionResult.Completed;
                }
                else if (CanStashResources(researchCost))
                {
                    ReserveResources(goal, researchCost);
                }
            }

            if (player.IsMonsterResearched(monster))
            {
                GameResources cost = player.GetMonsterBuyCost(monster);
                if (IsAllowedToConsume(cost) && player.BuildMonster(monster))
                {
                    wholeSuccess = true;

                    if (highPriority)
                    {
                        var currentQueue = player.GetQueue();
                        serverQueue.Add(currentQueue.First(wq => wq.kind == monster));

                    }

                }
                else
                {
                    // When buying fails, only part of the cost is held, scaled by perc through the
                    // GameResources(cost, perc) constructor. E.g. if GetCooldownPercent returns
                    // 0.75, perc is 0.25 and a quarter of the cost is reserved.
                    float perc = 1.0f - player.UnitBuildContainer.GetUnitBuidSpell(monster).GetCooldownPercent();
                    GameResources scaledCost = new GameResources(cost, perc);
                    if (CanStashResources(scaledCost))
                    {
                        ReserveResources(goal, scaledCost);
                    }
                }
            }
        }
        if (highPriority)
        {
            serverQueue.ForEach(m => player.RemoveFromQueue(m, true));
        }
        return wholeSuccess ? ActionResult.Completed : ActionResult.Wait;
    }

    /// <summary>
    /// Failed when the next tier exceeds the integer part of maxAllowedTier, e.g. current 2 with
    /// target 2.5 gives 3 &gt; 2. Otherwise the research starts, or its cost is held with Wait, or
    /// Failed when even holding it is not allowed.
    /// </summary>
    private ActionResult ResearchTier(Goal goal)
    {
        if ((player.GetCurrentTier() + 1 > (int)maxAllowedTier) || !player.IsAllowedToResearchTier())
        {
            return ActionResult.Failed;
        }
        GameResources researchCost = player.GetNextTierResearchCost();
        if (IsAllowedToConsume(researchCost) && player.StartResearchTier())
        {
            return ActionResult.Completed;
        }
        else if (CanStashResources(researchCost))
        {
            ReserveResources(goal, researchCost);
            return ActionResult.Wait;
        }
        return ActionResult.Failed;
    }

    /// <summary>
    /// Counts buildings of the role owned by any friend of the player on all spawns; the RallyPoint
    /// goal acts only when this is 0.
    /// </summary>
    private int GetFriendBuildingCount(BuildingRole role)
    {
        int result = 0;
        foreach (BuildingSpawn spawn in The.gameLogic.buildingSpawns)
        {
            if ((spawn.building != null) && spawn.building.attackable.player.IsFriend(player) && spawn.building.buildingRole == role)
            {
                result++;
            }
        }
        return result;
    }

    /// <summary>
    /// Only crystals are examined. The shortfall is reserved plus amount minus stock, and it is
    /// accepted only if current crystal income per minute covers it. E.g. reserved 30, amount 50,
    /// stock 40 gives 40 short: income 30 refuses, income 40 accepts. Zero income refuses any
    /// shortfall.
    /// </summary>
    private bool CanStashResources(GameResources amount)
    {
        int addCrystaltToReserv = totalReservedResources[ResourceType.Crystal] + amount[ResourceType.Crystal] - player.Resources[ResourceType.Crystal];
        if (addCrystaltToReserv > 0)
        {
            if (currentIncome[ResourceType.Crystal] == 0 || (addCrystaltToReserv / (float)currentIncome[ResourceType.Crystal]) > 1.0f)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// In cinematic mode the normal step is skipped. Only the two unit builders run, with one frame
    /// between them, and no reservations are cleared first.
    /// </summary>
    IEnumerator GoalImplementor()
    {
        while (true)
        {
            yield return GoalImplementorDelay;
            if (The.ui.CinematicMode)
            {
                BuildWoodUnits(Goal.WoodUnits);
                yield return null;
                BuildUnits(Goal.Units);
                continue;
                
            }
            GoalImplementStep();
        }
    }

    /// <summary>
    /// Returns early only when both Enabled() is false and unit building is disabled in config.
    /// </summary>
    void GoalImplementStep()
    {
        if (!Enabled() && config.UnitsBuildingDisabled)
        {
            return;
        }
        // Reservations are rebuilt from nothing each step. Goals earlier in the priority order
        // reserve first, and IsAllowedToConsume makes later goals fit around them.
        totalReservedResources.Clear();
        foreach (KeyValuePair<Goal, GameResources> entry in reservedResources)
        {
            entry.Value.Clear();
        }

        // Runs after the clear, so nothing stays reserved while the queue pauses the goals.
        if (highPriorirtyQueue.Count > 0)
        {
            return;
        }

        List<Goal> goalSorter = new List<Goal>();
        foreach (Goal goal in this.goalPriority.Keys)
        {
            goalSorter.Add(goal);
        }
        // Sorts by descending priority. CompareTo keeps small float differences, which an int
        // cast would truncate to 0, and gives 0 for equal priorities.
        goalSorter.Sort(((x, y) => this.goalPriority[y].CompareTo(this.goalPriority[x])));

        foreach (Goal goal in goalSorter)
        {
            // The list is sorted by descending priority, so the first near-zero goal ends the loop
            // and every goal after it is skipped.
            if (this.goalPriority[goal] < 0.0001f)
            {
                break;
            }

            ActionResult result = ActionResult.Failed;

            // Sampled before the action; while the unit queue is non-empty, results are ignored,
            // so no priority is zeroed and no failure counted.
            bool highPriority = this.player.GetQueue().Count > 0;
            switch (goal)
            {
                case Goal.Spells:
                    result = Spells(goal);
                    break;
                case Goal.SpellResearch:
                    result = SpellResearch(goal);
                    break;
                case Goal.ResourcesWood:
                    result = ImproveResources(goal, BuildingRole.WoodGenerator, resourceSpawns);
                    break;
                case Goal.UpgradeWood:
                    result = ImproveResourcesUpgrade(goal, BuildingRole.WoodGenerator, resourceSpawns);

                    break;

                case Goal.ResourcesCrystal:
                    result = ImproveResources(goal, BuildingRole.CrystalGenerator, resourceSpawns);
                    break;
                case Goal.RallyPoint:
                    // Builds a rally point only while no friendly one exists; otherwise the goal
                    // fails and is zeroed.
                    if (GetFriendBuildingCount(BuildingRole.RallyPoint) == 0)
                    {
                        result = ImproveResources(goal, BuildingRole.RallyPoint, rallySpawns);
                    }
                    else
                    {
                        result = ActionResult.Failed;
                    }

                    break;
                case Goal.DefenceTower:
                    result = ImproveResources(goal, BuildingRole.DefenseTower, towerSpawns);
                    break;
                // With UnitsBuildingDisabled the result stays Failed, so a raised unit goal is
                // zeroed and counted as failed on that step.
                case Goal.Units:
                    if (!config.UnitsBuildingDisabled)
                    {
                        result = BuildUnits(goal);
                    }
                    break;
                case Goal.WoodUnits:
                    if (!config.UnitsBuildingDisabled)
                    {
                        result = BuildWoodUnits(goal);
                    }
                    break;

                case Goal.ResearchTier:
                    if (!config.ResearchTierDisabled)
                    {
                        result = ResearchTier(goal);
                    }
                    break;
            }

            if (highPriority)
            {
                continue;
            }
            // Completed zeroes the goal until a coroutine raises it again. Failed also frees this
            // goal's reservation for the goals after it. Wait keeps both priority and reservation.
            switch (result)
            {
                case ActionResult.Completed:
                    this.goalPriority[goal] = 0;
                    break;
                case ActionResult.Failed:
                    this.CancelReservation(goal);
                    this.goalPriority[goal] = 0;
                    this.failedGoals[goal]++;
                    break;
                case ActionResult.Wait:
                    break;
            }
        }
    }

    /// <summary>
    /// Any player other than the local one is always enabled; the local player's AI pauses while UI
    /// input is blocked.
    /// </summary>
    private bool Enabled()
    {
        return player != The.Players.Local || !UI.InputIsBlocked();
    }

    /// <summary>
    /// Runs in phases: wood income, then crystal income, then tier research, then an endless attack
    /// phase. Each phase re-raises its goal on every pass, because GoalImplementStep zeroes
    /// completed goals. defaultStrategyEnded cuts the first three phases short.
    /// </summary>
    IEnumerator Strategy()
    {
        Log(">>>>> Wood <<<<");
        Timer resourceTimer = new Timer(0);

        SetGoalPriority(Goal.ResourcesWood, 1);
        SetGoalPriority(Goal.ResourcesCrystal, 0);
        SetGoalPriority(Goal.ResearchTier, 0);
        SetGoalPriority(Goal.Units, 0);
        SetGoalPriority(Goal.DefenceTower, 0);
        SetGoalPriority(Goal.RallyPoint, 0);
        // Small nonzero value keeps wood-priced units running behind the wood goal during the
        // opening.
        SetGoalPriority(Goal.WoodUnits, 0.01f);
        Log("Needed wood income = " + neededIncome[ResourceType.Wood]);
        Log("Needed Crystal income = " + neededIncome[ResourceType.Crystal]);

        // A do-while, so the wood goal runs for at least one reaction delay even when income
        // already meets the need.
        do
        {
            CheckReservedSlots();
            SetGoalPriority(Goal.ResourcesWood, 1);
            yield return StrategyReaction;
        }
        while (currentIncome[ResourceType.Wood] < neededIncome[ResourceType.Wood] &&
                !defaultStrategyEnded &&
                CanUpgradeResource( BuildingRole.WoodGenerator, resourceSpawns));

        SetGoalPriority(Goal.ResourcesWood, 0.0f);
        Log("Wood income " + currentIncome[ResourceType.Wood] + "; goals = " + GetTotalPriority());

        Log(">>>>> Crystals <<<<");
        // The crystal phase is skipped when the target monsters need no crystals.
        SetGoalPriority(Goal.ResourcesCrystal, neededIncome[ResourceType.Crystal] > 0 ? 1 : 0);

        while (currentIncome[ResourceType.Crystal] < neededIncome[ResourceType.Crystal] &&
                !defaultStrategyEnded &&
                CanUpgradeResource(BuildingRole.CrystalGenerator, resourceSpawns))
        {
            CheckReservedSlots();
            SetGoalPriority(Goal.ResourcesCrystal, 1);
            yield return StrategyReaction;
        }
        SetGoalPriority(Goal.ResourcesCrystal, 0f);
        Log("Crystal income = " + currentIncome[ResourceType.Crystal] + "; goals = " + GetTotalPriority());

        Log(">>>>> Tier <<<<");
        SetGoalPriority(Goal.ResourcesCrystal, 0);
        SetGoalPriority(Goal.ResourcesWood, 0);
        // Continues while the player is not researching and is below the integer target, or is two
        // or more tiers short. E.g. target 3.5 and current 2: it continues if idle and stops once
        // research starts, since 3 < 3 is false.
        while (((!player.IsTierReserching() && player.GetCurrentTier() < (int)maxAllowedTier) || player.GetCurrentTier() + 1 < (int)maxAllowedTier) && !defaultStrategyEnded)
        { // Do not use IsAllowedToResearchTier in case if game uses default resource generation
            CheckReservedSlots();
            // Priority 20 puts tier research ahead of every other goal Strategy sets.
            SetGoalPriority(Goal.ResearchTier, 20);
            yield return StrategyReaction;
        }
        this.SetGoalPriority(Goal.ResearchTier, 0);

        defaultStrategyEnded = true;

        Log(">>>>> Attack <<<<");
        // On each pass SpellResearch is set to 15 and Units to 10. Every 5 seconds the resource
        // goals are re-rolled at random, weighted toward whichever income deficit is larger. A
        // roll of 15 puts a resource goal level with SpellResearch and ahead of Units.
        while (true)
        {
            this.SetGoalPriority(Goal.SpellResearch, 15);

            this.SetGoalPriority(Goal.Units, 10);
            CheckReservedSlots();
            {
                if (resourceTimer.IsEnded())
                {
                    resourceTimer = new Timer(5f);
                    // Deficits per minute, floored at 0. E.g. wood need 200 against 150 gives 50;
                    // crystals 100 against 100 give 0, so the wood branch runs.
                    float woodNeeded = Mathf.Max(0,neededIncome[ResourceType.Wood] - currentIncome[ResourceType.Wood]);
                    float crystalNeeded = Mathf.Max(0,neededIncome[ResourceType.Crystal] - currentIncome[ResourceType.Crystal]);
                    // UpgradeWood is set only in the crystal and equal branches; the wood branch
                    // leaves its last value in place.
                    if (crystalNeeded > woodNeeded)
                    {
                        // Only 10% chance to upgrade wood resources, if we need crystals
                        this.SetGoalPriority(Goal.UpgradeWood, UnityEngine.Random.value < 0.1 ? 7 : 0.1f);

                        // Half the time crystals outrank unit building (15), otherwise they sit at
                        // 1.
                        this.SetGoalPriority(Goal.ResourcesCrystal, UnityEngine.Random.value < 0.5 ? 15 : 1);
                    }
                    else if (woodNeeded > crystalNeeded)
                    {

                        // Half the time wood goes to 15, otherwise 1, while crystals keep a 10%
                        // chance at 5.
                        this.SetGoalPriority(Goal.ResourcesWood, UnityEngine.Random.value < 0.5 ? 15 : 1);
                        this.SetGoalPriority(Goal.ResourcesCrystal,  UnityEngine.Random.value < 0.1 ? 5 : 0.1f);
                    }
                    else
                    {
                        // Equal deficits, including both zero, also give rally point and defence
                        // tower a chance at 15.
                        this.SetGoalPriority(Goal.UpgradeWood, 0);

                        this.SetGoalPriority(Goal.ResourcesWood, UnityEngine.Random.value < 0.3 ? 15 : 0.25f);
                        this.SetGoalPriority(Goal.ResourcesCrystal, UnityEngine.Random.value < 0.3 ? 15 : 0.5f);
                        this.SetGoalPriority(Goal.RallyPoint, UnityEngine.Random.value < 0.1 ? 15 : 0.25f);
                        this.SetGoalPriority(Goal.DefenceTower, UnityEngine.Random.value < 0.1 ? 15 : 0.5f);
                    }
                }
            }
            yield return StrategyReaction;
            
        }
    }

    /// <summary>
    /// Tower and rally slots are spawns that can never host either generator but can host that
    /// role. Tower slots are ordered nearest own base first, rally slots closest to GetMidPoint
    /// first.
    /// </summary>
    private void SelectSpecialSlots()
    {
        towerSpawns = new List<BuildingSpawn>();
        rallySpawns = new List<BuildingSpawn>();
        List<BuildingSpawn> slots = new List<BuildingSpawn>(The.gameLogic.buildingSpawns);
        slots.Sort((x, y) => NearBase(x).CompareTo(NearBase(y)));
        foreach (BuildingSpawn spawn in slots)
        {
            if (!spawn.IsAllowedToBuidSometimes(BuildingRole.CrystalGenerator, player) &&
                !spawn.IsAllowedToBuidSometimes(BuildingRole.WoodGenerator, player) &&
                spawn.IsAllowedToBuidSometimes(BuildingRole.DefenseTower, player))
            {
                towerSpawns.Add(spawn);
            }
        }
        // RoundToInt of the difference makes slots within about half a unit of each other compare
        // as equal.
        slots.Sort((x, y) => Mathf.RoundToInt(InMiddle(x) - InMiddle(y)));
        foreach (BuildingSpawn spawn in slots)
        {
            if (!spawn.IsAllowedToBuidSometimes(BuildingRole.CrystalGenerator, player) &&
                !spawn.IsAllowedToBuidSometimes(BuildingRole.WoodGenerator, player) &&
                spawn.IsAllowedToBuidSometimes(BuildingRole.RallyPoint, player))
            {
                rallySpawns.Add(spawn);
            }
        }

    }

    /// <summary>
    /// Counts own wood and crystal buildings plus still-empty reserved slots. It drops reservations
    /// on slots that now hold any building, then flips empty reservations between the two roles to
    /// balance the counts, letting wood lead by at most one. E.g. 4 wood and 1 crystal: one flip
    /// gives 3 and 2, then it stops.
    /// </summary>
    private void CheckReservedSlots()
    {
        int woodCount = 0;
        int crystalCount = 0;
        foreach (BuildingSpawn spawn in resourceSpawns)
        {
            if (spawn.building != null && spawn.building.attackable.player == player)
            {
                switch (spawn.building.buildingRole)
                {
                    case BuildingRole.WoodGenerator:
                        woodCount++;
                        break;
                    case BuildingRole.CrystalGenerator:
                        crystalCount++;
                        break;
                }

            }
        }
        // Works on a copy of the keys so entries can be removed or changed while looping.
        List<BuildingSpawn> toRemove = new List<BuildingSpawn>(reservedSlots.Keys);
        foreach (BuildingSpawn spawn in toRemove)
        {
            if (spawn.building != null)
            {
                reservedSlots.Remove(spawn);
                continue;
            }
            switch (reservedSlots[spawn])
            {
                case BuildingRole.WoodGenerator:
                    woodCount++;
                    break;
                case BuildingRole.CrystalGenerator:
                    crystalCount++;
                    break;
            }

        }
        // Too few wood: crystal reservations become wood until wood is at least equal.
        if (woodCount < crystalCount)
        {
            List<BuildingSpawn> tochange = new List<BuildingSpawn>(reservedSlots.Keys);
            foreach (BuildingSpawn spawn in tochange)
            {
                if (spawn.building == null && reservedSlots[spawn] == BuildingRole.CrystalGenerator)
                {
                    Log("Unreserving for wood use " + spawn);
                    reservedSlots[spawn] = BuildingRole.WoodGenerator;
                    woodCount++;
                    crystalCount--;
                    if (woodCount >= crystalCount)
                    {
                        break;
                    }

                }
            }
        }
        // Wood more than one ahead: wood reservations become crystal until the gap is at most one.
        if (crystalCount + 1 < woodCount)
        {
            List<BuildingSpawn> tochange = new List<BuildingSpawn>(reservedSlots.Keys);
            foreach (BuildingSpawn spawn in tochange)
            {
                if (spawn.building == null && reservedSlots[spawn] == BuildingRole.WoodGenerator)
                {
                    Log("Unreserving for crystals use " + spawn);
                    reservedSlots[spawn] = BuildingRole.CrystalGenerator;
                    woodCount--;
                    crystalCount++;
                    if (crystalCount + 1 >= woodCount)
                    {
                        break;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Candidates are empty spawns within half the mob graph width of the own spawn that can ever
    /// host a generator. Up to 100 rounds then each reserve one slot, choosing the role and slot
    /// whose added maximum income brings wood/crystals closest to config.WoodCrystalsRatio,
    /// starting from existing own generators. Crystal-capable slots left over are reserved for
    /// crystals.
    /// </summary>
    private void ReserveResourceSlots()
    {
        List<BuildingSpawn> slots = new List<BuildingSpawn>(The.gameLogic.buildingSpawns);
        slots.Sort((x, y) => NearBase(x).CompareTo(NearBase(y)));
        resourceSpawns = new List<BuildingSpawn>(slots);
        List<BuildingSpawn> availableWoodSlots = new List<BuildingSpawn>();
        List<BuildingSpawn> availableCrystalsSlots = new List<BuildingSpawn>();
        List<BuildingSpawn> generalSlots = new List<BuildingSpawn>();
        // Nearest own spawn first; the difference is rounded to an int, so near-equal distances
        // tie.
        slots.Sort((x, y) => Mathf.RoundToInt(Vector3.Distance(x.transform.position, player.DefaultSpawn.transform.position) - Vector3.Distance(y.transform.position, player.DefaultSpawn.transform.position)));

        foreach (BuildingSpawn spawn in slots)
        {
            float range = Vector3.Distance(spawn.transform.position, player.DefaultSpawn.transform.position) / player.MobGraph.GetGraphWidth();
            if (range > 0.5f)
            {
                continue;
            }
            if (CanUseGenrator(spawn, BuildingRole.WoodGenerator))
            {
                availableWoodSlots.Add(spawn);
            }
            if (CanUseGenrator(spawn, BuildingRole.CrystalGenerator))
            {
                availableCrystalsSlots.Add(spawn);
            }
            if (CanUseGenrator(spawn, BuildingRole.WoodGenerator) || CanUseGenrator(spawn, BuildingRole.CrystalGenerator))
            {
                generalSlots.Add(spawn);
            }
        }
        // Wood candidates are now tried farthest first. With the strict < below, on equal scores
        // the first one tried wins: the nearest crystal slot, the farthest wood slot, and crystals
        // over wood.
        availableWoodSlots.Reverse();
        int wood = 0;
        int crystals = 0;
        foreach (BuildingSpawn spawn in resourceSpawns)
        {
            if (spawn.building != null && spawn.building.attackable.player == player)
            {
                wood += spawn.GetMaxIncome(spawn.building.buildingKind, player)[ResourceType.Wood];
                crystals += spawn.GetMaxIncome(spawn.building.buildingKind, player)[ResourceType.Crystal];
            }
        }
        // Each round reserves at most one slot; once no unreserved candidate is left, best stays
        // null and the round does nothing.
        for (int cc = 0; cc < 100; cc++)
        {
            BuildingRole bestRole = BuildingRole.None;
            BuildingSpawn best = null;
            float bestQDelta = float.PositiveInfinity;
            foreach (BuildingSpawn spawn in availableCrystalsSlots)
            {
                if (!reservedSlots.ContainsKey(spawn))
                {
                    int crystalsAdd = spawn.GetMaxIncome(player.GetBuildingKind(BuildingRole.CrystalGenerator), player)[ResourceType.Crystal];
                    // Crystal candidate ratio: current wood over crystals including the slot's
                    // added income.
                    float qRes = wood / ((float)(crystals + crystalsAdd));
                    // Distance on a log scale, so being twice or half the target scores the same.
                    // E.g. target 2, wood 100, crystals 40: a crystal slot adding 20 gives 1.67
                    // and 0.18, a wood slot adding 50 gives 150/41 = 3.66 and 0.60, so the crystal
                    // slot wins.
                    float qDelta = Mathf.Abs(Mathf.Log(qRes / config.WoodCrystalsRatio));
                    if (qDelta < bestQDelta)
                    {
                        bestQDelta = qDelta;
                        bestRole = BuildingRole.CrystalGenerator;
                        best = spawn;
                    }
                }
            }
            foreach (BuildingSpawn spawn in availableWoodSlots)
            {
                if (!reservedSlots.ContainsKey(spawn))
                {
                    int woodAdd = spawn.GetMaxIncome(player.GetBuildingKind(BuildingRole.WoodGenerator), player)[ResourceType.Wood];
                    // The 1 + crystals denominator keeps this finite while no crystal income
                    // exists yet.
                    float qRes = (wood + woodAdd) / ((float)(1 + crystals));
                    float qDelta = Mathf.Abs(Mathf.Log(qRes / config.WoodCrystalsRatio));
                    if (qDelta < bestQDelta)
                    {
                        bestQDelta = qDelta;
                        bestRole = BuildingRole.WoodGenerator;
                        best = spawn;
                    }
                }
            }
            if (best != null)
            {
                GameResources maxIncome = best.GetMaxIncome(player.GetBuildingKind(bestRole), player);

                reservedSlots.Add(best, bestRole);
                wood += maxIncome[ResourceType.Wood];
                crystals += maxIncome[ResourceType.Crystal];

                Log("Adding  " + bestRole + " " + wood + " / " + crystals + " delta = " + bestQDelta);
            }
        }
        foreach (BuildingSpawn spawn in availableCrystalsSlots)
        {
            if (!reservedSlots.ContainsKey(spawn))
            {
                Log("Default reservation " + spawn + " for crystals");
                reservedSlots.Add(spawn, BuildingRole.CrystalGenerator);
                crystals++;
            }
        }
        foreach (KeyValuePair<BuildingSpawn, BuildingRole> entry in reservedSlots)
        {
            Log("Reserved " + entry.Key + " for " + entry.Value);
        }
    }
    /// <summary>
    /// True for an empty spawn that can ever host the given generator role.
    /// </summary>
    bool CanUseGenrator(BuildingSpawn spawn, BuildingRole buildingRole)
    {
        return spawn.IsAllowedToBuidSometimes(buildingRole, player) && spawn.building == null;
    }

    /// <summary>
    /// Raises the target to current + 1.5, e.g. 2 becomes 3.5, which allows researching tier 3 and
    /// makes all tier-3 monsters targets. SetTier's clamp can lower it.
    /// </summary>
    private void AllowNextTier()
    {
        SetTier(player.GetCurrentTier() + 1.5f);
        autoResearchNextTier = true;
    }

    /// <summary>
    /// Collects every monster of each tier from fromTier up to toTier. When toTier is a whole
    /// number, that last tier contributes only its first monster before the break. E.g. (1, 2.5)
    /// gives all of tiers 1 and 2, while (1, 3) adds only tier 3's first kind. The list is
    /// reversed, so higher tiers come first.
    /// </summary>
    private List<MonsterKind> GetTierMonsters(float fromTier, float toTier)
    {
        List<MonsterKind> result = new List<MonsterKind>();
        for (int i = (int)fromTier; i <= toTier + 0.0001f; i++)
        {
            foreach (MonsterKind kind in TiersSetup.Monsters[player.Race][i])
            {
                result.Add(kind);
                if (Math.Abs(i - toTier) < 0.0001f)
                {
                    break;
                }
            }
        }
        result.Reverse();
        return result;
    }

    /// <summary>
    /// Clamps the target between 1 and the lower of config.MaxAllowedTier and MaxTier + 0.5, then
    /// rebuilds the monster lists and needed income. E.g. target 2.5 after the first tier is
    /// reached gives fromTier 2, so all tier-2 monsters become targets.
    /// </summary>
    private void SetTier(float tier)
    {
        tier = Mathf.Clamp(tier, 1, Mathf.Min(config.MaxAllowedTier, player.MaxTier + 0.5f));
        if (Math.Abs(maxAllowedTier - tier) < 0.0001f && buildMonsters != null)
        {
            return; // Already set
        }
        maxAllowedTier = tier;
        float fromTier = Mathf.Clamp((tier - 0.5f), player.GetCurrentTier() > 0 ? 2 : 1, player.MaxTier);
        // Raises the upper bound to at least fromTier so the range passed to GetTierMonsters never
        // runs downward; maxAllowedTier was already stored.
        tier = Mathf.Max(fromTier, tier);
        Log("fromTier = " + fromTier + " to " + tier);
        targetMonsters = GetTierMonsters(fromTier, tier);
        allMonsters = GetTierMonsters(1, tier);
        buildMonsters = GetTierMonsters(1, tier);
        neededIncome = new GameResources();
        neededIncome.Increase(ResourceType.Wood, 50); // Base minimum
        this.neededResources = new GameResources();
        foreach (MonsterKind kind in this.targetMonsters)
        {
            Log("Target monster = " + kind);
            MonsterLevelConfig mConfig = MonstersSetup.GetMonsterLevelConfig(kind, 1);
            foreach (KeyValuePair<ResourceType, int> entry in mConfig.BuyCost)
            {
                // Income per minute needed to produce each target monster continuously. E.g. 30
                // crystals with build time 5 and cooldown 15 gives 30·60/20 = 90 per minute.
                neededIncome.Increase(entry.Key, (int)(entry.Value * 60.0f / (mConfig.BuildTime + mConfig.BuildCooldown)));
                neededResources.Increase(entry.Key, entry.Value);
            }
        }
        Log("neededIncome = " + neededIncome);
        Log("neededResources = " + neededResources);
        Log("allMonsters = " + allMonsters.Count);
    }

    private void CancelTransition()
    {
        // Falls back to current + 0.5, clamped to [1.5, MaxTier], which blocks the next tier's
        // research. E.g. current 2 gives 2.5.
        SetTier(Mathf.Clamp(player.GetCurrentTier() + 0.5f, 1.5f, player.MaxTier));
    }
    /// <summary>
    /// Each pass refreshes currentIncome and follows the tier if the player is already past the
    /// target. It then may raise the target when rich, behind the enemy or losing its lead, and may
    /// cancel a pending raise when losing badly. Most changes restart changeStrategyTimer.
    /// </summary>
    IEnumerator CheckTier()
    {
        while (true)
        {

            currentIncome = GetEstimatedResourceGenerationPerMinute();
            if (maxAllowedTier < player.GetCurrentTier())
            {
                SetTier(player.GetCurrentTier() + 0.5f);
            }
            if (defaultStrategyEnded)
            {
                if (player.IsAllowedToResearchTier())
                {
                    GameResources researchCost = player.GetNextTierResearchCost();
                    // autoResearchNextTier stays set after a cancel, but this test fails once the
                    // target's integer part is not above the current tier.
                    if (autoResearchNextTier && (int)maxAllowedTier > player.GetCurrentTier())
                    {
                        SetGoalPriority(Goal.ResearchTier, 20);
                    }
                    if (player.GetCurrentTier() >= 2)
                    {
                        // Rich means crystal stock above one of each target monster plus the
                        // research cost, or crystal income above 1.5 times the need.
                        if ((player.Resources[ResourceType.Crystal] > (neededResources[ResourceType.Crystal] + researchCost[ResourceType.Crystal])) || (currentIncome[ResourceType.Crystal] > (neededIncome[ResourceType.Crystal] * 1.5f)))
                        {
                            if (this.changeStrategyTimer.IsEnded() && !player.IsTierReserching())
                            {
                                Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> I am rich");
                                //change strategy
                                AllowNextTier();
                                changeStrategyTimer = new Timer(30);

                            }
                        }
                    }
                }
            }
            // No timer check here: while behind the enemy this runs every pass and keeps
            // restarting the 30 s timer, which also holds off the rich, losing-advantage and
            // cancel branches.
            if (player.GetCurrentTier() < enemy.GetCurrentTier())
            {
                defaultStrategyEnded = true;
                AllowNextTier();
                changeStrategyTimer = new Timer(30);
            }

            if (player.MedianOwnedField > 0.4f && player.LosingDeadCost)
            {
                if (this.changeStrategyTimer.IsEnded())
                {
                    Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> Losing advantage!");
                    defaultStrategyEnded = true;
                    AllowNextTier();
                    changeStrategyTimer = new Timer(30);

                }
            }

            // A raise is pending when the target is above current + 0.5, e.g. 3.5 against tier 2.
            if (player.LosingField && player.LosingArmyPower && player.LosingTakenDamage && (maxAllowedTier > player.GetCurrentTier() + 0.5f) && changeStrategyTimer.IsEnded())
            {
                changeStrategyTimer = new Timer(15);
                Log("CancelTransition!!");
                CancelTransition();
            }

            yield return NextTierCheckDelay;
        }

    }
    //Spells
    public void ReserveForSpells(GameResources reserved)
    {
        // Copies the amount without energy and raises Spells to 15. Spells always returns Wait and
        // neither Strategy nor CheckTier touch that goal, so the hold continues on every step.
        this.reserverForSpells = new GameResources(reserved);
        this.reserverForSpells[ResourceType.Energy] = 0;
        this.SetGoalPriority(Goal.Spells, 15);
    }

    private ActionResult Spells(Goal goal)
    {
        // The hold is skipped on any step where the crystal shortfall would exceed a minute of
        // income.
        if (CanStashResources(this.reserverForSpells))
        {
            this.ReserveResources(goal, this.reserverForSpells);
        }
        return ActionResult.Wait;
    }

    public void AllowSkirmishSpell(SpellKind spellKind)
    {
        // Only spells of a tier at or below floor(maxAllowedTier) are accepted. A refused spell is
        // not remembered, so it has to be offered again after the tier rises.
        if (!this.targetSpells.Contains(spellKind) && TiersSetup.GetSpellTier(player.Race, spellKind) <= Mathf.FloorToInt(maxAllowedTier))
        {
            Log("Allow " + spellKind + " Already researched: " + player.IsSpellResearched(spellKind));
            this.targetSpells.Add(spellKind);
        }
    }

    /// <summary>
    /// Starts the first affordable allowed research and returns Completed; Strategy sets the goal
    /// back to 15 on its next pass. Wait needs at least one held cost with wood or crystals;
    /// otherwise Failed.
    /// </summary>
    private ActionResult SpellResearch(Goal goal)
    {
        bool somethingCouldBeDone = false;
        foreach (SpellKind sk in this.targetSpells)
        {
            if (player.IsAllowedToResearchSpell(sk))
            {
                GameResources researchCost = SpellsSetup.GetSpellConfig(sk).ResearchCost;
                if (IsAllowedToConsume(researchCost) && player.ResearchSpell(sk, true))
                {
                    Log("Researching " + sk);
                    return ActionResult.Completed;
                }
                else if (CanStashResources(researchCost))
                {
                    ReserveResources(goal, researchCost);
                    if (researchCost[ResourceType.Wood] > 0 || researchCost[ResourceType.Crystal] > 0)
                    {
                        somethingCouldBeDone = true;
                    }
                }
            }
        }
        return somethingCouldBeDone ? ActionResult.Wait : ActionResult.Failed;
    }

    /// <summary>
    /// Completed zeroes a goal's priority, Wait keeps priority and reservation, and Failed also
    /// cancels the reservation and counts the failure.
    /// </summary>
    enum ActionResult
    {
        Completed,
        Wait,
        Failed,
    }

    /// <summary>
    /// Scores each kind by its tier, then adds up to 2 for support or anti-air kinds when those are
    /// lacking. It subtracts a 0-to-1 penalty for a crystal mismatch and re-sorts buildMonsters by
    /// descending score.
    /// </summary>
    IEnumerator CheckUnitPriority()
    {
        while (true)
        {
            float supportSatisfaction = GetSupportSatisfaction();
            float antiAirSatisfaction = GetAntiAirSatisfaction();

            Dictionary<MonsterKind, float> priority = new Dictionary<MonsterKind, float>();
            foreach (MonsterKind kind in buildMonsters)
            {
                priority.Add(kind, TiersSetup.GetMonsterTier(player.Race, kind));
            }
            if (supportSatisfaction < 1.0f)
            {
                foreach (MonsterKind kind in allMonsters)
                {
                    if (TacticSetup.SupportUnits.ContainsKey(kind))
                    {
                        // E.g. satisfaction 0.25 adds 2·0.75 = 1.5; satisfaction of 1 or more,
                        // including infinity, adds nothing.
                        priority[kind] += (2.0f * (1.0f - supportSatisfaction));
                    }
                }
            }
            if (antiAirSatisfaction < 1.0f)
            {
                foreach (MonsterKind kind in allMonsters)
                {
                    if (TacticSetup.AntiAirUnits.ContainsKey(kind))
                    {
                        priority[kind] += (2.0f * (1.0f - antiAirSatisfaction));
                    }
                }
            }
            if (player.Resources[ResourceType.Wood] > 0)
            {
                // Both ratios divide by the wood stock, so the penalty is |unit crystal cost −
                // crystal stock| / wood stock, capped at 1. E.g. wood 200, crystals 100, unit cost
                // 50 gives |0.25 − 0.5| = 0.25.
                float resourceRatio = player.Resources[ResourceType.Crystal] / (float)player.Resources[ResourceType.Wood];
                foreach (MonsterKind kind in allMonsters)
                {
                    GameResources buyCost = player.GetMonsterBuyCost(kind);
                    float ratio = buyCost[ResourceType.Crystal] / (float)player.Resources[ResourceType.Wood];
                    priority[kind] -= Mathf.Clamp01(Mathf.Abs(ratio - resourceRatio));
                }
            }

            // Cleared and refilled in place, so every holder of this list sees the new order.
            this.buildMonsters.Clear();

            List<MonsterKind> priorityQeie = new List<MonsterKind>(priority.Keys);
            priorityQeie.Sort((x, y) => priority[y].CompareTo(priority[x]));
            foreach (MonsterKind kind in priorityQeie)
            {
                this.buildMonsters.Add(kind);
            }
            yield return UnitPriorityCheckDelay;
        }
    }

    /// <summary>
    /// Compares support weights from TacticSetup.SupportUnits of friendly non-hero monsters
    /// anywhere on the map against the HP of friendly non-support ground units.
    /// </summary>
    private float GetSupportSatisfaction()
    {
        float frontlinePower = 0;
        float friendlyPower = 0;

        foreach (Attackable unit in The.Cells.GetAllUnits())
        {
            Monster monster = unit.monster;
            if (monster != null && !unit.IsHero() && player.IsFriend(unit.player))
            {

                if (TacticSetup.SupportUnits.ContainsKey(monster.MonsterKind))
                {
                    friendlyPower += TacticSetup.SupportUnits[monster.MonsterKind];
                }
                else
                {
                    // frontlinePower sums the HP of the friendly non-support ground units.
                    // Infinity is returned when there are none, so no boost is applied.
                    if (!unit.IsFlying())
                    {
                        // Flying units are not counted in support satisfaction for now
                        frontlinePower += unit.HP;
                    }
                }
            }
        }

        return frontlinePower > 0.0001f ? (friendlyPower / frontlinePower) : float.PositiveInfinity;
    }

    /// <summary>
    /// Friendly anti-air weights, each scaled by the unit's HpPercent, against the total HP of
    /// enemy flying monsters. With no enemy flyers it returns infinity, so no anti-air boost is
    /// applied.
    /// </summary>
    private float GetAntiAirSatisfaction()
    {
        float enemyPower = 0;
        float friendlyPower = 0;

        foreach (Attackable unit in The.Cells.GetAllUnits())
        {
            if (unit.monster != null)
            {
                if (player.IsEnemy(unit.player) && unit.IsFlying())
                {
                    enemyPower += unit.HP;
                }
                if (player.IsFriend(unit.player) && TacticSetup.AntiAirUnits.ContainsKey(unit.monster.MonsterKind))
                {
                    friendlyPower += TacticSetup.AntiAirUnits[unit.monster.MonsterKind] * unit.HpPercent;
                }
            }
        }

        return enemyPower > 0.0001f ? (friendlyPower / enemyPower) : float.PositiveInfinity;
    }
}
