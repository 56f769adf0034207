using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A side of the match: its race, resources, buildings, units, hero and research. The side on the
/// left walks right, the other left.
/// </summary>
public class PlayerClass : Script
{
    public Race Race;
    public Player player;
    public SessionPlayer sessionPlayer;
    public SkirmishAI skirmishAI;
    public PlayerClass Enemy;
    public GameResources Resources = new GameResources();
    public GraphDirection Forward;
    public PlayerGraph MobGraph;
    public Transform DefaultSpawn;
    public Transform DefaultTarget;
    public Building MainBuilding;
    public Monster Hero;
    public Vision Vision;
    public UnitBuildContainer UnitBuildContainer;

    public float MedianOwnedField;
    public bool LosingDeadCost;
    public bool LosingField;
    public bool LosingArmyPower;
    public bool LosingTakenDamage;
    internal float DamageTaken;
    private int deadCost;

    private readonly Dictionary<MonsterKind, int> monsterLevels = new Dictionary<MonsterKind, int>();
    private readonly Dictionary<SpellKind, int> spellLevels = new Dictionary<SpellKind, int>();
    private readonly HashSet<object> researching = new HashSet<object>();
    private readonly List<UnitQueueController> queue = new List<UnitQueueController>();
    private Timer statisticsTimer = new Timer();

    public void Setup(Race race, GraphDirection forward, List<GraphNode> graph)
    {
        Race = race;
        Forward = forward;
        MobGraph = new PlayerGraph(NodeKind.Path);
        MobGraph.BuildAllGraph(graph);
        Vision = new Vision(this);
        UnitBuildContainer = new UnitBuildContainer(this);
        foreach (SpellConfig spell in TiersSetup.HeroSpells[race])
        {
            if (spell.Reqs.Count == 0 && spell.ResearchCost.Values.All(v => v == 0))
            {
                spellLevels[spell.SpellKind] = 1;
            }
        }
    }

    public bool IsFriend(PlayerClass other)
    {
        return other == this;
    }

    public bool IsEnemy(PlayerClass other)
    {
        return other != null && other != this;
    }

    public bool Fits(GameResources cost)
    {
        return Fits(cost, (Attackable)null);
    }

    /// <summary>
    /// Whether the side has the cost, its energy part from the caster's energy (none without one).
    /// </summary>
    public bool Fits(Dictionary<ResourceType, int> cost, Attackable caster)
    {
        return cost.All(c => c.Key == ResourceType.Energy ? caster == null || caster.Energy >= c.Value : Resources[c.Key] >= c.Value);
    }

    /// <summary>
    /// Whether the side has the cost's amount of that resource.
    /// </summary>
    public bool Fits(Dictionary<ResourceType, int> cost, ResourceType type)
    {
        int amount;
        return !cost.TryGetValue(type, out amount) || Resources[type] >= amount;
    }

    public void Consume(GameResources cost)
    {
        foreach (var c in cost)
        {
            if (c.Key != ResourceType.Energy)
            {
                Resources[c.Key] -= c.Value;
            }
        }
    }

    public bool IsMet(Requirements requirements)
    {
        return requirements.IsMet(this);
    }

    public BuildingKind GetBuildingKind(BuildingRole role)
    {
        return BuildingsSetup.GetBuildingKind(Race, role);
    }

    #region Tiers: the levels of the main building

    public int GetCurrentTier()
    {
        return MainBuilding.level;
    }

    public int MaxTier
    {
        get { return MainBuilding.Config.MaxLevel; }
    }

    public bool IsAllowedToResearchTier()
    {
        return MainBuilding.IsAllowedToUpgrade();
    }

    public GameResources GetNextTierResearchCost()
    {
        return MainBuilding.GetIngameUpgradeCost();
    }

    public bool StartResearchTier()
    {
        return MainBuilding.StartUpgrade(false);
    }

    public bool IsTierReserching()
    {
        return MainBuilding.state == Building.State.Upgrade;
    }

    #endregion

    #region Units

    public int GetMonsterLevel(MonsterKind kind)
    {
        int level;
        return monsterLevels.TryGetValue(kind, out level) ? level : 0;
    }

    public bool IsMonsterResearched(MonsterKind kind)
    {
        return GetMonsterLevel(kind) > 0;
    }

    /// <summary>
    /// A unit of the race, not researched nor in research, whose tier is reached and whose
    /// requirements are met.
    /// </summary>
    public bool IsAvailableForResearch(MonsterKind kind)
    {
        MonsterConfig config = MonstersSetup.GetMonsterConfig(kind);
        return !IsMonsterResearched(kind) && !researching.Contains(kind)
            && TiersSetup.GetMonsterTier(Race, kind) <= GetCurrentTier()
            && IsMet(config.Reqs);
    }

    public GameResources GetMonsterResearchCost(MonsterKind kind)
    {
        return MonstersSetup.GetMonsterConfig(kind).ResearchCost;
    }

    public GameResources GetMonsterBuyCost(MonsterKind kind)
    {
        return MonstersSetup.GetMonsterLevelConfig(kind, 1).BuyCost;
    }

    /// <summary>
    /// Pays the research, unless it is free, and researches the unit for its research time.
    /// </summary>
    public bool ResearchMonster(MonsterKind kind, bool pay)
    {
        MonsterConfig config = MonstersSetup.GetMonsterConfig(kind);
        if (!IsAvailableForResearch(kind) || (pay && !Fits(config.ResearchCost)))
        {
            return false;
        }
        if (pay)
        {
            Consume(config.ResearchCost);
        }
        Debug.Log(name + " researches " + kind + " for " + config.ResearchCost);
        StartCoroutine(Research(kind, config.UnitConfig.ResearchTime, () => monsterLevels[kind] = 1));
        return true;
    }

    private IEnumerator Research(object what, float time, Action done)
    {
        researching.Add(what);
        yield return new WaitForSeconds(time);
        researching.Remove(what);
        done();
        StatisticCollector.Researched(what.ToString(), player);
        Debug.Log(name + " researched " + what);
        if (this == The.Players.Local)
        {
            The.gameLogic.gui.bottomPanel.SetGoalTemp(Localization.Get("Researched") + " " + what);
        }
    }

    /// <summary>
    /// Starts building a researched unit through its build spell: it pays the unit, and the unit
    /// appears after its build time; false while the build cools down or the side cannot pay.
    /// </summary>
    public bool BuildMonster(MonsterKind kind)
    {
        if (!IsMonsterResearched(kind))
        {
            return false;
        }
        bool started = UnitBuildContainer.GetUnitBuidSpell(kind).Cast(null, DefaultSpawn.position);
        if (started)
        {
            Debug.Log(name + " builds " + kind + " for " + GetMonsterBuyCost(kind));
        }
        return started;
    }

    /// <summary>
    /// Puts a unit of the side on the field at its spawn.
    /// </summary>
    public Monster SpawnMonster(MonsterKind kind)
    {
        MonsterLevelConfig config = MonstersSetup.GetMonsterLevelConfig(kind, Mathf.Max(1, GetMonsterLevel(kind)));
        GameObject go = Instantiate(PrefabLibrary.GetMonsterPrefabConfig(kind).gameObject, transform);
        go.name = kind.ToString();
        Monster monster = go.AddComponent<Monster>();
        monster.Setup(this, kind, config, DefaultSpawn.position.x);
        return monster;
    }

    public void SpawnHero()
    {
        Hero = SpawnMonster(TiersSetup.Heroes[Race]);
        foreach (SpellConfig spell in TiersSetup.HeroSpells[Race])
        {
            if (IsSpellResearched(spell.SpellKind))
            {
                AddHeroSpell(spell);
            }
        }
    }

    /// <summary>
    /// The hero gains the spell; the local side's HUD offers it.
    /// </summary>
    private void AddHeroSpell(SpellConfig config)
    {
        Spell spell = Spell.Make(config, this, Hero.attackable, Hero.transform);
        if (this == The.Players.Local && The.gameLogic.gui.bottomPanel != null)
        {
            The.gameLogic.gui.bottomPanel.SpellAdded(spell);
        }
    }

    /// <summary>
    /// Lets the side's computer player research the race's hero spells that its tier allows.
    /// </summary>
    internal void AllowSpellsToComputer()
    {
        if (skirmishAI != null)
        {
            foreach (SpellConfig spell in TiersSetup.HeroSpells[Race])
            {
                skirmishAI.AllowSkirmishSpell(spell.SpellKind);
            }
        }
    }

    public List<UnitQueueController> GetQueue()
    {
        return queue;
    }

    /// <summary>
    /// Puts a unit in the side's queue, and its icon in the HUD's; it is built as soon as it may be.
    /// </summary>
    public void QueueMonster(MonsterKind kind)
    {
        queue.Add(The.gameLogic.gui.bottomPanel.AddUnitToQueue(kind));
    }

    /// <summary>
    /// Takes the unit out of the queue, and tells the HUD where asked.
    /// </summary>
    public void RemoveFromQueue(UnitQueueController item, bool notify)
    {
        queue.Remove(item);
        if (notify && this == The.Players.Local && The.gameLogic.gui.bottomPanel != null)
        {
            The.gameLogic.gui.bottomPanel.RemovedFromQueue(item);
        }
    }

    #endregion

    #region Hero spells

    public int GetSpellLevel(SpellKind kind)
    {
        int level;
        return spellLevels.TryGetValue(kind, out level) ? level : 0;
    }

    public bool IsSpellResearched(SpellKind kind)
    {
        return GetSpellLevel(kind) > 0;
    }

    /// <summary>
    /// A hero spell of the race, not researched nor in research, whose tier is reached and whose
    /// requirements are met.
    /// </summary>
    public bool IsAllowedToResearchSpell(SpellKind kind)
    {
        SpellConfig config = TiersSetup.HeroSpells[Race].Find(s => s.SpellKind == kind);
        return config != null && !IsSpellResearched(kind) && !researching.Contains(kind)
            && TiersSetup.GetSpellTier(Race, kind) <= GetCurrentTier()
            && IsMet(config.Reqs);
    }

    /// <summary>
    /// Pays the research, unless it is free, and researches the spell for its research time; the
    /// hero then has it.
    /// </summary>
    public bool ResearchSpell(SpellKind kind, bool pay)
    {
        if (!IsAllowedToResearchSpell(kind))
        {
            return false;
        }
        SpellConfig config = SpellsSetup.GetSpellConfig(kind);
        if (pay && !Fits(config.ResearchCost))
        {
            return false;
        }
        if (pay)
        {
            Consume(config.ResearchCost);
        }
        Debug.Log(name + " researches " + kind + " for " + config.ResearchCost);
        StartCoroutine(Research(kind, config.ResearchTime, () =>
        {
            spellLevels[kind] = 1;
            if (Hero != null && Hero.attackable.IsAlive())
            {
                AddHeroSpell(config);
            }
        }));
        return true;
    }

    #endregion

    #region Statistics

    void Update()
    {
        if (skirmishAI == null && queue.Count > 0 && BuildMonster(queue[0].kind))
        {
            RemoveFromQueue(queue[0], true);
        }
        if (statisticsTimer.IsEnded() && Enemy != null)
        {
            statisticsTimer = new Timer(1);
            CalculateStatistics();
        }
    }

    /// <summary>
    /// How the side stands on the field against the enemy: how far its units have come, and
    /// whether it loses on the field, in army, in units lost and in damage taken.
    /// </summary>
    public void CalculateStatistics()
    {
        MedianOwnedField = GetOwnedField();
        LosingField = MedianOwnedField < Enemy.GetOwnedField();
        LosingArmyPower = GetArmyPower() < Enemy.GetArmyPower();
        LosingDeadCost = deadCost > Enemy.deadCost;
        LosingTakenDamage = DamageTaken > Enemy.DamageTaken;
    }

    private List<Attackable> GetUnits()
    {
        return The.Cells.GetAllUnits().Where(a => a.player == this && a.monster != null && !a.IsHero()).ToList();
    }

    private float GetOwnedField()
    {
        float from = DefaultSpawn.position.x;
        float width = DefaultTarget.position.x - from;
        List<float> field = GetUnits().Select(a => Mathf.Clamp01((a.transform.position.x - from) / width)).OrderBy(f => f).ToList();
        return field.Count == 0 ? 0 : field[field.Count / 2];
    }

    private float GetArmyPower()
    {
        return GetUnits().Sum(a => a.HP);
    }

    #endregion

    internal void OnDied(Attackable attackable)
    {
        if (attackable.monster != null)
        {
            deadCost += GetMonsterBuyCost(attackable.monster.MonsterKind).Values.Sum();
        }
        if (Hero != null && attackable == Hero.attackable && this == The.Players.Local)
        {
            foreach (Spell spell in attackable.spells)
            {
                The.gameLogic.gui.bottomPanel.SpellRemoved(spell);
            }
        }
        if (attackable.building != null)
        {
            attackable.building.Spawn.OnBuildingDied();
            if (attackable.building == MainBuilding)
            {
                The.gameLogic.EndGame(Enemy);
            }
        }
    }
}

/// <summary>
/// What a side sees: what lies within the vision range of its units and buildings.
/// </summary>
public class Vision
{
    private readonly PlayerClass player;

    public Vision(PlayerClass player)
    {
        this.player = player;
    }

    public bool IsVisible(Component what)
    {
        float x = what.transform.position.x;
        return The.Cells.GetAllUnits().Any(a => a.player == player && Mathf.Abs(a.transform.position.x - x) <= a.config.VisionRange);
    }
}
