/*
 * Describes unit kinds and turns one into per-level values. MakeLevel evaluates the kind's
 * level-dependent numbers (max HP, auto-heal and energy regeneration speeds, upgrade cost) at one
 * level. It returns them in a MonsterLevelConfig together with the kind's fixed build timing and
 * cost. Monster.Setup then reads MaxHP, Level, the UnitConfig and, for units that are not heroes,
 * the spell list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit kind: its costs, build timings, requirements, what it is and its spells.
/// </summary>
public class MonsterConfig
{
    public MonsterKind MonsterKind;
    public float BuildTime;
    public float BuildCooldown;
    public GameResources BuyCost = new GameResources();
    public GameResources ResearchCost = new GameResources();
    public int InitialPollSize;
    /// <summary>
    /// Starts empty; a SpellConfig's Reqs use the same type, as the grenades' SpellRequirement on
    /// SteamShot at level 1 shows.
    /// </summary>
    public Requirements Reqs = new Requirements();
    public UnitConfig UnitConfig = new UnitConfig();
    /// <summary>
    /// Monster.Setup makes a Spell from each entry only when the unit is not a hero; a hero's list
    /// is not turned into spells there.
    /// </summary>
    public List<SpellConfig> SpellConfig = new List<SpellConfig>();
    public SpellConfig DeathSpell;
    /// <summary>
    /// This is the default level cap; AbstractSteamHero raises it to 85.
    /// </summary>
    public int MaxLevel = 10;
    /// <summary>
    /// MakeLevel evaluates this at the level into MonsterLevelConfig.UpgradeCost.
    /// </summary>
    public lfloat UpgradeCost = new lfloat(100, 100);

    /// <summary>
    /// The values of the unit at the level, worked out from the level numbers.
    /// </summary>
    public MonsterLevelConfig MakeLevel(int level)
    {
        // Only MaxHP, AutoHealSpeed, EnergyRegenSpeed and UpgradeCost depend on the level.
        // BuildTime and BuildCooldown are the same at every level. BuyCost is a new GameResources
        // made from the kind's rather than the kind's own object. Config points back to this kind
        // for everything else.
        return new MonsterLevelConfig
        {
            MonsterKind = MonsterKind,
            Level = level,
            Config = this,
            MaxHP = UnitConfig.MaxHP.GetValue(level),
            AutoHealSpeed = UnitConfig.AutoHealSpeed.GetValue(level),
            EnergyRegenSpeed = UnitConfig.EnergyRegenSpeed.GetValue(level),
            BuyCost = new GameResources(BuyCost),
            BuildTime = BuildTime,
            BuildCooldown = BuildCooldown,
            UpgradeCost = UpgradeCost.GetValue(level),
        };
    }
}

/// <summary>
/// A unit kind at one level.
/// </summary>
public class MonsterLevelConfig
{
    public MonsterKind MonsterKind;
    public int Level;
    public MonsterConfig Config;
    public float MaxHP;
    public float AutoHealSpeed;
    public float EnergyRegenSpeed;
    public GameResources BuyCost;
    public float BuildTime;
    public float BuildCooldown;
    public float UpgradeCost;
}

/// <summary>
/// The Human hero, the steam hero: an entry sets only its kind and pool size, and may replace its
/// spells. Its spells are the Human hero spells: the steam shot, then the grenades.
/// </summary>
public class AbstractSteamHero : MonsterConfig
{
    public AbstractSteamHero()
    {
        // BuildTime 0 and BuildCooldown 5 pass unchanged into every level through MakeLevel.
        MaxLevel = 85;
        BuildTime = 0f;
        BuildCooldown = 5f;
        Reqs = new Requirements();
        // MinZ and MaxZ are both 1.5, so the Random.Range in Monster.Setup always puts the hero at
        // z 1.5. Equal front and back aggro ranges of 15 make the hero react the same to enemies
        // ahead and behind when Monster.GetGoalX looks for one. Category comes to 16 + 2 + 1 + 32
        // = 51.
        UnitConfig = new UnitConfig
        {
            RotationSpeed = 13,
            Speed = 4.5f,
            VisionRange = 14,
            MinZ = 1.5f,
            MaxZ = 1.5f,
            Race = Race.Human,
            Mass = 300f,
            MaxHP = 1100f,
            AutoHealSpeed = new lfloat(30, 1),
            AutoHealDelay = 2f,
            HealthBarOffset = new Vector3(0, 2.3f, 0),
            HealthBarSizeScale = 1.25f,
            Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Armored | UnitCategory.Hero,
            DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
            Armor = 20,
            PunchResistance = 99999,
            HalfWidth = 0.25f,
            AggroRangeFront = 15,
            AggroRangeBack = 15,
            MaxEnergy = 150f,
            InitialEnergy = 20,
            EnergyRegenSpeed = 10,
            EnergyRegenDelay = 0.25f,
            EnergyMult = 1f,
            EnergyMaxMult = 2.5f,
        };
        SpellConfig = new List<SpellConfig>
        {
            new SpellConfig
            {
                // This is the only default attack of the three and the cheapest to cast, at 6 in
                // the cost's last slot against 25 and 50. Both grenades require it at level 1. It
                // alone requires TouchPhase.Stationary, while the grenades require
                // TouchPhase.Ended.
                SpellKind = SpellKind.SteamShot,
                Race = Race.Human,
                SpellRange = SpellRange.Ranged,
                RequiredTouchPhase = TouchPhase.Stationary,
                ShortKey = KeyCode.S,
                ShowInUI = true,
                CanWalkAndCast = true,
                Kind = SpellTarget.OnEnemy,
                DefaultAttack = true,
                MaxFireAngle = 20,
                DamageEffects = DamageEffect.AnyBulletDamage,
                AttackDamage = 45,
                CooldownDelay = 0.5f,
                AttackRange = 8,
                CastCost = new GameResources(0, 0, 0, 6),
                IncludeCategory = new List<UnitCategory>(),
                Reqs = new Requirements(),
            },
            new SpellConfig
            {
                SpellKind = SpellKind.Grenade,
                Race = Race.Human,
                SpellRange = SpellRange.Ranged,
                RequiredTouchPhase = TouchPhase.Ended,
                ShortKey = KeyCode.G,
                ShowInUI = true,
                CanWalkAndCast = true,
                Kind = SpellTarget.OnEnemy,
                MaxFireAngle = 90,
                DamageEffects = DamageEffect.AnyBulletDamage,
                ResearchTime = 10,
                CastCost = new GameResources(0, 0, 0, 25),
                ResearchCost = new GameResources(100, 0, 0, 0),
                AttackDamage = 200,
                CooldownDelay = 15,
                AttackRange = 10,
                GlobalCooldown = 0.1f,
                SplashAttackRadius = 3,
                IncludeCategory = new List<UnitCategory>(),
                Reqs = new Requirements { new SpellRequirement(SpellKind.SteamShot, 1) },
            },
            new SpellConfig
            {
                SpellKind = SpellKind.SmokeGrenade,
                Race = Race.Human,
                SpellRange = SpellRange.Ranged,
                RequiredTouchPhase = TouchPhase.Ended,
                ShortKey = KeyCode.K,
                ShowInUI = true,
                CanWalkAndCast = true,
                Kind = SpellTarget.OnEnemy,
                MaxFireAngle = 90,
                DamageEffects = DamageEffect.AnyBulletDamage,
                ResearchTime = 15,
                CastCost = new GameResources(0, 0, 0, 50),
                ResearchCost = new GameResources(100, 50, 0, 0),
                AttackDamage = 80,
                CooldownDelay = 20,
                AttackRange = 10,
                GlobalCooldown = 0.1f,
                SplashAttackRadius = 5,
                IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                ExcludeCategory = new List<UnitCategory> { UnitCategory.Building },
                Reqs = new Requirements { new SpellRequirement(SpellKind.SteamShot, 1) },
            },
        };
    }
}
