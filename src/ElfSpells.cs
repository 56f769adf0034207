/*
 * A static table of spell settings for the Nature faction, with nine entries that all set
 * Race.Nature. The entries have no behaviour of their own: each one is a SpellConfig built with
 * object and collection initializers. Their Requirements form a research order. Lightning and
 * ChainLightning have empty Requirements, and GlobalLightning sets none at all. Tornado and
 * RootGrenade need Lightning and ChainLightning. BallLightning and Blizzard need RootGrenade and
 * Tornado. Earthquake needs BallLightning and Tornado, and VolcanoEruption needs Blizzard and
 * BallLightning. List position does not follow this order: BallLightning comes before both of the
 * spells it requires.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The class holds no instance state. Its only member is the static Spells list, so it is used
/// through ElfSpells.Spells and never needs an instance.
/// </summary>
public class ElfSpells
{
    /// <summary>
    /// The list is a public static field, filled once by its initializer before its first use, and
    /// it can be read or changed by any code that reaches it. Lightning is the only entry here that
    /// sets DefaultAttack to true. Lightning also sets CooldownFromSkill to SkillKind.ShotPerMinute
    /// and AttackDamageByHeroLevel to zero, which none of the other entries set. GlobalLightning
    /// and Lightning both use KeyCode.L, and ChainLightning uses KeyCode.C. Each SpellRequirement
    /// refers to a SpellKind defined in this same list.
    /// </summary>
    public static List<SpellConfig> Spells = new List<SpellConfig>
    {
        #region "Глобальная молния"

        new SpellConfig
        {
            // GlobalLightning sets no Reqs, ResearchCost, CastCost or ResearchTime, so those
            // fields keep whatever values SpellConfig gives them by default. Its AttackRange of
            // 1000 matches Earthquake's and is far beyond the 8 to 10 cells that the other entries
            // in this list use. Its CooldownDelay of 10 seconds is the shortest whole-second
            // cooldown in this list. Only Lightning's 0.15-second cooldown is shorter. Its
            // IncludeCategory list is empty, as are those of Lightning and ChainLightning.
            SpellKind = SpellKind.GlobalLightning,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            ShortKey = KeyCode.L,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = false,
            MaxFireAngle = 90,
            DamageEffects = DamageEffect.AnyBulletDamage,
            AttackDamage = 190,
            CooldownDelay = 10, //  в секундах
            AttackRange = 1000, // Х клеток
            CastTime = 0, // В секундах
            PunchSpeed = 0,
            GlobalCooldown = new lfloat(0.100f), // в секундах
            EffectDuration = 0.25f, // Duration FX life (лаг)
            IncludeCategory = new List<UnitCategory>
            {
            },
        },
        #endregion

        #region "Обычная молния"
        new SpellConfig
        {
            SpellKind = SpellKind.Lightning,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            RequiredTouchPhase = TouchPhase.Stationary,
            ShortKey = KeyCode.L,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = true,
            MaxFireAngle = 20,
            DamageEffects = DamageEffect.AnyBulletDamage,
            AttackDamage = 40,
            AttackDamageByHeroLevel = new lfloat(0),
            CooldownDelay = new lfloat(0.15f),
            CooldownFromSkill = SkillKind.ShotPerMinute,
            GlobalCooldown = 0f,
            AttackRange = 8, // Х клеток
            CastCost = new GameResources(0, 0, 0, 6),
            CastTime = 0,
            EffectDuration = 0.3f, // Duration FX life (лаг)
            IncludeCategory = new List<UnitCategory>
            {
            },
            ResearchCost = new GameResources(0, 0, 0, 0),
            Reqs = new Requirements(),
        },
        #endregion

        #region "Цепь молний"
        new SpellConfig
        {
            SpellKind = SpellKind.ChainLightning,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            ShortKey = KeyCode.C,
            Reqs = new Requirements(),
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = false,
            MaxFireAngle = 90,
            DamageEffects = DamageEffect.AnyBulletDamage,
            RequiredTouchPhase = TouchPhase.Ended,
            ResearchTime = 10,
            CastCost = new GameResources(0, 0, 0, 25),
            ResearchCost = new GameResources(100, 0, 0, 0),
            AttackDamage = 250,
            CooldownDelay = 15, // в секундах
            AttackRange = 10, // Х клеток
            CastTime = 0, // В секундах
            GlobalCooldown = new lfloat(0.100f), // в секундах
            SplashMaxMonsterCount = 5,
            Special1 = 0.8f, // radius
            SplashAttackRadius = 4,
            IncludeCategory = new List<UnitCategory>()
            {
            },
        },
        #endregion

        #region "Шаровая молния"
        new SpellConfig
        {
            SpellKind = SpellKind.BallLightning,
            Race = Race.Nature,
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.RootGrenade, Level = 1},

                new SpellRequirement {Spell = SpellKind.Tornado, Level = 1}
            },
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = false,
            MaxFireAngle = 90,
            DamageEffects = DamageEffect.AnyBulletDamage,
            ResearchTime = 15,           
            CastCost = new GameResources(0, 0, 0, 70),
            ResearchCost = new GameResources(250, 150, 0, 0),
            CooldownDelay = 20, // в секундах
            CastTime = 0, // В секундах
            GlobalCooldown = new lfloat(0.100f), // в секундах          
            AttackDamage = 100,
            EffectDuration = 10,
            Special1 = 0,
            AttackRange2 = 10,
            IncludeCategory = new List<UnitCategory>(),
        },
        #endregion
        #region "Торнадо"
        new SpellConfig
        {
            SpellKind = SpellKind.Tornado,
            Race = Race.Nature,
            SpellRange = SpellRange.Melee,
            RequiredTouchPhase = TouchPhase.Ended,
            ShowInUI = true,
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.Lightning, Level = 1},
                new SpellRequirement {Spell = SpellKind.ChainLightning, Level = 1}
            },
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = false,
            MaxFireAngle = 180,
            DamageEffects = DamageEffect.AnyBulletDamage,
            ResearchTime = 15,         
            CastCost = new GameResources(0, 0, 0, 50),           
            ResearchCost = new GameResources(100, 50, 0, 0),
            CastTime = 0, // В секундах
            Duration = 5, // В секундах
            CooldownDelay = 20, // в секундах
            GlobalCooldown = new lfloat(0.1f), // в секундах         
            IncludeCategory = new List<UnitCategory>
            {
                UnitCategory.Ground,
                UnitCategory.Flying
            },
            ExcludeCategory = new List<UnitCategory>
            {
                UnitCategory.Hero,
                UnitCategory.Massive,
                UnitCategory.Building,
                UnitCategory.Invul
            },
            AttackRange = 10, // Х клеток
            AttackRange2 = 2,
        },
        #endregion

        #region "Метель"
        new SpellConfig
        {
            SpellKind = SpellKind.Blizzard,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.RootGrenade, Level = 1},
                new SpellRequirement {Spell = SpellKind.Tornado, Level = 1}
            },
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            MaxFireAngle = 45,
            ResearchTime = 20,
            RequiredTouchPhase = TouchPhase.Ended,
            DamageEffects = DamageEffect.Sparks,
            CastCost = new GameResources(0, 0, 0, 75),
            ResearchCost = new GameResources(175, 50, 0, 0),
            CastTime = new lfloat(0.5f), // В секундах
            Duration = 100, // В секундах
            EffectPower = 0,
            EffectDuration = 10, // в секундах
            CooldownDelay = 25, // в секундах
            AttackRange = 9, // Х клеток
            AttackRange2 = 8, // Х клеток
            AttackDamage = 100,
            GlobalCooldown = new lfloat(0.1f),          
            IncludeCategory = new List<UnitCategory>
            {
                UnitCategory.Ground
            },
            ExcludeCategory = new List<UnitCategory>
            {
                UnitCategory.Building,
                UnitCategory.Hero,
                UnitCategory.Invul
            },
        },
        #endregion
        #region "Землетрясение"
        new SpellConfig
        {
            SpellKind = SpellKind.Earthquake,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.BallLightning, Level = 1},
                new SpellRequirement {Spell = SpellKind.Tornado, Level = 1}
            },
            DamageKoef = new DamageBonus {{UnitCategory.Hero, 0.5f}},
            CanCancelCast = false,
            CanWalkAndCast = true,
            DisablePrediction = true,
            FriendlyFire = false, // Запрещен огонь по своим
            Kind = SpellTarget.OnEnemy,
            ResearchTime = 20,
            ColldownGroup = SpellCooldownGroup.None,
            RequiredTouchPhase = TouchPhase.Ended,
            DamageEffects = DamageEffect.None,
            CastCost = new GameResources(0, 0, 0, 75),
            ResearchCost = new GameResources(250, 250, 0, 0),
            CastTime = 1, // В секундах
            Duration = 5, // В секундах
            MaxFireAngle = 10,
            CooldownDelay = 25, // в секундах          
            AttackRange = 1000, // Х клеток
            AttackDamage = 100,
            GlobalCooldown = new lfloat(0.1f),                  
            ExcludeCategory = new List<UnitCategory>
            {
                UnitCategory.MainBuilding,
                UnitCategory.Invul
            },
            IncludeCategory = new List<UnitCategory>
            {
                UnitCategory.Ground
            },
        },
        #endregion
        #region "Коренная Граната"
        new SpellConfig
        {
            SpellKind = SpellKind.RootGrenade,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.Lightning, Level = 1},
                new SpellRequirement {Spell = SpellKind.ChainLightning, Level = 1}
            },
            CanCancelCast = false,
            CanWalkAndCast = true,
            DisablePrediction = false,
            FriendlyFire = false, // Запрещен огонь по своим
            Kind = SpellTarget.OnEnemy,
            ResearchTime = 20,
            ColldownGroup = SpellCooldownGroup.None,
            RequiredTouchPhase = TouchPhase.Ended,
            DamageEffects = DamageEffect.None,
            CastCost = new GameResources(0, 0, 0, 50),
            ResearchCost = new GameResources(100, 75, 0, 0),
            CastTime = new lfloat(0.2f), // В секундах
            Duration = 5, // В секундах
            CooldownDelay = 25, // в секундах
            AttackRange = 9, // Х клеток
            AttackRange2 = 9, // Х клеток
            SplashAttackRadius = 4,
            AttackDamage = 0,
            MinDamage = -1,
            SplashAttackDamage = 600,
            SplashMaxMonsterCount = 5,
            PunchSpeed = 13,
            GlobalCooldown = new lfloat(0.100f),          
            IncludeCategory = new List<UnitCategory>()
            {
                UnitCategory.Ground
            },
        },
        #endregion
        #region "Извержение вулкана"
        new SpellConfig
        {
            SpellKind = SpellKind.VolcanoEruption,
            Race = Race.Nature,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.Blizzard, Level = 1},
                new SpellRequirement {Spell = SpellKind.BallLightning, Level = 1}
            },
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            ResearchTime = 25,
            RequiredTouchPhase = TouchPhase.Ended,
            DamageEffects = DamageEffect.AnyBulletDamage,
            CastCost = new GameResources(0, 0, 0, 100),
            ResearchCost = new GameResources(250, 250, 0, 0),
            CastTime = 0, // В секундах
            Duration = 1, // В секундах
            CooldownDelay = 30, // в секундах
            AttackRange = 8, // Х клеток
            AttackRange2 = 4.5f,
            AttackDamage = 500,
            GlobalCooldown = new lfloat(0.1f),
            IncludeCategory = new List<UnitCategory>()
            {
                UnitCategory.Ground
            }


        },
        #endregion
    };
}
