/*
 * Defines, in one static table, the base stats, costs, prerequisites, spells and death spells of
 * the unit kinds listed below, and answers lookups on that table by MonsterKind. The static
 * constructor builds MonsterList with object initializers and then indexes it into the Monsters
 * dictionary, so the whole table exists before any public method body runs.
 * GetOriginalMonsterConfig, GetMonsterConfig and GetMaxLevel read that dictionary directly, return
 * the shared config objects and log when a kind is absent. GetMonsterLevelConfig derives per-level
 * configs through MonsterConfig.MakeLevel and memoizes them in MonsterLevels under the session
 * player's current difficulty; GetMonsterUpgradeCost reads through that cache, while
 * OverrideAggroMemory builds an uncached level config after briefly editing a shared base config.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static class, so the list, the index and the level cache below are shared by all callers for the
/// life of the program. C# runs the static constructor once, before the first access to any member,
/// so callers need no setup call of their own. The first lookup of any kind pays for building every
/// entry in the table at once, not just the kind that was asked for.
/// </summary>
public static class MonstersSetup
{
    /// <summary>
    /// Level-config cache, nested as difficulty, then kind, then level. Its field initializer runs
    /// before the static constructor body, so the cache starts out empty but non-null. Only
    /// GetMonsterLevelConfig adds to it, creating each inner map the first time its key is touched.
    /// Nothing in this class removes or replaces an entry, so once a level config is stored for a
    /// difficulty, kind and level, every later request with those three keys gets that same stored
    /// entry back.
    /// </summary>
    private static Dictionary<DifficultyLevel, Dictionary<MonsterKind, Dictionary<int, MonsterLevelConfig>>> MonsterLevels = new Dictionary<DifficultyLevel, Dictionary<MonsterKind, Dictionary<int, MonsterLevelConfig>>>();
    /// <summary>
    /// Index from kind to base config, filled at the end of the static constructor from
    /// MonsterList. The values are the same objects that MonsterList holds, not copies, so a change
    /// made through any returned config is seen by every later lookup and by every level config
    /// built after it. GetOriginalMonsterConfig, GetMonsterConfig and GetMaxLevel read it with
    /// TryGetValue and differ only in how they report an absent kind.
    /// </summary>
    private static Dictionary<MonsterKind, MonsterConfig> Monsters;
    /// <summary>
    /// Every base definition in declaration order. The static constructor builds this list first
    /// and then copies its entries into Monsters; the lookups in this class go through Monsters, so
    /// the order of the entries here has no effect on what they return.
    /// </summary>
    private static List<MonsterConfig> MonsterList;

    /// <summary>
    /// Set up the monsters with their AI and attributes.
    /// </summary>
    static MonstersSetup()
    {
        // Each element is one kind's base definition written as a nested object initializer; any
        // property an entry leaves out keeps what its type's constructor and field initializers
        // give it, which is why entries differ so much in length. Wherever an entry sets both,
        // BuyCost equals ResearchCost. The Reqs lists form tiers of two: RevoGirl and Hammer
        // unlock SteamoCopter and SawMachine, those two unlock Cannon and SteamTank, and those two
        // unlock Airship. The Nature and Aliens entries follow the same two-by-two pattern, ending
        // at Dragon and Ufo.
        MonsterList = new List<MonsterConfig>
        {
            new AbstractSteamHero
            {
                // SteamHero sets only its kind and an InitialPollSize of 1; its stats and spells
                // come from the AbstractSteamHero type itself. SteamHeroEnemy, next, uses the same
                // type but assigns its own SpellConfig list in the initializer, and that
                // assignment replaces whatever list the type gave it. The two kinds therefore
                // share everything AbstractSteamHero sets except their spells, and a spell change
                // meant for both has to be made in both places.
                MonsterKind = MonsterKind.SteamHero,
                InitialPollSize = 1,
            },

            new AbstractSteamHero
            {
                MonsterKind = MonsterKind.SteamHeroEnemy,
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // The enemy copy's one spell. SteamReload targets friends (OnFriend), is
                        // flagged Automatic, is hidden from the UI, costs nothing to cast or
                        // research, and can be both cancelled and cast while walking. Its
                        // AttackRange of 999 is far larger than any other AttackRange in the
                        // table, the next being CannonShot's 16, and MaxFireAngle 360 accepts any
                        // facing. It lists no IncludeCategory entries, and with CastTime 0.1 and
                        // CooldownDelay 3 it can be cast at most once per 3 units of cooldown.
                        SpellKind = SpellKind.SteamReload,
                        Race = Race.Human,
                        SpellRange = SpellRange.None,
                        ShowInUI = false,
                        CanCancelCast = true,
                        CanWalkAndCast = true,
                        Kind = SpellTarget.OnFriend,
                        DefaultAttack = false,
                        Automatic = true,
                        MaxFireAngle = 360,
                        DamageEffects = DamageEffect.None,
                        CastCost = new GameResources(0, 0, 0, 0),
                        CastTime = 0.1f,
                        ResearchCost = new GameResources(0, 0, 0, 0),
                        Reqs = new Requirements(),
                        AttackRange = 999,
                        CooldownDelay = 3,
                        IncludeCategory = new List<UnitCategory>()
                    },
                }
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.RevoGirl,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(60, 0, 0, 0),
                ResearchCost = new GameResources(60, 0, 0, 0),
                InitialPollSize = 8,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 250,
                    Armor = 0,
                    Mass = 150,
                    PunchResistance = 0.5f,
                    RotationSpeed = 5,
                    Speed = 2,
                    Race = Race.Human,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 0.175f,
                    HealthBarOffset = new Vector3(0, 2.1f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 7,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultRangedAttack
                    {
                        // RevoGirl is the Human ground unit with the lowest first cost value (60,
                        // against Hammer's 80), no prerequisites and an InitialPollSize of 8. Its
                        // attack is a SpellsSetup.DefaultRangedAttack instance, so fields not set
                        // here come from that type: this entry sets 70 damage, range 7,
                        // CooldownDelay 1.8 and GlobalCooldown 0.6 against both Flying and Ground.
                        // RevoGirlSmall and SawMachineCrystal repeat these numbers with CastTime
                        // 0.2 instead of 0.1, so each copy has to be edited on its own.
                        SpellKind = SpellKind.DefaultRangedAttack,
                        AttackDamage = 70,
                        AttackRange = 7f,
                        CooldownDelay = 1.8f,
                        CastTime = 0.1f,
                        GlobalCooldown = 0.6f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying, UnitCategory.Ground},
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Hammer,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(80, 0, 0, 0),
                ResearchCost = new GameResources(80, 0, 0, 0),
                InitialPollSize = 8,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 600f,
                    Armor = 10f,
                    Mass = 250f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 2.5f,
                    Race = Race.Human,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 0.225f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 7,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Hammer's one spell is a melee FuriousHit in cooldown group Hand2: 100
                        // damage, CooldownDelay 1.5, CastTime 0.5, a 90-degree fire angle, Ground
                        // targets only, PunchSpeed 13 and PunchOffset (0, -2, -1). Against
                        // RevoGirl it trades reach (0.5 against 7) for 600 MaxHP and 10 Armor
                        // against 250 and 0, and adds Armored to its Category. HammerBoss copies
                        // this spell field for field except AttackDamage 200, so a change made
                        // here does not reach HammerBoss.
                        SpellKind = SpellKind.FuriousHit,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.AnyBulletDamage,
                        ColldownGroup = SpellCooldownGroup.Hand2,
                        ResearchCost = new GameResources(0, 0, 0, 0),
                        AttackDamage = 100,
                        CooldownDelay = 1.5f,
                        AttackRange = 0.5f,
                        CastTime = 0.5f,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -2f, -1f),
                        GlobalCooldown = 0.8f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SteamoCopter,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(175, 100, 0, 0),
                ResearchCost = new GameResources(175, 100, 0, 0),
                InitialPollSize = 4,
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.RevoGirl, 1), new MonsterRequirement(MonsterKind.Hammer, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 15,
                    MaxHP = 750f,
                    Armor = 10f,
                    Mass = 1000f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 4,
                    Speed = 6,
                    Race = Race.Human,
                    Category = UnitCategory.Flying | UnitCategory.Mechanical | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1f,
                    MaxZ = -1,
                    HalfWidth = 1.4f,
                    HealthBarOffset = new Vector3(0, -0.4f, 0),
                    PositionOffset = new Vector3(0, 3f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.2f,
                    AggroMemory = 4f,
                    AggroRangeFront = 12,
                    AggroRangeBack = 8,
                    VisionRange = 15,
                    MaxAmmo = 1,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // SteamoCopter needs one RevoGirl and one Hammer. Its default CopterShot
                        // lists only Flying (100 damage, range 8, CooldownDelay 1.5); DropTheBomb
                        // is the entry that lists Ground. The bomb is not a default attack, shows
                        // in the UI, sets AmmoCount 1 on a unit with MaxAmmo 1, deals no direct
                        // damage but 500 splash in radius 4 capped at 5 monsters, and has CastTime
                        // and CooldownDelay 0 with GlobalCooldown 0.5. Its AirCrash death spell
                        // deals 100 splash in radius 2 to Ground.
                        SpellKind = SpellKind.CopterShot,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.AnyDamage,
                        ResearchCost = new GameResources(0, 0, 0, 0),
                        AttackDamage = 100,
                        CooldownDelay = 1.5f,
                        AttackRange = 8f,
                        CastTime = 0.5f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying },
                    },

                    new SpellConfig
                    {
                        DisableAggro = true,
                        SpellKind = SpellKind.DropTheBomb,
                        SpellRange = SpellRange.Ranged,
                        RangeKind = RangeKind.Center,
                        ShowInUI = true,
                        DefaultAttack = false,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.AnyDamage,
                        UsePrediction = true,
                        CastTime = 0,
                        CooldownDelay = 0,
                        AttackRange = 1.5f,
                        AttackRange2 = 1.5f,
                        SplashAttackRadius = 4,
                        AttackDamage = 0,
                        SplashAttackDamage = 500,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 16,
                        PunchOffset = new Vector3(0, -1, 0),
                        GlobalCooldown = 0.5f,
                        AmmoCount = 1,
                        MinDamage = 0f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 0,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SawMachine,
                InitialPollSize = 4,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(150, 50, 0, 0),
                ResearchCost = new GameResources(150, 50, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.RevoGirl, 1), new MonsterRequirement(MonsterKind.Hammer, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 15,
                    MaxHP = 1500f,
                    Armor = 20f,
                    Mass = 1000f,
                    PunchResistance = 15f,
                    RotationSpeed = 5,
                    Speed = 3,
                    Race = Race.Human,
                    Category =  UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, +2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 4,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultMeleeAttack
                    {
                        // SawMachine shares SteamoCopter's prerequisites but is the heavier ground
                        // unit: 1500 MaxHP, 20 Armor and PunchResistance 15, thirty times
                        // RevoGirl's 0.5. Its DefaultMeleeAttack does 200 damage with a DamageKoef
                        // entry of 2 for Wooden; the entries whose Category includes Wooden are
                        // Ent, EntSmall and EntBoss. SawMachineSmall repeats this spell, and
                        // SawMachineBoss raises damage to 500 while halving CooldownDelay and
                        // CastTime to 0.5. The Destruction death spell has CastTime 2 and deals
                        // 100 splash in radius 2.
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        AttackDamage = 200f,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Wooden, 2 },
                        },
                        CooldownDelay = 1f,
                        CastTime = 1,
                        GlobalCooldown = 0,
                        AttackRange = 0f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Cannon,
                InitialPollSize = 0,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(300, 175, 0, 0),
                ResearchCost = new GameResources(300, 175, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.SawMachine, 1), new MonsterRequirement(MonsterKind.SteamoCopter, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 1000f,
                    Armor = 30f,
                    Mass = 2000f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 15,
                    Speed = 2.5f,
                    Race = Race.Human,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1.5f,
                    MaxZ = -1.6f,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, +2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.2f,
                    AggroMemory = 4f,
                    AggroRangeFront = 15,
                    AggroRangeBack = 4,
                    VisionRange = 20,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Cannon has InitialPollSize 0 and needs a SawMachine and a SteamoCopter.
                        // Of its three spells only CannonSiege is marked DefaultAttack;
                        // CannonUnsiege, aimed at friends with a 360-degree angle and AttackRange2
                        // 4, and CannonShot are not. Both siege spells have CastTime 2 and set
                        // CanCancelCast and CanWalkAndCast to false. CannonShot, the one entry
                        // with damage, deals 750 splash in radius 5, up to 5 monsters, between
                        // MinAttackRange 4 and AttackRange 16 in the Barrel cooldown group. All
                        // three set DisableAggro, and CannonSiege sets Special1 to 7.
                        SpellKind = SpellKind.CannonSiege,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = true,
                        DisableAggro = true,
                        MaxFireAngle = 180,
                        CastTime = 2,
                        CooldownDelay = 2,
                        AttackRange = 15f,
                        MinAttackRange = 4,
                        GlobalCooldown = 1,
                        Special1 = 7,
                        CanCancelCast = false,
                        CanWalkAndCast = false,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.CannonUnsiege,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground, UnitCategory.Flying },
                        DamageEffects = DamageEffect.None,
                        DisableAggro = true,
                        MaxFireAngle = 360,
                        CastTime = 2,
                        CooldownDelay = 2,
                        AttackRange = 15f,
                        AttackRange2 = 4,
                        GlobalCooldown = 1,
                        CanCancelCast = false,
                        CanWalkAndCast = false,
                        Kind = SpellTarget.OnFriend,
                   },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.CannonShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 90,
                        DisableAggro = true,
                        CastTime = 0.8f,
                        CooldownDelay = 3,
                        AttackRange = 16,
                        MinAttackRange = 4,
                        SplashAttackDamage = 750,
                        SplashAttackRadius = 5,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 1,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SteamTank,
                InitialPollSize = 0,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(250, 200, 0, 0),
                ResearchCost = new GameResources(250, 200, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.SawMachine, 1), new MonsterRequirement(MonsterKind.SteamoCopter, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 2500f,
                    Armor = 40f,
                    Mass = 1000f,
                    PunchResistance = 1.2f,
                    RotationSpeed = 5,
                    Speed = 2.5f,
                    Race = Race.Human,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1f,
                    MaxZ = -1,
                    HalfWidth = 1f,
                    HealthBarOffset = new Vector3(0, +2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 4,
                    AggroRangeFront = 10,
                    VisionRange = 10,
                    MaxEnergy = 100f,
                    InitialEnergy = 10,
                    EnergyRegenSpeed = 3,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // SteamTank is the first entry in this list whose own initializer sets
                        // energy fields: MaxEnergy 100, InitialEnergy 10, EnergyRegenSpeed 3.
                        // WaveOfSteam costs 20 Energy, so the starting 10 is below one cast.
                        // Neither TankShot (400 splash in radius 3, range 2 to 7, a 15-degree
                        // angle, Barrel group) nor WaveOfSteam (1000 splash, MinSplashDamage 500,
                        // Steam group) is a default attack; the default is an EmptySpell with zero
                        // damage, range 7 and CooldownDelay 9999999, far above any other cooldown
                        // here.
                        SpellKind = SpellKind.TankShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.AnyDamage,
                        DefaultAttack = false,
                        MaxFireAngle = 15,
                        CastTime = 0.5f,
                        CooldownDelay = 2.5f,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackDamage = 400,
                        SplashAttackRadius = 3,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.WaveOfSteam,
                        CastCost = new GameResources { { ResourceType.Energy, 20 } },
                        SpellRange = SpellRange.Ranged,
                        RangeKind = RangeKind.Border,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Steam,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 360,
                        Duration = 0.5f,
                        CastTime = 0.3f,
                        CooldownDelay = 2,
                        AttackRange = 3,
                        AttackDamage = 0,
                        SplashAttackRadius = 4,
                        SplashAttackDamage = 1000,
                        MinSplashDamage = 500,
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0,
                        CooldownDelay = 9999999,
                        AttackRange = 7,
                        SplashAttackRadius = 0,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Airship,
                InitialPollSize = 0,
                BuildCooldown = 35f,
                BuildTime = 0f,
                BuyCost = new GameResources(400, 400, 0, 0),
                ResearchCost = new GameResources(400, 400, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Cannon, 1), new MonsterRequirement(MonsterKind.SteamTank, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 25,
                    MaxHP = 5000f,
                    Armor = 15f,
                    Mass = 1000f,
                    PunchResistance = 999999f,
                    RotationSpeed = 3,
                    Speed = 2f,
                    Race = Race.Human,
                    Category = UnitCategory.Flying | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    HalfWidth = 2,
                    HealthBarOffset = new Vector3(0, +1.5f, 0),
                    PositionOffset = new Vector3(0, 3f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 8,
                    AggroRangeFront = 8,
                    VisionRange = 20,
                    MaxEnergy = 100f,
                    InitialEnergy = 25f,
                    EnergyRegenSpeed = 4,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Airship is the top Human tier, needing a Cannon and a SteamTank, and at
                        // 400/400 the costliest Human entry. Its default AirShipShot lists Flying
                        // and Building only and deals 200 at range 9 with CooldownDelay 6 and a
                        // 45-degree angle. Explore sets just its kind, CooldownDelay 10, CastTime
                        // 0.1 and range 0. PunchResistance 999999 is the largest in the table. Its
                        // AirCrash death spell deals 1000 splash in radius 4, ten times the 100 in
                        // radius 2 that most other AirCrash entries use.
                        SpellKind = SpellKind.AirShipShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Flying, UnitCategory.Building },
                        DefaultAttack = true,
                        MaxFireAngle = 45,
                        DamageEffects = DamageEffect.AnyDamage,
                        AttackDamage = 200,
                        CooldownDelay = 6f,
                        AttackRange = 9,
                        CastTime = 0.3f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.Explore,
                        CooldownDelay = 10,
                        CastTime = 0.1f,
                        AttackRange = 0,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 1000,
                    SplashAttackRadius = 4,
                    CastTime = 0,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Elf,
                MaxLevel = 85,
                BuildTime = 0f,
                BuildCooldown = 5f,
                InitialPollSize = 1,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    RotationSpeed = 13,
                    Speed = 4.75f,
                    VisionRange = 14,
                    MinZ = 1.5f,
                    MaxZ = 1.5f,
                    Race = Race.Nature,
                    Mass = 300f,
                    MaxHP = 1000f,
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
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Scorpion,
                BuildCooldown = 5f,
                BuildTime = 0f,
                InitialPollSize = 8,
                BuyCost = new GameResources(50, 0, 0, 0),
                ResearchCost = new GameResources(50, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 450f,
                    AutoHealSpeed = 13.5f,
                    AutoHealDelay = 2f,
                    Armor = 0f,
                    Mass = 200f,
                    PunchResistance = 0,
                    RotationSpeed = 6,
                    Speed = 2.5f,
                    Race = Race.Nature,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.PoisonBlood,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 1.9f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10f,
                    AggroRangeBack = 5,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // The Elf entry just above sets MaxLevel 85, no costs and no SpellConfig,
                        // builds AutoHealSpeed as new lfloat(30, 1), and carries the Hero
                        // category. Scorpion then gives three default attacks in the AntAttack
                        // cooldown group: GiantAntPoison, whose IncludeCategory holds one combined
                        // value Ground | Biological rather than two list elements;
                        // DefaultMeleeAttack, which excludes Biological and includes Ground; and a
                        // zero-damage EmptySpell. Both real attacks deal 80 with CooldownDelay 2,
                        // but the poison has EffectDuration 4 and range 0 where the melee attack
                        // has 5 and 0.2.
                        SpellKind = SpellKind.GiantAntPoison,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 80,
                        CooldownDelay = 2f,
                        AttackRange = 0f,
                        EffectDuration = 4,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground | UnitCategory.Biological },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 80,
                        CooldownDelay = 2f,
                        AttackRange = 0.2f,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        ExcludeCategory = new List<UnitCategory>{ UnitCategory.Biological },
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0.5f,
                        CooldownDelay = 9999999,
                        AttackRange = 0f,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.ElfArcher,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(80, 0, 0, 0),
                ResearchCost = new GameResources(80, 0, 0, 0),
                InitialPollSize = 8,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 350f,
                    AutoHealSpeed = 10.5f,
                    AutoHealDelay = 2f,
                    Armor = 5f,
                    Mass = 250f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 2,
                    Race = Race.Nature,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 0.175f,
                    HealthBarOffset = new Vector3(0, 2.1f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10f,
                    AggroRangeBack = 7,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // ElfArcher is a Nature ground unit with no prerequisites, cost 80 and
                        // InitialPollSize 8. ArcherAttack deals 90 at range 7, CooldownDelay 2.4,
                        // GlobalCooldown 0.1, a 45-degree angle, against Ground and Flying. Unlike
                        // RevoGirl it heals, with AutoHealSpeed 10.5 after AutoHealDelay 2, and it
                        // has 350 MaxHP and 5 Armor. ElfArcherBoss repeats this spell with
                        // AttackDamage doubled to 180 and MaxHP doubled to 700, so balance edits
                        // here are not carried over to the boss.
                        SpellKind = SpellKind.ArcherAttack,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 45,
                        AttackDamage = 90,
                        CooldownDelay = 2.4f,
                        GlobalCooldown = 0.1f,
                        AttackRange = 7,
                        CastTime = 0.1f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground, UnitCategory.Flying },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Eagle,
                InitialPollSize = 4,
                BuildCooldown = 15,
                BuildTime = 0,
                BuyCost = new GameResources(150, 75, 0, 0),
                ResearchCost = new GameResources(150, 75, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Scorpion, 1), new MonsterRequirement(MonsterKind.ElfArcher, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 500f,
                    AutoHealSpeed = 15f,
                    AutoHealDelay = 2f,
                    Armor = 0,
                    Mass = 500,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 3f,
                    Race = Race.Nature,
                    Category = UnitCategory.Flying | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = -1,
                    MaxZ = -1,
                    HalfWidth = 1f,
                    HealthBarOffset = new Vector3(0, 0.2f, 0),
                    AlignHorizontally = false,
                    AggroTime = 0.5f,
                    AggroMemory = 0.3f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 10,
                    VisionRange = 20,
                    PositionOffset = new Vector3(0, 3f, 0),
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Eagle needs a Scorpion and an ElfArcher. Its ChainLightning default
                        // targets enemies, deals 100 with a DamageKoef entry of 1.5 for Massive,
                        // range 8, CooldownDelay 1 and CastTime 1, and its IncludeCategory is an
                        // empty list while most attacks here name at least one category.
                        // SplashMaxMonsterCount 5, SplashAttackRadius 4 and Special1 0.8 match in
                        // all four ChainLightning entries (Eagle, DeathBall, EagleSmall,
                        // EagleBoss); the other three also set AttackRange2 and EffectDuration to
                        // 0.8, which Eagle does not.
                        SpellKind = SpellKind.ChainLightning,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.AnyDamage,
                        AttackDamage = 100,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Massive, 1.5f },
                        },
                        AttackRange = 8f,
                        CooldownDelay = 1,
                        CastTime = 1,
                        SplashMaxMonsterCount = 5,
                        Special1 = 0.8f,
                        SplashAttackRadius = 4,
                        IncludeCategory = new List<UnitCategory>{},
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 0,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Mastadont,
                InitialPollSize = 4,
                BuildCooldown = 15,
                BuildTime = 0,
                BuyCost = new GameResources(200, 50, 0, 0),
                ResearchCost = new GameResources(200, 50, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Scorpion, 1), new MonsterRequirement(MonsterKind.ElfArcher, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 2000f,
                    AutoHealSpeed = 45f,
                    AutoHealDelay = 2f,
                    Armor = 10,
                    Mass = 500,
                    PunchResistance = 1f,
                    RotationSpeed = 7,
                    Speed = 2.5f,
                    Race = Race.Nature,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = -1,
                    MaxZ = -1,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 6,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Mastadont has two spells. Charge is shown in the UI, is not a default,
                        // can be cast while walking, and has range 5, CooldownDelay 10,
                        // EffectPower 2.5, Duration 4 and zero cast time. BearAttack is the
                        // default: 200 damage, range 0.25, CooldownDelay 1.6, GlobalCooldown 1,
                        // PunchSpeed 13. MastadontSmall and MastadontBoss reuse both spell kinds
                        // with their own numbers; MastadontBoss's Charge has EffectPower 2 instead
                        // of 2.5, and MastadontSmall's Charge adds a ResearchCost of (20, 120, 0,
                        // 0).
                        SpellKind = SpellKind.Charge,
                        SpellRange = SpellRange.Melee,
                        ShowInUI = true,
                        CanWalkAndCast = true,
                        DefaultAttack = false,
                        MaxFireAngle = 360f,
                        AttackRange = 5,
                        CooldownDelay = 10,
                        EffectPower = 2.5f,
                        CastTime = 0,
                        Duration = 4,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.BearAttack,
                        SpellRange = SpellRange.Melee,
                        CanWalkAndCast = true,
                        ShowInUI = true,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        AttackDamage = 200,
                        PunchOffset = new Vector3(0, -2f, 2f),
                        PunchSpeed = 13,
                        AttackRange = 0.25f,
                        CooldownDelay = 1.6f,
                        GlobalCooldown = 1,
                        CastTime = 0.4f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Ent,
                InitialPollSize = 0,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(300, 150, 0, 0),
                ResearchCost = new GameResources(300, 150, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Mastadont, 1), new MonsterRequirement(MonsterKind.Eagle, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 4000f,
                    AutoHealSpeed = 105,
                    AutoHealDelay = 2f,
                    Armor = 20,
                    Mass = 2000,
                    PunchResistance = 3f,
                    RotationSpeed = 5,
                    Speed = 1.5f,
                    Race = Race.Nature,
                    Category = UnitCategory.Ground | UnitCategory.Flying | UnitCategory.Biological | UnitCategory.Massive | UnitCategory.Armored | UnitCategory.Wooden,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.WoodSparks,
                    MinZ = -1,
                    MaxZ = -1,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 5,
                    VisionRange = 8,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Ent, MastadontBoss and EntBoss are the only entries whose Category
                        // combines Ground and Flying, and Ent is Wooden, the category named in the
                        // SawMachine-family DamageKoef entries. Its melee attack sets no
                        // AttackDamage but 500 SplashAttackDamage in radius 1, capped at 5
                        // monsters, with a 45-degree angle, CastTime 1 and CooldownDelay 2. Its
                        // ResearchTime of 10 is half the 20 set by its prerequisites Mastadont and
                        // Eagle, and AutoHealSpeed 105 goes with its 4000 MaxHP.
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        ShowInUI = false,
                        DefaultAttack = true,
                        MaxFireAngle = 45,
                        SplashAttackDamage = 500,
                        SplashMaxMonsterCount = 5,
                        SplashAttackRadius = 1,
                        PunchOffset = new Vector3(0, -2f, 2f),
                        PunchSpeed = 13,
                        AttackRange = 0f,
                        CooldownDelay = 2f,
                        CastTime = 1f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Druid,
                InitialPollSize = 0,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(50, 150, 0, 0),
                ResearchCost = new GameResources(50, 150, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Mastadont, 1), new MonsterRequirement(MonsterKind.Eagle, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 600f,
                    AutoHealSpeed = 18,
                    AutoHealDelay = 2f,
                    Armor = 0,
                    Mass = 400,
                    PunchResistance = 0.5f,
                    RotationSpeed = 5,
                    Speed = 2,
                    Race = Race.Nature,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 0.175f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 10,
                    AggroRangeFront = 10,
                    VisionRange = 10,
                    MaxEnergy = 100f,
                    InitialEnergy = 25f,
                    EnergyRegenSpeed = 1,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Druid shares Ent's prerequisites. Its one spell, DruidHeal, is a default
                        // aimed at friends with FriendlyFire set and IncludeCategory Biological,
                        // zero AttackDamage, EffectPower 300 over EffectDuration 3, and a CastCost
                        // of 8 Energy. With InitialEnergy 25 the starting pool covers three casts
                        // (24 Energy) with 1 left over, and EnergyRegenSpeed is 1 toward MaxEnergy
                        // 100. Atara's DruidHeal uses the same spell kind with 35 Energy per cast,
                        // AttackDamage 100 and near-zero cooldowns.
                        SpellKind = SpellKind.DruidHeal,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnFriend,
                        DefaultAttack = true,
                        MaxFireAngle = 360,
                        FriendlyFire = true,
                        CastCost = new GameResources { { ResourceType.Energy, 8 } },
                        AttackDamage = 0f,
                        EffectPower = 300,
                        EffectDuration = 3,
                        CooldownDelay = 2,
                        CastTime = 1,
                        GlobalCooldown = 1,
                        AttackRange = 9,
                        SplashMaxMonsterCount = 5,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Biological },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Dragon,
                InitialPollSize = 0,
                BuildCooldown = 35f,
                BuildTime = 0f,
                BuyCost = new GameResources(500, 400, 0, 0),
                ResearchCost = new GameResources(500, 400, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Druid, 1), new MonsterRequirement(MonsterKind.Ent, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 25,
                    MaxHP = 5000f,
                    AutoHealSpeed = 150,
                    AutoHealDelay = 2f,
                    Armor = 10,
                    Mass = 3000,
                    PunchResistance = 0.5f,
                    RotationSpeed = 5,
                    Speed = 3,
                    Race = Race.Nature,
                    Category = UnitCategory.Flying | UnitCategory.Biological | UnitCategory.Massive,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    HalfWidth = 2.5f,
                    HealthBarOffset = new Vector3(0, -0.4f, 0),
                    PositionOffset = new Vector3(0, 4f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 4,
                    AggroRangeFront = 10,
                    VisionRange = 20,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Dragon tops the Nature tiers, needing a Druid and an Ent, and costs
                        // 500/400 like the Ufo. FireWindAir, its default in the MagicSpell group,
                        // deals 200 direct plus EffectPower 200 over EffectDuration 3 with the
                        // Fire effect, hits Flying and Ground, has SplashAttackRadius 10 capped at
                        // 3 monsters and sets DisablePrediction. Its AirCrash death spell is the
                        // only death spell that sets splash damage and radius to 0, and its
                        // CastTime of 10 is far above the 0 or 2 used by every other death spell.
                        SpellKind = SpellKind.FireWindAir,
                        SpellRange = SpellRange.Ranged,
                        ShowInUI = false,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 60,
                        DamageEffects = DamageEffect.Fire,
                        ColldownGroup = SpellCooldownGroup.MagicSpell,
                        AttackDamage = 200,
                        EffectPower = 200,
                        EffectDuration = 3,
                        Duration = 0.5f,
                        AttackRange = 8,
                        CastTime = 0.5f,
                        CooldownDelay = 2.5f,
                        GlobalCooldown = 0,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying, UnitCategory.Ground },
                        SplashAttackRadius = 10,
                        SplashMaxMonsterCount = 3,
                        DisablePrediction = true,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 0,
                    SplashAttackRadius = 0,
                    CastTime = 10,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.AlienHero,
                MaxLevel = 85,
                BuildTime = 0f,
                BuildCooldown = 5f,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    RotationSpeed = 5,
                    Speed = 4.5f,
                    VisionRange = 14,
                    MinZ = 1.5f,
                    MaxZ = 1.5f,
                    Race = Race.Aliens,
                    Mass = 300f,
                    MaxHP = 500f,
                    AutoHealSpeed = 30,
                    AutoHealDelay = 2f,
                    HealthBarOffset = new Vector3(0, 2.3f, 0),
                    HealthBarSizeScale = 1.25f,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Mechanical | UnitCategory.Armored | UnitCategory.Hero,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    Armor = 20,
                    PunchResistance = 99999,
                    HalfWidth = 0.25f,
                    AggroRangeFront = 15,
                    AggroRangeBack = 15,
                    MaxEnergy = 1000f,
                    InitialEnergy = 20,
                    EnergyRegenSpeed = 130,
                    EnergyRegenDelay = 0.25f,
                    EnergyMult = 1f,
                    EnergyMaxMult = 2.5f,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // AlienHero has MaxLevel 85 and no costs or InitialPollSize. AlienShield
                        // targets friends with FriendlyFire and Automatic set, range 3, zero cast
                        // time, CooldownDelay 3, EffectPower 10, and both EffectDuration and
                        // Duration 30. Its energy far exceeds the Nature heroes': MaxEnergy 1000
                        // and EnergyRegenSpeed 130, against Elf's 150 and 10. AlienHeroEnemy below
                        // matches this entry field for field apart from its kind, so an edit to
                        // either has to be repeated in the other to keep the two sides matched.
                        SpellKind = SpellKind.AlienShield,
                        SpellRange = SpellRange.Ranged,
                        ShowInUI = true,
                        Kind = SpellTarget.OnFriend,
                        FriendlyFire = true,
                        CanWalkAndCast = true,
                        MaxFireAngle = 360,
                        AttackRange = 3,
                        CooldownDelay = 3,
                        EffectPower = 10,
                        EffectDuration = 30,
                        CastTime = 0,
                        Duration = 30,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DisableAggro = true,
                        Automatic = true,
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.AlienHeroEnemy,
                MaxLevel = 85,
                BuildTime = 0f,
                BuildCooldown = 5f,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    RotationSpeed = 5,
                    Speed = 4.5f,
                    VisionRange = 14,
                    MinZ = 1.5f,
                    MaxZ = 1.5f,
                    Race = Race.Aliens,
                    Mass = 300f,
                    MaxHP = 500f,
                    AutoHealSpeed = 30,
                    AutoHealDelay = 2f,
                    HealthBarOffset = new Vector3(0, 2.3f, 0),
                    HealthBarSizeScale = 1.25f,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Mechanical | UnitCategory.Armored | UnitCategory.Hero,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    Armor = 20,
                    PunchResistance = 99999,
                    HalfWidth = 0.25f,
                    AggroRangeFront = 15,
                    AggroRangeBack = 15,
                    MaxEnergy = 1000f,
                    InitialEnergy = 20,
                    EnergyRegenSpeed = 130,
                    EnergyRegenDelay = 0.25f,
                    EnergyMult = 1f,
                    EnergyMaxMult = 2.5f,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Same AlienShield as AlienHero's. AlienWithGun carries a third
                        // AlienShield that differs from these two by EffectPower 15 and by leaving
                        // Automatic unset, so it keeps whatever default its SpellConfig type gives
                        // that flag.
                        SpellKind = SpellKind.AlienShield,
                        SpellRange = SpellRange.Ranged,
                        ShowInUI = true,
                        Kind = SpellTarget.OnFriend,
                        FriendlyFire = true,
                        CanWalkAndCast = true,
                        MaxFireAngle = 360,
                        AttackRange = 3,
                        CooldownDelay = 3,
                        EffectPower = 10,
                        EffectDuration = 30,
                        CastTime = 0,
                        Duration = 30,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DisableAggro = true,
                        Automatic = true,
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.WalkingMine,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(70, 0, 0, 0),
                ResearchCost = new GameResources(70, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 300f,
                    Armor = 10f,
                    Mass = 500f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 5,
                    Race = Race.Aliens,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 1f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 3f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 7,
                    VisionRange = 7,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // WalkingMine costs 70 with no prerequisites and is Ground, Mechanical and
                        // Armored. Its MineExplode default deals no direct damage but 500 splash
                        // in radius 3, capped at 5 monsters, from range 1 in any direction, and
                        // both its CooldownDelay and its GlobalCooldown are 999. Its Speed of 5 is
                        // exceeded only by SteamoCopter and SteamoCopterBoss at 6, and VisionRange
                        // 7 is lower than the 9 to 10 of the other basic Alien and Human units.
                        SpellKind = SpellKind.MineExplode,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        AttackRange = 1,
                        MaxFireAngle = 360,
                        CooldownDelay = 999,
                        SplashAttackRadius = 3,
                        SplashAttackDamage = 500,
                        SplashMaxMonsterCount = 5,
                        CastTime = 0,
                        GlobalCooldown = 999,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.AlienWithGun,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(90, 0, 0, 0),
                ResearchCost = new GameResources(90, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 250f,
                    Armor = 0f,
                    Mass = 250f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 2,
                    Race = Race.Aliens,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 0.225f,
                    HealthBarOffset = new Vector3(0, 2.1f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 8,
                    VisionRange = 9,
                    MaxEnergy = 1000f,
                    InitialEnergy = 500f,
                    EnergyRegenSpeed = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultRangedAttack
                    {
                        // AlienWithGun's DefaultRangedAttack follows RevoGirl's layout with 100
                        // damage, range 8, CooldownDelay 1.9 and GlobalCooldown 0.6, and unlike
                        // RevoGirl's copy it sets DefaultAttack to true in this entry. It also
                        // carries an AlienShield with EffectPower 15. Its energy pool is MaxEnergy
                        // 1000 starting at InitialEnergy 500 with EnergyRegenSpeed 10, and neither
                        // of its two spells lists a CastCost. Its 250 MaxHP and 0 Armor match
                        // RevoGirl's.
                        SpellKind = SpellKind.DefaultRangedAttack,
                        DefaultAttack = true,
                        AttackDamage = 100,
                        AttackRange = 8f,
                        CooldownDelay = 1.9f,
                        CastTime = 0.1f,
                        GlobalCooldown = 0.6f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying, UnitCategory.Ground },
                    },
                    new SpellConfig
                    {
                        SpellKind = SpellKind.AlienShield,
                        SpellRange = SpellRange.Ranged,
                        ShowInUI = true,
                        Kind = SpellTarget.OnFriend,
                        FriendlyFire = true,
                        CanWalkAndCast = true,
                        MaxFireAngle = 360,
                        AttackRange = 3,
                        CooldownDelay = 3,
                        EffectPower = 15,
                        EffectDuration = 30,
                        CastTime = 0,
                        Duration = 30,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DisableAggro = true,
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.DeathBall,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(150, 75, 0, 0),
                ResearchCost = new GameResources(150, 75, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.WalkingMine, 1), new MonsterRequirement(MonsterKind.AlienWithGun, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 500f,
                    AutoHealSpeed = 15,
                    AutoHealDelay = 2f,
                    Armor = 0,
                    Mass = 500,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 3,
                    Race = Race.Aliens,
                    Category = UnitCategory.Flying | UnitCategory.Mechanical,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1,
                    MaxZ = -1,
                    HalfWidth = 1,
                    HealthBarOffset = new Vector3(0, 1.6f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 0.3f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 10,
                    VisionRange = 20,
                    PositionOffset = new Vector3(0, 3f, 0),
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // DeathBall needs a WalkingMine and an AlienWithGun and is Flying and
                        // Mechanical with PositionOffset height 3, like Eagle. Its ChainLightning
                        // deals 150 with CastTime 0 and CooldownDelay 2.5, against Eagle's 100,
                        // CastTime 1 and CooldownDelay 1, and it has no Massive DamageKoef. Its
                        // AirCrash death spell has CastTime 2, where the other AirCrash entries
                        // use 0 or Dragon's 10. MaxHP 500 and AutoHealSpeed 15 equal Eagle's.
                        SpellKind = SpellKind.ChainLightning,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.AnyDamage,
                        AttackDamage = 150,
                        AttackRange = 8f,
                        CooldownDelay = 2.5f,
                        CastTime = 0,
                        AttackRange2 = 0.8f,
                        EffectDuration = 0.8f,
                        SplashMaxMonsterCount = 5,
                        Special1 = 0.8f,
                        SplashAttackRadius = 4,
                        IncludeCategory = new List<UnitCategory>{},
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Interceptor,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(250, 200, 0, 0),
                ResearchCost = new GameResources(250, 200, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.WalkingMine, 1), new MonsterRequirement(MonsterKind.AlienWithGun, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 2500f,
                    Armor = 40f,
                    Mass = 1000f,
                    PunchResistance = 1.2f,
                    RotationSpeed = 1,
                    Speed = 2,
                    Race = Race.Aliens,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1f,
                    MaxZ = -1,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 4,
                    AggroRangeFront = 10,
                    VisionRange = 10,
                    MaxEnergy = 100f,
                    InitialEnergy = 10,
                    EnergyRegenSpeed = 3,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Interceptor repeats SteamTank's spell trio with its own numbers:
                        // TankShot has CastTime 0.8, CooldownDelay 2.2 and 375 splash against
                        // SteamTank's 0.5, 2.5 and 400; WaveOfSteam has AttackRange 1 instead of 3
                        // and sets neither RangeKind nor MinSplashDamage. The zero-damage
                        // EmptySpell is again its one default attack. RotationSpeed 1 is the
                        // lowest set in the table, and MaxHP 2500 and Armor 40 match SteamTank's.
                        SpellKind = SpellKind.TankShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.AnyDamage,
                        DefaultAttack = false,
                        MaxFireAngle = 15,
                        CastTime = 0.8f,
                        CooldownDelay = 2.2f,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackDamage = 375,
                        SplashAttackRadius = 3,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.WaveOfSteam,
                        CastCost = new GameResources { { ResourceType.Energy, 20 } },
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Steam,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 360,
                        Duration = 0.5f,
                        CastTime = 0.3f,
                        CooldownDelay = 2,
                        AttackRange = 1,
                        AttackDamage = 0,
                        SplashAttackRadius = 4,
                        SplashAttackDamage = 1000,
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0,
                        CooldownDelay = 9999999,
                        AttackRange = 7,
                        SplashAttackRadius = 0,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Disenergizer,
                BuyCost = new GameResources(250, 125, 0, 0),
                ResearchCost = new GameResources(250, 125, 0, 0),
                Reqs = new Requirements { new MonsterRequirement(MonsterKind.Interceptor, 1), new MonsterRequirement(MonsterKind.DeathBall, 1) },
                UnitConfig = new UnitConfig
                {
                    Race = Race.Aliens,
                    Mass = 250f,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    AggroTime = 0.5f,
                    MaxHP = 950,
                    HealthBarOffset = new Vector3(0, 2f, 0),
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    HalfWidth = 1.5f,
                    Speed = 0.7f,
                    VisionRange = 15,
                    AlignHorizontally = true,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Disenergizer needs an Interceptor and a DeathBall. Both of its spells
                        // are marked DefaultAttack: Disenergize, a Barrel-group shot with 375
                        // splash in radius 1, capped at 5 monsters, range 2 to 7, a 15-degree
                        // angle and CastTime 2; and Lightning, which targets enemies with 100
                        // direct damage at range 8, CastTime 1.5 and CooldownDelay 1, and sets no
                        // IncludeCategory. Its Speed of 0.7 equals the Ufo's and is the lowest
                        // non-zero speed in the table.
                        SpellKind = SpellKind.Disenergize,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.AnyDamage,
                        DefaultAttack = true,
                        MaxFireAngle = 15,
                        CastTime = 2,
                        CooldownDelay = 2.2f,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackDamage = 375,
                        SplashAttackRadius = 1,
                        SplashMaxMonsterCount = 5,
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.Lightning,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.Blood | DamageEffect.Sparks,
                        AttackDamage = 100,
                        AttackRange = 8f,
                        CooldownDelay = 1,
                        CastTime = 1.5f,
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.MindController,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(50, 150, 0, 0),
                ResearchCost = new GameResources(50, 150, 0, 0),
                Reqs = new Requirements { new MonsterRequirement(MonsterKind.Interceptor, 1), new MonsterRequirement(MonsterKind.DeathBall, 1) },
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 600f,
                    AutoHealSpeed = 18,
                    AutoHealDelay = 2f,
                    Armor = 0,
                    Mass = 400,
                    PunchResistance = 0.5f,
                    RotationSpeed = 5,
                    Speed = 1.5f,
                    Race = Race.Aliens,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical,
                    DamageEffects = DamageEffect.Sparks,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 1f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 10,
                    AggroRangeFront = 10,
                    VisionRange = 10,
                    MaxEnergy = 100f,
                    InitialEnergy = 25f,
                    EnergyRegenSpeed = 1,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // MindController shares Disenergizer's prerequisites and its stats follow
                        // Druid's closely (MaxHP 600, AutoHealSpeed 18, Mass 400, energy 100, 25
                        // and 1), with Mechanical in place of Biological and Speed 1.5 instead of
                        // 2. MindControl targets enemies on Ground or Flying but excludes Hero,
                        // with AttackRange 9, AttackRange2 20, EffectDuration 2, CooldownDelay 5
                        // and CastTime 1. Its CastCost is an empty GameResources, where Druid's
                        // heal names 8 Energy.
                        SpellKind = SpellKind.MindControl,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 360,
                        CastCost = new GameResources { },
                        AttackDamage = 0f,
                        EffectDuration = 2,
                        CooldownDelay = 5,
                        CastTime = 1,
                        GlobalCooldown = 1,
                        AttackRange = 9,
                        AttackRange2 = 20,
                        ExcludeCategory = new List<UnitCategory>{ UnitCategory.Hero },
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground, UnitCategory.Flying },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Ufo,
                BuildCooldown = 45f,
                BuildTime = 0f,
                BuyCost = new GameResources(500, 400, 0, 0),
                ResearchCost = new GameResources(500, 400, 0, 0),
                Reqs = new Requirements { new MonsterRequirement(MonsterKind.MindController, 1), new MonsterRequirement(MonsterKind.Disenergizer, 1) },
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 45,
                    MaxHP = 2000f,
                    Armor = 0,
                    Mass = 2500f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 5,
                    Speed = 0.7f,
                    Race = Race.Aliens,
                    Category = UnitCategory.Flying | UnitCategory.Biological | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    HalfWidth = 2.5f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    PositionOffset = new Vector3(0, 4f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 1f,
                    AggroRangeBack = 4,
                    AggroRangeFront = 10,
                    VisionRange = 30,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Ufo is the top Aliens tier, needing a MindController and a Disenergizer
                        // and costing 500/400, with the longest BuildCooldown (45) and
                        // ResearchTime (45) in the table. StealUnit is an enemy-targeted default
                        // with no damage, range 5, CastTime 2, CooldownDelay 30,
                        // SplashMaxMonsterCount 1 and an empty IncludeCategory. Its VisionRange of
                        // 30 is the largest here. Most entries list StealUnitEffect in their
                        // DamageEffects, the same flag this spell's DamageEffects uses.
                        SpellKind = SpellKind.StealUnit,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.StealUnitEffect,
                        AttackDamage = 0,
                        AttackRange = 5,
                        CooldownDelay = 30,
                        CastTime = 2,
                        AttackRange2 = 0.8f,
                        EffectDuration = 2,
                        SplashMaxMonsterCount = 1,
                        IncludeCategory = new List<UnitCategory>{},
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.GiantAnt,

                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(50, 0, 0, 0),
                ResearchCost = new GameResources(50, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 450f,
                    AutoHealSpeed = 13.5f,
                    AutoHealDelay = 2f,
                    Armor = 0f,
                    Mass = 200f,
                    PunchResistance = 0,
                    RotationSpeed = 6,
                    Speed = 2f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.PoisonBlood,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 1.25f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10f,
                    AggroRangeBack = 5,
                    VisionRange = 7,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // GiantAnt opens a run of Race.Neutral entries. Its three defaults mirror
                        // Scorpion's with changes: GiantAntPoison is Ranged with AttackRange 1 and
                        // EffectDuration 5, where Scorpion's is Melee with 0 and 4, and both the
                        // poison and the EmptySpell set DisablePrediction. The EmptySpell also
                        // sets MinDamage -0.01, which only EntSmall's melee attack shares.
                        // GiantAnt has Speed 2 and HalfWidth 1.25 against Scorpion's 2.5 and 1.9,
                        // and it is one of MastadontBoss's prerequisites.
                        SpellKind = SpellKind.GiantAntPoison,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 80,
                        CooldownDelay = 2f,
                        AttackRange = 1f,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground | UnitCategory.Biological },
                        DisablePrediction = true,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 80,
                        CooldownDelay = 2f,
                        AttackRange = 0.2f,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        ExcludeCategory = new List<UnitCategory>{ UnitCategory.Biological },
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0.5f,
                        CooldownDelay = 9999999,
                        AttackRange = 0.2f,
                        SplashAttackRadius = 0,
                        AttackDamage = 0,
                        MinDamage = -0.01f,
                        SplashAttackDamage = 0,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DisablePrediction = true,
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.GiantAntSmall,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(50, 0, 0, 0),
                ResearchCost = new GameResources(50, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 200f,
                    Armor = 0f,
                    Mass = 200f,
                    PunchResistance = 0f,
                    RotationSpeed = 15,
                    Speed = 2f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.PoisonBlood,
                    MinZ = 2.7f,
                    MaxZ = 2.8f,
                    HalfWidth = 0.75f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 0.75f,
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10f,
                    AggroRangeBack = 5,
                    VisionRange = 7,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // GiantAntSmall has a single spell, a Ranged GiantAntPoison at half
                        // GiantAnt's damage (40 against 80), range 0.2 and CastTime 0.1, whose
                        // IncludeCategory is plain Ground rather than the combined Ground |
                        // Biological value the other poison entries use. It sets no AutoHealSpeed,
                        // while GiantAnt heals at 13.5, and has MaxHP 200 against 450. Its
                        // RotationSpeed of 15 ties the Cannon's as the highest in the table.
                        SpellKind = SpellKind.GiantAntPoison,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 40,
                        CooldownDelay = 2f,
                        AttackRange = 0.2f,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.1f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.ScorpionSmall,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(50, 0, 0, 0),
                ResearchCost = new GameResources(50, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 200f,
                    AutoHealSpeed = 13.5f,
                    AutoHealDelay = 2f,
                    Armor = 0f,
                    Mass = 200f,
                    PunchResistance = 0,
                    RotationSpeed = 6,
                    Speed = 2f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.PoisonBlood,
                    MinZ = 2.7f,
                    MaxZ = 2.8f,
                    HalfWidth = 0.9f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 0.75f,
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10f,
                    AggroRangeBack = 5,
                    VisionRange = 7,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // ScorpionSmall halves Scorpion's damage on both real attacks (40 against
                        // 80) and cuts MaxHP from 450 to 200, keeps AutoHealSpeed 13.5, and sets
                        // EffectDuration 5 on its poison where Scorpion's has 4. Its EmptySpell is
                        // Ranged with AttackRange 0, whereas Scorpion's EmptySpell is Melee. MinZ
                        // and MaxZ of 2.7 and 2.8 and HealthBarSizeScale 0.75 match
                        // GiantAntSmall's.
                        SpellKind = SpellKind.GiantAntPoison,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 40,
                        CooldownDelay = 2f,
                        AttackRange = 0,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground | UnitCategory.Biological },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 40,
                        CooldownDelay = 2f,
                        AttackRange = 0.2f,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        ExcludeCategory = new List<UnitCategory>{ UnitCategory.Biological },
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0.5f,
                        CooldownDelay = 9999999,
                        AttackRange = 0f,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.ScorpionBoss,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(50, 0, 0, 0),
                ResearchCost = new GameResources(50, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 4500f,
                    AutoHealSpeed = 13.5f,
                    AutoHealDelay = 2f,
                    Armor = 0f,
                    Mass = 2000f,
                    PunchResistance = 0,
                    RotationSpeed = 10,
                    Speed = 3f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.PoisonBlood,
                    MinZ = -1,
                    MaxZ = -1,
                    HalfWidth = 2.75f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 1.25f,
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10f,
                    AggroRangeBack = 5,
                    VisionRange = 7,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // ScorpionBoss scales Scorpion up tenfold on MaxHP (4500 against 450) and
                        // damage (800 against 80 on both real attacks), with Mass 2000, HalfWidth
                        // 2.75 and RotationSpeed 10, while keeping AutoHealSpeed 13.5 and Armor 0.
                        // Only the poison carries a DamageKoef, 0.5 for Hero. The
                        // DefaultMeleeAttack below, also 800, has none, and its ExcludeCategory
                        // lists Biological, a category that every Hero entry in this table also
                        // carries.
                        SpellKind = SpellKind.GiantAntPoison,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 800,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Hero, 0.5f },
                        },
                        CooldownDelay = 2f,
                        AttackRange = 0,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground | UnitCategory.Biological },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90f,
                        AttackDamage = 800,
                        CooldownDelay = 2f,
                        AttackRange = 0.2f,
                        EffectDuration = 5,
                        EffectPower = 50,
                        CastTime = 0.5f,
                        GlobalCooldown = 0f,
                        ColldownGroup = SpellCooldownGroup.AntAttack,
                        ExcludeCategory = new List<UnitCategory>{ UnitCategory.Biological },
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0.5f,
                        CooldownDelay = 9999999,
                        AttackRange = 0f,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.MastadontSmall,

                BuyCost = new GameResources(),
                ResearchCost = new GameResources(),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 750f,
                    Armor = 10f,
                    Mass = 500f,
                    PunchResistance = 1f,
                    RotationSpeed = 10,
                    Speed = 2f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 0.65f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 0.75f,
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 6,
                    VisionRange = 8,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // MastadontSmall sets BuyCost and ResearchCost to new GameResources() and
                        // an empty Requirements. Its Charge matches Mastadont's but adds a
                        // ResearchCost of (20, 120, 0, 0), the only spell ResearchCost in the
                        // table with non-zero values. Its BearAttack does 100 damage with
                        // PunchSpeed 1, CooldownDelay 0.5 and range 0, against Mastadont's 200,
                        // 13, 1.6 and 0.25. MaxHP 750 and HalfWidth 0.65 compare with Mastadont's
                        // 2000 and 1.5.
                        SpellKind = SpellKind.Charge,
                        SpellRange = SpellRange.Melee,
                        ShowInUI = true,
                        CanWalkAndCast = true,
                        DefaultAttack = false,
                        MaxFireAngle = 360f,
                        ResearchCost = new GameResources(20, 120, 0, 0),
                        AttackRange = 5,
                        CooldownDelay = 10,
                        EffectPower = 2.5f,
                        CastTime = 0,
                        Duration = 4,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.BearAttack,
                        SpellRange = SpellRange.Melee,
                        CanWalkAndCast = true,
                        ShowInUI = true,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        AttackDamage = 100,
                        PunchOffset = new Vector3(0, -2f, 2f),
                        PunchSpeed = 1,
                        AttackRange = 0f,
                        CooldownDelay = 0.5f,
                        CastTime = 0.5f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.MastadontBoss,
                BuildCooldown = 15,
                BuildTime = 0,
                BuyCost = new GameResources(1000, 250, 0, 0),
                ResearchCost = new GameResources(1000, 250, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.GiantAnt, 1), new MonsterRequirement(MonsterKind.ElfArcher, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 10000f,
                    AutoHealSpeed = 45f,
                    AutoHealDelay = 2f,
                    Armor = 50,
                    Mass = 2500,
                    PunchResistance = 1f,
                    RotationSpeed = 10,
                    Speed = 2f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Flying | UnitCategory.Biological | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    HalfWidth = 2.5f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 1.5f,
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 6,
                    VisionRange = 8,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // MastadontBoss has the highest first cost value in the table (1000,
                        // against the 500 of Dragon and Ufo) and needs a GiantAnt and an
                        // ElfArcher. MaxHP 10000 is five times Mastadont's 2000, and its Armor of
                        // 50 ties SteamTankBoss for the highest. BearAttack deals 1000 with a 0.5
                        // DamageKoef for Hero, PunchSpeed 20, range 0.5 and CooldownDelay 1.5; its
                        // Charge uses EffectPower 2 against Mastadont's 2.5. Category adds Flying
                        // and Massive to Mastadont's.
                        SpellKind = SpellKind.Charge,
                        SpellRange = SpellRange.Melee,
                        ShowInUI = true,
                        CanWalkAndCast = true,
                        DefaultAttack = false,
                        MaxFireAngle = 360f,
                        AttackRange = 5,
                        CooldownDelay = 10,
                        EffectPower = 2,
                        CastTime = 0,
                        Duration = 4,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.BearAttack,
                        SpellRange = SpellRange.Melee,
                        CanWalkAndCast = true,
                        ShowInUI = true,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        AttackDamage = 1000,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Hero, 0.5f },
                        },
                        PunchOffset = new Vector3(0, -2f, 2f),
                        PunchSpeed = 20,
                        AttackRange = 0.5f,
                        CooldownDelay = 1.5f,
                        GlobalCooldown = 0.5f,
                        CastTime = 0.5f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.ElfArcherBoss,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(80, 0, 0, 0),
                ResearchCost = new GameResources(80, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 700f,
                    AutoHealSpeed = 10.5f,
                    AutoHealDelay = 2f,
                    Armor = 5f,
                    Mass = 250f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 2.5f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 1f,
                    MaxZ = 1.5f,
                    HalfWidth = 0.6f,
                    HealthBarOffset = new Vector3(0, 2.1f, 0),
                    HealthBarSizeScale = 1.25f,
                    AggroTime = 0.5f,
                    AggroMemory = 2f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 7,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // ElfArcherBoss keeps ElfArcher's cost of 80, its lack of prerequisites
                        // and its AutoHealSpeed 10.5, but doubles MaxHP to 700 and ArcherAttack
                        // damage to 180, raises Speed from 2 to 2.5 and HalfWidth from 0.175 to
                        // 0.6, and uses MinZ 1 and MaxZ 1.5 instead of 2 and 2.5.
                        // HealthBarSizeScale 1.25 is set here and not on ElfArcher, under
                        // Race.Neutral rather than Race.Nature.
                        SpellKind = SpellKind.ArcherAttack,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 45,
                        AttackDamage = 180,
                        CooldownDelay = 2.4f,
                        GlobalCooldown = 0.1f,
                        AttackRange = 7,
                        CastTime = 0.1f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground, UnitCategory.Flying },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.EagleSmall,
                BuildCooldown = 15,
                BuildTime = 0,
                BuyCost = new GameResources(150, 75, 0, 0),
                ResearchCost = new GameResources(150, 75, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Scorpion, 1), new MonsterRequirement(MonsterKind.ElfArcher, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 200f,
                    AutoHealSpeed = 15,
                    AutoHealDelay = 2f,
                    Armor = 0,
                    Mass = 500,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 3,
                    Race = Race.Neutral,
                    Category = UnitCategory.Flying | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 0.5f,
                    HealthBarOffset = new Vector3(0, 1.6f, 0),
                    HealthBarSizeScale = 0.75f,
                    AlignHorizontally = false,
                    AggroTime = 0.5f,
                    AggroMemory = 0.3f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 10,
                    VisionRange = 20,
                    PositionOffset = new Vector3(0, 3f, 0),
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // EagleSmall keeps Eagle's costs and Reqs but has MaxHP 200 against 500,
                        // HalfWidth 0.5 against 1, MinZ and MaxZ of 0, and HealthBarSizeScale
                        // 0.75. Its ChainLightning deals 75 with CooldownDelay 2.5 and sets no
                        // DamageKoef, so among the four ChainLightning entries only Eagle's names
                        // Massive. Its AirCrash death spell is the same 100 splash in radius 2
                        // that Eagle uses.
                        SpellKind = SpellKind.ChainLightning,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.AnyDamage,
                        AttackDamage = 75,
                        AttackRange = 8f,
                        CooldownDelay = 2.5f,
                        CastTime = 1,
                        AttackRange2 = 0.8f,
                        EffectDuration = 0.8f,
                        SplashMaxMonsterCount = 5,
                        Special1 = 0.8f,
                        SplashAttackRadius = 4,
                        IncludeCategory = new List<UnitCategory>{},
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 0,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.EagleBoss,
                BuildCooldown = 15,
                BuildTime = 0,
                BuyCost = new GameResources(150, 75, 0, 0),
                ResearchCost = new GameResources(150, 75, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Scorpion, 1), new MonsterRequirement(MonsterKind.ElfArcher, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 1000f,
                    AutoHealSpeed = 15,
                    AutoHealDelay = 2f,
                    Armor = 20,
                    Mass = 500,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 3,
                    Race = Race.Neutral,
                    Category = UnitCategory.Flying | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    HalfWidth = 1.25f,
                    HealthBarOffset = new Vector3(0, 1.6f, 0),
                    HealthBarSizeScale = 1.25f,
                    AlignHorizontally = false,
                    AggroTime = 0.5f,
                    AggroMemory = 0.3f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 10,
                    VisionRange = 20,
                    PositionOffset = new Vector3(0, 3f, 0),
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // EagleBoss doubles Eagle's MaxHP to 1000 and sets Armor 20 against
                        // Eagle's 0, with HalfWidth 1.25 and MinZ and MaxZ of -1.5. Its
                        // ChainLightning deals 200, twice Eagle's 100, at the same CooldownDelay
                        // 2.5 as EagleSmall, and like EagleSmall it has no Massive DamageKoef. The
                        // AirCrash death spell again deals 100 splash in radius 2 to Ground.
                        SpellKind = SpellKind.ChainLightning,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnEnemy,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.AnyDamage,
                        AttackDamage = 200,
                        AttackRange = 8f,
                        CooldownDelay = 2.5f,
                        CastTime = 1,
                        AttackRange2 = 0.8f,
                        EffectDuration = 0.8f,
                        SplashMaxMonsterCount = 5,
                        Special1 = 0.8f,
                        SplashAttackRadius = 4,
                        IncludeCategory = new List<UnitCategory>{},
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 0,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.EntSmall,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(300, 150, 0, 0),
                ResearchCost = new GameResources(300, 150, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Mastadont, 1), new MonsterRequirement(MonsterKind.Eagle, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 2000f,
                    AutoHealSpeed = 60f,
                    AutoHealDelay = 2f,
                    Armor = 10,
                    Mass = 1000,
                    PunchResistance = 3f,
                    RotationSpeed = 5,
                    Speed = 1f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Massive | UnitCategory.Armored | UnitCategory.Wooden,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.WoodSparks,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 1.15f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 0.75f,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 5,
                    VisionRange = 8,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // EntSmall halves Ent's MaxHP (2000 against 4000) and its splash damage
                        // (250 against 500), drops Flying from its Category while staying Wooden
                        // and Massive, and sets MinDamage -0.01 on its melee attack. Its
                        // ResearchTime of 20 is double Ent's 10, its Speed is 1 against 1.5, and
                        // its AutoHealSpeed is 60 against 105. CastTime 0.8 is shorter than Ent's
                        // 1.
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        ShowInUI = false,
                        DefaultAttack = true,
                        MaxFireAngle = 45,
                        MinDamage = -0.01f,
                        SplashAttackDamage = 250,
                        SplashMaxMonsterCount = 5,
                        SplashAttackRadius = 1,
                        PunchOffset = new Vector3(0, -2f, 2f),
                        PunchSpeed = 13,
                        AttackRange = 0f,
                        CooldownDelay = 2f,
                        CastTime = 0.8f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.EntBoss,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(300, 150, 0, 0),
                ResearchCost = new GameResources(300, 150, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.Mastadont, 1), new MonsterRequirement(MonsterKind.Eagle, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 20000f,
                    AutoHealSpeed = 120,
                    AutoHealDelay = 2f,
                    Armor = 40,
                    Mass = 4000,
                    PunchResistance = 3f,
                    RotationSpeed = 3,
                    Speed = 2f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Flying | UnitCategory.Biological | UnitCategory.Massive | UnitCategory.Armored | UnitCategory.Wooden,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.WoodSparks,
                    MinZ = -1.5f,
                    MaxZ = -1.5f,
                    HalfWidth = 1.6f,
                    HealthBarOffset = new Vector3(0, 1.5f, 0),
                    HealthBarSizeScale = 1.25f,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 5,
                    VisionRange = 8,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // EntBoss has the second-largest MaxHP here at 20000, behind
                        // SawMachineCrystal's 25000, with Armor 40, Mass 4000 and AutoHealSpeed
                        // 120. Its melee attack deals 1000 splash but in radius 0.5, half of Ent's
                        // 1, carries a 0.5 DamageKoef for Hero, and has AttackRange 0.5,
                        // PunchSpeed 17 and CooldownDelay 2.5. Like Ent, its Category combines
                        // Ground and Flying and includes Wooden.
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        SpellRange = SpellRange.Melee,
                        ShowInUI = false,
                        DefaultAttack = true,
                        MaxFireAngle = 45,
                        SplashAttackDamage = 1000,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Hero, 0.5f },
                        },
                        SplashMaxMonsterCount = 5,
                        SplashAttackRadius = 0.5f,
                        PunchOffset = new Vector3(0, -2f, 2f),
                        PunchSpeed = 17,
                        AttackRange = 0.5f,
                        CooldownDelay = 2.5f,
                        CastTime = 1f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.CannonSmall,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(300, 175, 0, 0),
                ResearchCost = new GameResources(300, 175, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.SawMachine, 1), new MonsterRequirement(MonsterKind.SteamoCopter, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 1000f,
                    Armor = 30f,
                    Mass = 2000f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 8,
                    Speed = 2.5f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, +2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.2f,
                    AggroMemory = 4f,
                    AggroRangeFront = 15,
                    AggroRangeBack = 4,
                    VisionRange = 20,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // CannonSmall keeps Cannon's costs and Reqs but lists two spells,
                        // CannonSiege and CannonShot, with no CannonUnsiege entry. Its CannonSiege
                        // has MinAttackRange 2 instead of 4 and does not set CanCancelCast or
                        // CanWalkAndCast. Its CannonShot narrows MaxFireAngle to 30 and
                        // AttackRange to 15 with 300 splash, against Cannon's 90, 16 and 750.
                        // Category drops Massive, RotationSpeed is 8 against 15, and MinZ and MaxZ
                        // are 0.
                        SpellKind = SpellKind.CannonSiege,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        CastTime = 2,
                        CooldownDelay = 2,
                        AttackRange = 15f,
                        MinAttackRange = 2,
                        GlobalCooldown = 1,
                        Special1 = 7,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.CannonShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 30,
                        CastTime = 0.8f,
                        CooldownDelay = 3,
                        AttackRange = 15,
                        MinAttackRange = 4,
                        SplashAttackDamage = 300,
                        SplashAttackRadius = 5,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 1,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.CannonBoss,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(300, 175, 0, 0),
                ResearchCost = new GameResources(300, 175, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.SawMachine, 1), new MonsterRequirement(MonsterKind.SteamoCopter, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 1000f,
                    Armor = 30f,
                    Mass = 2000f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 8,
                    Speed = 2.5f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1.8f,
                    MaxZ = -1.8f,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, +2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.2f,
                    AggroMemory = 4f,
                    AggroRangeFront = 15,
                    AggroRangeBack = 4,
                    VisionRange = 20,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // CannonBoss matches CannonSmall's spells and stats except that it keeps
                        // Massive in its Category, uses MinZ and MaxZ of -1.8, and its CannonShot
                        // deals 750 splash with a 0.5 DamageKoef for Hero. Its MaxHP of 1000 and
                        // Armor of 30 are the same as both Cannon's and CannonSmall's, so the boss
                        // differs from them in its shot rather than in its durability.
                        SpellKind = SpellKind.CannonSiege,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        CastTime = 2,
                        CooldownDelay = 2,
                        AttackRange = 15f,
                        MinAttackRange = 2,
                        GlobalCooldown = 1,
                        Special1 = 7,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.CannonShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 30,
                        CastTime = 0.8f,
                        CooldownDelay = 3,
                        AttackRange = 15,
                        MinAttackRange = 4,
                        SplashAttackDamage = 750,
                        SplashAttackRadius = 5,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 1,
                        DamageKoef = new DamageBonus{ { UnitCategory.Hero, 0.5f } },
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SawMachineBoss,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(150, 50, 0, 0),
                ResearchCost = new GameResources(150, 50, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.RevoGirl, 1), new MonsterRequirement(MonsterKind.Hammer, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 15,
                    MaxHP = 10000f,
                    Armor = 20f,
                    Mass = 1000f,
                    PunchResistance = 15f,
                    RotationSpeed = 10,
                    Speed = 3,
                    Race = Race.Neutral,
                    Category =  UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 4,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultMeleeAttack
                    {
                        // SawMachineBoss's DefaultMeleeAttack deals 500 with the Wooden entry of
                        // 2, and CooldownDelay and CastTime are 0.5 each. Per unit of
                        // CooldownDelay that is 500 / 0.5 = 1000 against SawMachine's 200 / 1 =
                        // 200, five times as much. MaxHP is 10000 against 1500, and Massive is
                        // added to its Category. Its Destruction death spell sets no splash
                        // values, unlike the 100 in radius 2 used by SawMachine and
                        // SawMachineSmall.
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        AttackDamage = 500f,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Wooden, 2 },
                        },
                        CooldownDelay = 0.5f,
                        CastTime = 0.5f,
                        GlobalCooldown = 0,
                        AttackRange = 0f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SawMachineSmall,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(150, 50, 0, 0),
                ResearchCost = new GameResources(150, 50, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.RevoGirl, 1), new MonsterRequirement(MonsterKind.Hammer, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 15,
                    MaxHP = 1500f,
                    Armor = 20f,
                    Mass = 1000f,
                    PunchResistance = 15f,
                    RotationSpeed = 5,
                    Speed = 3,
                    Race = Race.Neutral,
                    Category =  UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 4,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultMeleeAttack
                    {
                        // SawMachineSmall repeats SawMachine's entry, spell and death spell
                        // included, apart from its kind, Race.Neutral and having no
                        // InitialPollSize. Balance edits to SawMachine are not picked up here and
                        // have to be copied by hand, as the two entries share no object.
                        SpellKind = SpellKind.DefaultMeleeAttack,
                        AttackDamage = 200f,
                        DamageKoef = new DamageBonus
                        {
                            { UnitCategory.Wooden, 2 },
                        },
                        CooldownDelay = 1f,
                        CastTime = 1,
                        GlobalCooldown = 0,
                        AttackRange = 0f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SawMachineCrystal,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(150, 50, 0, 0),
                ResearchCost = new GameResources(150, 50, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.RevoGirl, 1), new MonsterRequirement(MonsterKind.Hammer, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 15,
                    MaxHP = 25000f,
                    Armor = 20f,
                    Mass = 1000f,
                    PunchResistance = 15f,
                    RotationSpeed = 10,
                    Speed = 3,
                    Race = Race.Neutral,
                    Category =  UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = 0,
                    MaxZ = 0,
                    HalfWidth = 1.5f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 4,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultRangedAttack
                    {
                        // SawMachineCrystal keeps SawMachine's costs and Reqs but has the largest
                        // MaxHP in the table (25000), Massive in its Category and RotationSpeed
                        // 10. Its attack is a DefaultRangedAttack with RevoGirl's numbers (70
                        // damage, range 7, CooldownDelay 1.8, GlobalCooldown 0.6) and CastTime
                        // 0.2, instead of a saw. Its Destruction death spell, like
                        // SawMachineBoss's, sets no splash values.
                        SpellKind = SpellKind.DefaultRangedAttack,
                        AttackDamage = 70,
                        AttackRange = 7f,
                        CooldownDelay = 1.8f,
                        CastTime = 0.2f,
                        GlobalCooldown = 0.6f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying, UnitCategory.Ground},
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SteamTankSmall,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(250, 200, 0, 0),
                ResearchCost = new GameResources(250, 200, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.SawMachine, 1), new MonsterRequirement(MonsterKind.SteamoCopter, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 40,
                    MaxHP = 1000f,
                    Armor = 20f,
                    Mass = 1000f,
                    PunchResistance = 1.2f,
                    RotationSpeed = 5,
                    Speed = 2.5f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1f,
                    MaxZ = -1,
                    HalfWidth = 1.25f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 4,
                    AggroRangeFront = 10,
                    VisionRange = 10,
                    MaxEnergy = 100f,
                    InitialEnergy = 10,
                    EnergyRegenSpeed = 3,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // SteamTankSmall keeps SteamTank's costs, Reqs and energy numbers (100
                        // max, 10 initial, regen 3) but has MaxHP 1000 against 2500, Armor 20
                        // against 40, and ResearchTime 40, double SteamTank's 20. Its TankShot
                        // uses CastTime 0.8, CooldownDelay 2.2 and 200 splash against 0.5, 2.5 and
                        // 400; WaveOfSteam keeps SteamTank's numbers; the EmptySpell adds
                        // MinAttackRange 2, matching TankShot's.
                        SpellKind = SpellKind.TankShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.AnyDamage,
                        DefaultAttack = false,
                        MaxFireAngle = 15,
                        CastTime = 0.8f,
                        CooldownDelay = 2.2f,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackDamage = 200,
                        SplashAttackRadius = 3,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.WaveOfSteam,
                        CastCost = new GameResources { { ResourceType.Energy, 20 } },
                        SpellRange = SpellRange.Ranged,
                        RangeKind = RangeKind.Border,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Steam,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 360,
                        Duration = 0.5f,
                        CastTime = 0.3f,
                        CooldownDelay = 2,
                        AttackRange = 3,
                        AttackDamage = 0,
                        SplashAttackRadius = 4,
                        SplashAttackDamage = 1000,
                        MinSplashDamage = 500,
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0,
                        CooldownDelay = 9999999,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackRadius = 0,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SteamTankBoss,
                BuildCooldown = 25f,
                BuildTime = 0f,
                BuyCost = new GameResources(250, 200, 0, 0),
                ResearchCost = new GameResources(250, 200, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.SawMachine, 1), new MonsterRequirement(MonsterKind.SteamoCopter, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 20,
                    MaxHP = 10000f,
                    Armor = 50f,
                    Mass = 10000f,
                    PunchResistance = 1.2f,
                    RotationSpeed = 5,
                    Speed = 2.5f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Mechanical | UnitCategory.Massive | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1f,
                    MaxZ = -1,
                    HalfWidth = 1.25f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeBack = 4,
                    AggroRangeFront = 10,
                    VisionRange = 10,
                    MaxEnergy = 100f,
                    InitialEnergy = 10,
                    EnergyRegenSpeed = 3,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // SteamTankBoss has MaxHP 10000, Armor 50, and Mass 10000, ten times
                        // SteamTank's 1000. Its TankShot deals 500 splash with CastTime 0.8 and
                        // CooldownDelay 2.2, and its WaveOfSteam adds a 0.5 DamageKoef for Hero to
                        // the 1000 splash and MinSplashDamage 500 that it shares with SteamTank.
                        // The EmptySpell, like SteamTankSmall's, sets MinAttackRange 2.
                        SpellKind = SpellKind.TankShot,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Barrel,
                        DamageEffects = DamageEffect.AnyDamage,
                        DefaultAttack = false,
                        MaxFireAngle = 15,
                        CastTime = 0.8f,
                        CooldownDelay = 2.2f,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackDamage = 500,
                        SplashAttackRadius = 3,
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -3, 0),
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.WaveOfSteam,
                        CastCost = new GameResources { { ResourceType.Energy, 20 } },
                        SpellRange = SpellRange.Ranged,
                        RangeKind = RangeKind.Border,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        ColldownGroup = SpellCooldownGroup.Steam,
                        DamageEffects = DamageEffect.None,
                        DefaultAttack = false,
                        MaxFireAngle = 360,
                        Duration = 0.5f,
                        CastTime = 0.3f,
                        CooldownDelay = 2,
                        AttackRange = 3,
                        AttackDamage = 0,
                        SplashAttackRadius = 4,
                        SplashAttackDamage = 1000,
                        DamageKoef = new DamageBonus{ { UnitCategory.Hero, 0.5f } },
                        MinSplashDamage = 500,
                        GlobalCooldown = 0.5f,
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.EmptySpell,
                        SpellRange = SpellRange.Ranged,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Ground },
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.None,
                        CastTime = 0,
                        CooldownDelay = 9999999,
                        AttackRange = 7,
                        MinAttackRange = 2,
                        SplashAttackRadius = 0,
                        AttackDamage = 0,
                        SplashAttackDamage = 0,
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.Destruction,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 2,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.RevoGirlSmall,

                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(60, 0, 0, 0),
                ResearchCost = new GameResources(60, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 250f,
                    Armor = 0f,
                    Mass = 150,
                    PunchResistance = 0.5f,
                    RotationSpeed = 5,
                    Speed = 2,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 3f,
                    MaxZ = 3f,
                    HalfWidth = 0.175f,
                    HealthBarOffset = new Vector3(0, 2.1f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 7,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellsSetup.DefaultRangedAttack
                    {
                        // RevoGirlSmall keeps RevoGirl's cost of 60, MaxHP 250, speed and aggro
                        // numbers under Race.Neutral, with MinZ and MaxZ both 3 instead of 2 and
                        // 2.5, no InitialPollSize, and its attack's CastTime 0.2 instead of 0.1.
                        SpellKind = SpellKind.DefaultRangedAttack,
                        AttackDamage = 70,
                        AttackRange = 7f,
                        CooldownDelay = 1.8f,
                        CastTime = 0.2f,
                        GlobalCooldown = 0.6f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying, UnitCategory.Ground},
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.SteamoCopterBoss,
                BuildCooldown = 15f,
                BuildTime = 0f,
                BuyCost = new GameResources(175, 100, 0, 0),
                ResearchCost = new GameResources(175, 100, 0, 0),
                Reqs = new Requirements{ new MonsterRequirement(MonsterKind.RevoGirl, 1), new MonsterRequirement(MonsterKind.Hammer, 1)},
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 15,
                    MaxHP = 3000f,
                    Armor = 10f,
                    Mass = 1000f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 4,
                    Speed = 6,
                    Race = Race.Neutral,
                    Category = UnitCategory.Flying | UnitCategory.Mechanical | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    MinZ = -1,
                    MaxZ = -1,
                    HalfWidth = 1.4f,
                    HealthBarOffset = new Vector3(0, -0.4f, 0),
                    PositionOffset = new Vector3(0, 3f, 0),
                    AlignHorizontally = true,
                    AggroTime = 0.2f,
                    AggroMemory = 4f,
                    AggroRangeFront = 12,
                    AggroRangeBack = 8,
                    VisionRange = 15,
                    MaxAmmo = 1,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // SteamoCopterBoss keeps SteamoCopter's costs, Reqs, MaxAmmo 1 and
                        // movement numbers but has MaxHP 3000, four times the 750. CopterShot
                        // deals 200 against 100, and DropTheBomb deals 1000 splash, double
                        // SteamoCopter's 500, with a 0.5 DamageKoef for Hero. The bomb's AmmoCount
                        // 1, CooldownDelay 0, radius 4 and cap of 5 monsters stay as in
                        // SteamoCopter.
                        SpellKind = SpellKind.CopterShot,
                        SpellRange = SpellRange.Ranged,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.AnyDamage,
                        ResearchCost = new GameResources(0, 0, 0, 0),
                        AttackDamage = 200,
                        CooldownDelay = 1.5f,
                        AttackRange = 8f,
                        CastTime = 0.5f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying },
                    },

                    new SpellConfig
                    {
                        DisableAggro = true,
                        SpellKind = SpellKind.DropTheBomb,
                        SpellRange = SpellRange.Ranged,
                        RangeKind = RangeKind.Center,
                        ShowInUI = true,
                        DefaultAttack = false,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.AnyDamage,
                        UsePrediction = true,
                        CastTime = 0,
                        CooldownDelay = 0,
                        AttackRange = 1.5f,
                        AttackRange2 = 1.5f,
                        SplashAttackRadius = 4,
                        AttackDamage = 0,
                        SplashAttackDamage = 1000,
                        DamageKoef = new DamageBonus{ { UnitCategory.Hero, 0.5f } },
                        SplashMaxMonsterCount = 5,
                        PunchSpeed = 16,
                        PunchOffset = new Vector3(0, -1, 0),
                        GlobalCooldown = 0.5f,
                        AmmoCount = 1,
                        MinDamage = 0f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
                DeathSpell = new SpellConfig
                {
                    SpellKind = SpellKind.AirCrash,
                    AttackDamage = 0,
                    SplashAttackDamage = 100,
                    SplashAttackRadius = 2,
                    CastTime = 0,
                    IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.HammerBoss,
                BuildCooldown = 5f,
                BuildTime = 0f,
                BuyCost = new GameResources(80, 0, 0, 0),
                ResearchCost = new GameResources(80, 0, 0, 0),
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    ResearchTime = 10,
                    MaxHP = 1500f,
                    Armor = 10f,
                    Mass = 250f,
                    PunchResistance = 0.5f,
                    RotationSpeed = 7,
                    Speed = 2.5f,
                    Race = Race.Neutral,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Armored,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    MinZ = 2f,
                    MaxZ = 2.5f,
                    HalfWidth = 0.75f,
                    HealthBarOffset = new Vector3(0, 2.125f, 0),
                    AggroTime = 0.5f,
                    AggroMemory = 4f,
                    AggroRangeFront = 10,
                    AggroRangeBack = 7,
                    VisionRange = 10,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // HammerBoss has no prerequisites and Hammer's cost of 80, MaxHP 1500 (2.5
                        // times Hammer's 600) and HalfWidth 0.75 against 0.225, under
                        // Race.Neutral. Its FuriousHit is Hammer's spell with damage doubled to
                        // 200, keeping the Hand2 group, range 0.5 and CooldownDelay 1.5.
                        SpellKind = SpellKind.FuriousHit,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 90,
                        DamageEffects = DamageEffect.AnyBulletDamage,
                        ColldownGroup = SpellCooldownGroup.Hand2,
                        ResearchCost = new GameResources(0, 0, 0, 0),
                        AttackDamage = 200,
                        CooldownDelay = 1.5f,
                        AttackRange = 0.5f,
                        CastTime = 0.5f,
                        PunchSpeed = 13,
                        PunchOffset = new Vector3(0, -2f, -1f),
                        GlobalCooldown = 0.8f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Atara,
                MaxLevel = 85,
                BuildTime = 0f,
                BuildCooldown = 5f,
                Reqs = new Requirements(),
                UnitConfig = new UnitConfig
                {
                    RotationSpeed = 13,
                    Speed = 4.75f,
                    VisionRange = 14,
                    MinZ = 1.5f,
                    MaxZ = 1.5f,
                    Race = Race.Nature,
                    Mass = 300f,
                    MaxHP = 1000f,
                    AutoHealSpeed = new lfloat(30, 1),
                    AutoHealDelay = 0.2f,
                    HealthBarOffset = new Vector3(0, 2.3f, 0),
                    HealthBarSizeScale = 1.25f,
                    Category = UnitCategory.Ground | UnitCategory.Biological | UnitCategory.Armored | UnitCategory.Hero,
                    DamageEffects = DamageEffect.Blood | DamageEffect.StealUnitEffect,
                    Armor = 20,
                    PunchResistance = 99999,
                    HalfWidth = 0.25f,
                    AggroRangeFront = 15,
                    AggroRangeBack = 15,
                    MaxEnergy = 100f,
                    InitialEnergy = 100,
                    EnergyRegenSpeed = 10,
                    EnergyRegenDelay = 0.25f,
                    EnergyMult = 1f,
                    EnergyMaxMult = 2.5f,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Atara is a Nature hero like Elf, with the same MaxLevel 85, speed, MaxHP
                        // and lfloat-built AutoHealSpeed, but AutoHealDelay 0.2 against Elf's 2
                        // and a full pool at start (InitialEnergy 100 of MaxEnergy 100). DruidHeal
                        // here is a default with CooldownDelay and GlobalCooldown of 0.01, 35
                        // Energy per cast and AttackDamage 100; it cannot be cancelled but can be
                        // cast while walking. The starting pool covers two casts (70) with 30
                        // left. Its IncludeCategory is the combined value Biological | Hero, and
                        // Healing costs 50 Energy.
                        SpellKind = SpellKind.DruidHeal,
                        SpellRange = SpellRange.Ranged,
                        Kind = SpellTarget.OnFriend,
                        DefaultAttack = true,
                        CanCancelCast = false,
                        CanWalkAndCast = true,
                        MaxFireAngle = 360,
                        FriendlyFire = true,
                        CastCost = new GameResources { { ResourceType.Energy, 35 } },
                        AttackDamage = 100f,
                        EffectPower = 300,
                        EffectDuration = 3,
                        CooldownDelay = 0.01f,
                        CastTime = 1,
                        GlobalCooldown = 0.01f,
                        AttackRange = 9,
                        SplashMaxMonsterCount = 5,
                        IncludeCategory = new List<UnitCategory> { UnitCategory.Biological | UnitCategory.Hero },
                    },

                    new SpellConfig
                    {
                        SpellKind = SpellKind.Healing,
                        SpellRange = SpellRange.Ranged,
                        ShowInUI = false,
                        CanCancelCast = false,
                        CanWalkAndCast = true,
                        Kind = SpellTarget.OnFriend,
                        DefaultAttack = false,
                        MaxFireAngle = 90,
                        CastCost = new GameResources { { ResourceType.Energy, 50 } },
                        AttackDamage = 250,
                        CooldownDelay = 0.01f,
                        Duration = 0.5f,
                        CastTime = 1,
                        EffectDuration = 3,
                        EffectPower = 500,
                        AttackRange = 0,
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.LightningBall,

                UnitConfig = new UnitConfig
                {
                    Race = Race.Effects,
                    Mass = 10000f,
                    MinZ = 1f,
                    MaxZ = 1.5f,
                    AggroTime = 0.5f,
                    AggroMemory = 0f,
                    AggroRangeFront = 1.5f,
                    AggroRangeBack = 0f,
                    PositionOffset = new Vector3(0, 4f, 0),
                    MaxHP = 10000f,
                    HealthBarOffset = new Vector3(0, 2f, 0),
                    Category = UnitCategory.Invul,
                    DamageEffects = DamageEffect.None,
                    HalfWidth = 0.5f,
                    Speed = 3.5f,
                    VisionRange = 15,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // LightningBall is a Race.Effects entry whose Category is only Invul, with
                        // MaxHP 10000 and Mass 10000. BallLightningShot is a default castable
                        // while walking in any direction (360), dealing 200 at range 2.5 every
                        // 0.75 with no cast time and EffectDuration 3.2, against Flying and
                        // Ground. AggroMemory and AggroRangeBack are 0 and AggroRangeFront is 1.5,
                        // the smallest aggro numbers that any entry here sets.
                        SpellKind = SpellKind.BallLightningShot,
                        SpellRange = SpellRange.Ranged,
                        CanWalkAndCast = true,
                        DefaultAttack = true,
                        MaxFireAngle = 360,
                        DamageEffects = DamageEffect.AnyDamage,
                        AttackDamage = 200,
                        CooldownDelay = 0.75f,
                        AttackRange = 2.5f,
                        CastTime = 0,
                        EffectDuration = 3.2f,
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Flying, UnitCategory.Ground },
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.Tornado,

                UnitConfig = new UnitConfig
                {
                    Race = Race.Effects,
                    Mass = 10000f,
                    MinZ = 1f,
                    MaxZ = 1.5f,
                    MaxHP = 10000f,
                    Category = UnitCategory.Invul,
                    DamageEffects = DamageEffect.None,
                    HalfWidth = 1.5f,
                    Speed = 2f,
                    VisionRange = 10,
                    IgnoreTeleports = true,
                },
                SpellConfig = new List<SpellConfig>
                {
                    new SpellConfig
                    {
                        // Tornado, also Invul under Race.Effects, sets IgnoreTeleports.
                        // TornadoAttack has FriendlyFire, CooldownDelay 0.05, the lowest non-zero
                        // CooldownDelay after Atara's 0.01, Duration 7 and 200 damage, and it
                        // excludes Hero, Massive and Building while including Ground and Flying.
                        // The RootTrap, WallPlant and EnergyWall entries after it carry no
                        // SpellConfig; they share Speed 0, VisionRange 0, IgnoreTeleports and Mass
                        // 10000, and WallPlant and EnergyWall both have MaxHP 15000.
                        SpellKind = SpellKind.TornadoAttack,
                        CanWalkAndCast = true,
                        SpellRange = SpellRange.Melee,
                        DefaultAttack = true,
                        MaxFireAngle = 180,
                        DamageEffects = DamageEffect.AnyBulletDamage,
                        FriendlyFire = true,
                        CastTime = 0f,
                        CooldownDelay = 0.05f,
                        Duration = 7f,
                        AttackDamage = 200,
                        AttackRange = 0.1f,
                        GlobalCooldown = 0,
                        ExcludeCategory = new List<UnitCategory>{ UnitCategory.Hero, UnitCategory.Massive, UnitCategory.Building, },
                        IncludeCategory = new List<UnitCategory>{ UnitCategory.Ground, UnitCategory.Flying},
                    },
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.RootTrap,
                UnitConfig = new UnitConfig
                {
                    Race = Race.Nature,
                    Mass = 10000f,
                    MinZ = 2f,
                    MaxZ = 2f,
                    MaxHP = 200f,
                    Category = UnitCategory.Ground,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.WoodSparks,
                    HalfWidth = 0.5f,
                    Speed = 0f,
                    VisionRange = 0f,
                    IgnoreTeleports = true,
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.WallPlant,

                UnitConfig = new UnitConfig
                {
                    Race = Race.Neutral,
                    Mass = 10000f,
                    PunchResistance = 10000,
                    MinZ = 0f,
                    MaxZ = 0f,
                    MaxHP = 15000f,
                    HealthBarOffset = new Vector3(0, 3f, -2),
                    HealthBarSizeScale = 2,
                    Category = UnitCategory.Ground | UnitCategory.Massive,
                    DamageEffects = DamageEffect.StealUnitEffect | DamageEffect.WoodSparks,
                    HalfWidth = 1.5f,
                    Speed = 0f,
                    VisionRange = 0f,
                    IgnoreTeleports = true,
                },
            },

            new MonsterConfig
            {
                MonsterKind = MonsterKind.EnergyWall,

                UnitConfig = new UnitConfig
                {
                    Race = Race.Effects,
                    Mass = 10000f,
                    PunchResistance = 10000,
                    MinZ = 0f,
                    MaxZ = 0f,
                    MaxHP = 15000f,
                    HealthBarOffset = new Vector3(0, 3f, -2),
                    HealthBarSizeScale = 2,
                    Category = UnitCategory.Ground,
                    DamageEffects = DamageEffect.Sparks | DamageEffect.StealUnitEffect,
                    HalfWidth = 1.5f,
                    Speed = 0f,
                    VisionRange = 0f,
                    IgnoreTeleports = true,
                },
            },
        };

        // The index is created only after the whole list above exists and is filled before the
        // constructor returns. The runtime completes a static constructor before any static method
        // body of the class runs, so no lookup can observe a partly filled Monsters.
        Monsters = new Dictionary<MonsterKind, MonsterConfig>();
        // Walks the list in declaration order; each kind in the list appears once, so the order
        // does not change what any key maps to.
        foreach (var monsterConfig in MonsterList)
        {
            // Dictionary.Add throws ArgumentException when the key is already present, so a second
            // entry for the same kind would stop the constructor. An exception escaping a static
            // constructor reaches the caller as TypeInitializationException, and later uses of the
            // class fail the same way for the rest of the run.
            Monsters.Add(monsterConfig.MonsterKind, monsterConfig);
        }
    }

    /// <summary>
    /// Returns the level config for a kind and level under the session player's current difficulty,
    /// building it on the first request and returning the stored one afterwards. Example: the first
    /// call with Hammer and level 3 while the difficulty is D creates MonsterLevels[D], then
    /// MonsterLevels[D][Hammer], then stores the result of building level 3 from Hammer's base
    /// config under key 3. A second call with the same arguments at difficulty D skips all three
    /// branches and returns that stored entry; at another difficulty it is built again.
    /// </summary>
    public static MonsterLevelConfig GetMonsterLevelConfig(MonsterKind monsterKind, int level)
    {
        // The outer key is whatever difficulty the session player has at the moment of the call;
        // callers do not pass it in, so identical arguments can yield different cached entries
        // after the difficulty changes. ContainsKey comes before Add because Dictionary.Add throws
        // on an existing key.
        if (!MonsterLevels.ContainsKey(Session.sessionPlayer.DifficultyLevel))
        {
            // First request under this difficulty: an empty per-kind map is created and stored,
            // and later calls at this difficulty reuse it.
            MonsterLevels.Add(Session.sessionPlayer.DifficultyLevel, new Dictionary<MonsterKind, Dictionary<int, MonsterLevelConfig>>());
        }

        // Holds a reference to the stored inner map; Dictionary is a reference type, so the Adds
        // below go into the cache itself rather than into a copy.
        var currentDifficultyMonsterPairs = MonsterLevels[Session.sessionPlayer.DifficultyLevel];

        // Second level of the cache: whether this kind has been requested before under the current
        // difficulty.
        if (!currentDifficultyMonsterPairs.ContainsKey(monsterKind))
        {
            // First request for this kind at this difficulty: an empty level map is stored. It
            // stays in place even if the build below throws, so a failed build leaves an empty map
            // for this kind.
            currentDifficultyMonsterPairs.Add(monsterKind, new Dictionary<int, MonsterLevelConfig>());
        }

        // Any int is accepted as a level key, including 0 or a negative number; nothing here
        // checks it against GetMaxLevel, so whatever MakeLevel returns for that level is what gets
        // cached.
        if (!currentDifficultyMonsterPairs[monsterKind].ContainsKey(level))
        {
            // Built from the shared base config; the difficulty is not passed to
            // MakeUniqueMonsterLevelConfig and only decides which cache holds the result. For a
            // kind absent from Monsters, GetOriginalMonsterConfig logs and returns null and the
            // MakeLevel call on it throws NullReferenceException, so nothing is stored for that
            // level and the next call for it tries again.
            currentDifficultyMonsterPairs[monsterKind].Add(level, MakeUniqueMonsterLevelConfig(GetOriginalMonsterConfig(monsterKind), level));
        }

        // The same stored entry is handed back on every later call with this difficulty, kind and
        // level. Entries are never evicted, so the cache grows by one for each distinct
        // combination requested, and combinations stored under an earlier difficulty stay in
        // place.
        return currentDifficultyMonsterPairs[monsterKind][level];
    }

    /// <summary>
    /// Upgrade cost for a kind at a level, read from the level config rather than from the base
    /// config.
    /// </summary>
    public static int GetMonsterUpgradeCost(MonsterKind monsterKind, int level)
    {
        // Goes through the cache, so repeated cost queries do not repeat MakeLevel, and the first
        // query for a combination also fills the cache that GetMonsterLevelConfig serves later.
        var config = GetMonsterLevelConfig(monsterKind, level);
        // The (int) cast is the one conversion applied to UpgradeCost. An absent kind never
        // reaches this line, because the lookup above throws first.
        return (int)config.UpgradeCost;
    }

    /// <summary>
    /// Returns the base definition object for a kind as built by the static constructor: the same
    /// instance on every call, and the same one GetMonsterConfig returns. A caller that changes it
    /// changes it for every later lookup and for every level config built after the change.
    /// </summary>
    public static MonsterConfig GetOriginalMonsterConfig(MonsterKind monsterKind)
    {
        // Out target for TryGetValue, which sets it to null when the kind is absent.
        MonsterConfig monsterConfig;

        // TryGetValue tests for the key and fetches the value in a single lookup.
        if (Monsters.TryGetValue(monsterKind, out monsterConfig))
        {
            // Found: the shared instance from Monsters, not a copy.
            return monsterConfig;
        }

        // Absent kind: an error line goes to Unity's log through Debug.LogError, which does not
        // throw; unlike GetMonsterConfig, there is no parameter to silence it.
        Debug.LogError(string.Format("Monsters setup has no monster {0}", monsterKind));
        // GetMonsterLevelConfig and OverrideAggroMemory use this result without a null check, so
        // for them an absent kind ends in NullReferenceException after this log line.
        return null;
    }

    /// <summary>
    /// Asks the given base config for its level through MakeLevel. It neither reads nor writes
    /// MonsterLevels, so a direct call bypasses the cache and does not affect what
    /// GetMonsterLevelConfig returns.
    /// </summary>
    public static MonsterLevelConfig MakeUniqueMonsterLevelConfig(MonsterConfig monsterConfig, int level)
    {
        // monsterConfig has to be non-null; a null throws NullReferenceException here.
        return monsterConfig.MakeLevel(level);
    }

    /// <summary>
    /// Builds a level config as if the kind's AggroMemory were value, without caching it and
    /// without leaving the change on the shared base config. Example: Eagle's base AggroMemory is
    /// 0.3; a call with Eagle, level 2 and value 5 sets the base to 5, builds level 2, puts 0.3
    /// back and returns the built config. value is an int, so only whole numbers can be set through
    /// this method, although base values such as 0.3 are fractional.
    /// </summary>
    public static MonsterLevelConfig OverrideAggroMemory(MonsterKind monsterKind, int level, int value)
    {
        // The shared base instance, so the edit below touches what every other lookup sees until
        // it is undone. An absent kind gives null here, and the next line then throws.
        var config = GetOriginalMonsterConfig(monsterKind);

        // The current value is saved so it can be put back once the build is done.
        var orig = config.UnitConfig.AggroMemory;
        // The override is written into the shared config so that the build on the next step starts
        // from it.
        config.UnitConfig.AggroMemory = value;

        // Built with the override in place. This bypasses MonsterLevels, so GetMonsterLevelConfig
        // never returns this result and keeps any entry it already had for the same kind and
        // level.
        var res = MakeUniqueMonsterLevelConfig(config, level);

        // Restores the saved value once the build has returned, so later readers of the shared
        // config, including cache builds in GetMonsterLevelConfig, see the original number. If
        // MakeLevel throws, this line is not reached and the shared config keeps value.
        config.UnitConfig.AggroMemory = orig;

        // Handed to the caller alone; nothing in this class keeps a reference to it.
        return res;
    }

    /// <summary>
    /// Max level for a kind, or 1 with a logged error when the kind is absent. Only the heroes set
    /// MaxLevel (85): Elf, AlienHero, AlienHeroEnemy, Atara, and SteamHero and SteamHeroEnemy
    /// through AbstractSteamHero; every other kind returns the MonsterConfig default.
    /// </summary>
    public static int GetMaxLevel(MonsterKind monsterKind)
    {
        // Out target for TryGetValue, set to null when the kind is absent.
        MonsterConfig monsterConfig;

        // Reads the base config, not a level config, so no cache entry is created by this call.
        if (Monsters.TryGetValue(monsterKind, out monsterConfig))
        {
            // Read from the shared config on each call, so a change to MaxLevel on the object
            // returned by GetMonsterConfig shows up here on the next call.
            return monsterConfig.MaxLevel;
        }

        // Logged before the fallback, so an unknown kind is visible in the log even though the
        // caller gets back a usable number.
        Debug.LogError(string.Format("Cannot find monster {0} max level", monsterKind));

        // The fallback of 1 gives callers a level bound instead of a null for an unknown kind.
        return 1;
    }

    /// <summary>
    /// Same lookup as GetOriginalMonsterConfig, returning the same shared instance, with assert
    /// choosing whether an absent kind is logged. Passing false turns it into a quiet existence
    /// test: the caller gets null and no error line appears.
    /// </summary>
    public static MonsterConfig GetMonsterConfig(MonsterKind monsterKind, bool assert = true)
    {
        // Out target for TryGetValue, set to null when the kind is absent.
        MonsterConfig monsterConfig;

        // One lookup that both tests for the kind and fetches its config.
        if (Monsters.TryGetValue(monsterKind, out monsterConfig))
        {
            // Found: the shared instance from Monsters, not a copy.
            return monsterConfig;
        }

        // assert only gates the log line; Debug.LogError does not throw or stop execution, so the
        // result is null either way.
        if (assert)
        {
            // The message wording differs from GetOriginalMonsterConfig's, so the log shows which
            // of the two lookups missed.
            Debug.LogError(string.Format("Cannot find monster {0} config", monsterKind));
        }

        // Null for any absent kind; callers have to check it before use, as the methods above that
        // dereference such a result throw.
        return null;
    }
}
