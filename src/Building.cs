/*
 * Runs a building as a small state machine: Construction or Upgrade, each with an end time, and
 * Ready in between. Setup must come first, since it creates the Attackable that every other method
 * reads. StartUpgrade pays for and starts the next level. Update finishes a timed state once its
 * end passes, reports health and progress to the listener, and while Ready draws resources from
 * the spawn and auto-casts. Fractions of a resource too small to pay out are carried in a per-type
 * dictionary from frame to frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A building on a spawn: it is built, then upgraded level by level; once ready it makes its
/// level's resources from what its spawn has left, and casts its spells.
/// </summary>
public class Building : Script
{
    public enum State
    {
        Construction,
        Ready,
        Upgrade
    }

    public BuildingKind buildingKind;
    public BuildingRole buildingRole;
    public int level = 1;
    public State state;
    public Attackable attackable;
    public BuildingSpawn Spawn;
    public IBuildingStateListener listener;
    /// <summary>
    /// Filled by RecalculateMaxLevel during Setup; IsMaxLevel and so IsAllowedToUpgrade compare the
    /// level against it.
    /// </summary>
    private int maxLevel;
    /// <summary>
    /// Start and end of the current construction or upgrade; Update uses them both for completion
    /// and for the progress fraction.
    /// </summary>
    private float stateStart;
    private float stateEnd;
    /// <summary>
    /// Carry of the fractional amount per resource, so slow rates still pay whole units: 30 a
    /// minute at 60 frames a second gives 30 / 60 / 60 ≈ 0.0083 a frame, and after 120 frames one
    /// unit is paid.
    /// </summary>
    private readonly Dictionary<ResourceType, float> generated = new Dictionary<ResourceType, float>();

    public BuildingConfig Config
    {
        get { return BuildingsSetup.GetBuildingConfig(buildingKind); }
    }

    public BuildingLevelConfig LevelConfig
    {
        // Looked up from the current level on each read, so right after level++ it already gives
        // the new level's values.
        get { return BuildingsSetup.GetBuildingLevelConfig(buildingKind, level); }
    }

    public void Setup(BuildingSpawn spawn, BuildingKind kind, PlayerClass player, float constructionTime)
    {
        // Spawn must be set before RecalculateMaxLevel, which asks the spawn for the cap.
        Spawn = spawn;
        buildingKind = kind;
        buildingRole = BuildingsSetup.GetBuildingRole(kind);
        // A zero or negative time makes the building Ready at once; the main buildings are placed
        // this way with 0.
        state = constructionTime > 0 ? State.Construction : State.Ready;
        stateStart = Time.time;
        stateEnd = Time.time + constructionTime;
        RecalculateMaxLevel(player);
        attackable = gameObject.AddComponent<Attackable>();
        attackable.building = this;
        // level is still its field default of 1 here, so a new building starts with level-1 max
        // HP.
        attackable.Setup(player, Config.UnitConfig, LevelConfig.MaxHP, level);
        foreach (SpellConfig spell in Config.SpellConfig)
        {
            Spell.Make(spell, player, attackable, transform);
        }
    }

    public bool IsMaxLevel()
    {
        return level >= maxLevel;
    }

    /// <summary>
    /// The top level the building may reach in this scene.
    /// </summary>
    public void RecalculateMaxLevel(PlayerClass player)
    {
        maxLevel = Spawn.GetBuildingMaxLevelForScene(buildingKind, player);
    }

    public bool IsAllowedToUpgrade()
    {
        return state == State.Ready && !IsMaxLevel() && attackable.IsAlive();
    }

    /// <summary>
    /// What the next level costs.
    /// </summary>
    public GameResources GetIngameUpgradeCost()
    {
        // At the top level an empty cost is given instead of looking up a level past the top.
        return IsMaxLevel() ? new GameResources() : BuildingsSetup.GetBuildingLevelConfig(buildingKind, level + 1).UpgradeIngameCost;
    }

    /// <summary>
    /// Pays the next level, unless it is free, and upgrades for its upgrade time; false when the
    /// building may not upgrade now or the side cannot pay.
    /// </summary>
    public bool StartUpgrade(bool free)
    {
        GameResources cost = GetIngameUpgradeCost();
        // The cost is checked only when the upgrade is not free, and a free upgrade consumes
        // nothing.
        if (!IsAllowedToUpgrade() || (!free && !attackable.player.Fits(cost)))
        {
            return false;
        }
        if (!free)
        {
            attackable.player.Consume(cost);
        }
        state = State.Upgrade;
        stateStart = Time.time;
        // The wait is the next level's UpgradeTime, since a level's time is what reaching it
        // takes.
        stateEnd = Time.time + BuildingsSetup.GetBuildingLevelConfig(buildingKind, level + 1).UpgradeTime;
        if (listener != null)
        {
            listener.OnBuildingStateChanged(state);
            listener.OnUpgradeStart();
        }
        Debug.Log(attackable.player.name + " upgrades " + name + " to level " + (level + 1) + " for " + cost);
        return true;
    }

    /// <summary>
    /// What the building makes in that many seconds at its level.
    /// </summary>
    public IEnumerable<KeyValuePair<ResourceType, float>> GetResourcesGenerationAmount(int seconds)
    {
        // Rates are per minute: 30 a minute for 20 seconds gives 30 × 20 / 60 = 10. Unlike
        // Generate, this ignores what the spawn has left.
        return LevelConfig.ResourceGenerationSpeed.Select(r => new KeyValuePair<ResourceType, float>(r.Key, r.Value * seconds / 60f));
    }

    void Update()
    {
        // While this returns, nothing advances; Time.time keeps running, so a state whose end
        // passed meanwhile finishes on the first frame after.
        if (!attackable.IsAlive() || !The.gameLogic.GameStarted || The.gameLogic.GameEnded)
        {
            return;
        }
        if (state != State.Ready && Time.time >= stateEnd)
        {
            if (state == State.Upgrade)
            {
                level++;
                if (attackable.player.player != Player.Computer) StatisticCollector.BuildingUpgraded(buildingKind, level);
                // HP keeps its fraction across the upgrade: 50 of 100 (0.5) becomes 80 when the
                // new max is 160.
                float percent = attackable.HpPercent;
                attackable.level = level;
                attackable.MaxHP = LevelConfig.MaxHP;
                attackable.HP = percent * attackable.MaxHP;
                foreach (Spell spell in attackable.spells)
                {
                    spell.level = level;
                }
                // Upgrading the main building passes on to the owner's AllowSpellsToComputer.
                if (this == attackable.player.MainBuilding)
                {
                    attackable.player.AllowSpellsToComputer();
                }
            }
            Debug.Log(attackable.player.name + ": " + name + (state == State.Upgrade ? " reached level " + level : " built"));
            // Kept before the reset so the listener can be told whether an upgrade or a
            // construction ended.
            State finished = state;
            state = State.Ready;
            if (listener != null)
            {
                listener.OnBuildingStateChanged(state);
                if (finished == State.Upgrade)
                {
                    listener.OnUpgradeFinish();
                }
                else
                {
                    listener.OnBuildingReady(true);
                }
            }
        }
        if (listener != null)
        {
            listener.UpdateHealthPercent(attackable.HpPercent);
            // Progress runs 0 to 1 over the timed state: start 10, end 40, now 25 gives 0.5; a
            // Ready building reports 0.
            listener.UpdateCooldownPercent(state == State.Ready ? 0 : Mathf.Clamp01((Time.time - stateStart) / (stateEnd - stateStart)));
        }
        if (state == State.Ready)
        {
            Generate();
            attackable.AutoCast(null);
        }
    }

    private void Generate()
    {
        foreach (var speed in LevelConfig.ResourceGenerationSpeed)
        {
            float amount;
            generated.TryGetValue(speed.Key, out amount);
            // The spawn gives at most what it has left, so a depleted spawn stops paying while the
            // carry stays.
            amount += Spawn.Take(speed.Key, speed.Value * Time.deltaTime / 60f);
            int whole = (int)amount;
            attackable.player.Resources.Increase(speed.Key, whole);
            generated[speed.Key] = amount - whole;
            // The HUD is told only when at least one whole unit reached the local side.
            if (whole > 0 && attackable.player == The.Players.Local)
            {
                The.gameLogic.gui.NotifyResourcesGathered();
            }
        }
    }
}
