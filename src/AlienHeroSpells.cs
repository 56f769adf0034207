/*
 * A static table of spell settings for the Aliens faction, with no methods. All seven entries set
 * Race.Aliens and are built with object and collection initializers that give costs, cooldowns,
 * ranges, damage, target side and unit-category filters. The Requirements lists link the entries
 * into a research order. AlienShot and StealUnit have empty Requirements. InstantReinforcements
 * and ReverseTeleportation each need both of those at level 1, EnergyWall and PoisonousSmoke need
 * those two in turn, and OrbitalBombardment needs EnergyWall and PoisonousSmoke. Every requirement
 * names a SpellKind defined in this same list, so renaming or removing an entry leaves its
 * dependants pointing at a spell the list no longer holds.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Все описания спеллов для фракции альенов.
/// </summary>
public class AlienHeroSpells
{
    /// <summary>
    /// Все описания спеллов для фракции альенов.
    /// </summary>
    public static List<SpellConfig> Spells = new List<SpellConfig>
    {
        new SpellConfig
        {
            // AlienShot is the only entry in this list that sets DefaultAttack to true. With
            // StealUnit, it is one of the two entries with empty Requirements, and its
            // ResearchCost is all zeros, so it starts the research order. Its CastCost is non-zero
            // only in the fourth GameResources component, which is 1. Its cooldowns use the
            // two-argument lfloat form, while later entries pass a single value. The
            // GlobalCooldown pair (0.075, -0.00125) is exactly half of the CooldownDelay pair
            // (0.15, -0.0025), so the two values stay in that 1:2 ratio whenever one of them is
            // changed.
            SpellKind = SpellKind.AlienShot,
            Race = Race.Aliens,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            CanCancelCast = true,
            CanWalkAndCast = true,
            RequiredTouchPhase = TouchPhase.Stationary,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = true,
            MaxFireAngle = 50,

            DamageEffects = DamageEffect.AnyBulletDamage,
            CastCost = new GameResources(0, 0, 0, 1),
            ResearchCost = new GameResources(0, 0, 0, 0),
            Reqs = new Requirements(),


            AttackRange = 7,
            AttackDamage = 40,
            CooldownDelay = new lfloat(0.15f, -0.0025f),
            GlobalCooldown = new lfloat(0.075f, -0.00125f),
            IncludeCategory = new List<UnitCategory>()
        },
        #region "Украсть юнита"       
        new SpellConfig
        {

            SpellKind = SpellKind.StealUnit,
            Race = Race.Aliens,
            SpellRange = SpellRange.Melee,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnFriend,
            MaxFireAngle = 360,
            ResearchTime = 10,
            ColldownGroup = SpellCooldownGroup.None,


            DamageEffects = DamageEffect.None,
            CastCost = new GameResources(0, 0, 0, 0),
            ResearchCost = new GameResources(100, 0, 0, 0),
            Reqs = new Requirements(),
            AttackDamage = 40,
            AttackRange = 0,
            CastTime = 0,
            Duration = 7.5f,
            EffectDuration = 3,
            CooldownDelay = 20,
            GlobalCooldown = 0,
            Special1 = new lfloat(2, 0.1f), // Маг защита


            IncludeCategory = new List<UnitCategory>
            {
                UnitCategory.Ground
            }
        },
        #endregion

        #region "Мгновенное подкрепление"        
        new SpellConfig
        {

            SpellKind = SpellKind.InstantReinforcements,
            Race = Race.Aliens,
            SpellRange = SpellRange.Ranged,
            RangeKind = RangeKind.Border,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            MaxFireAngle = 45,
            ResearchTime = 15,
            ColldownGroup = SpellCooldownGroup.None,
            RequiredTouchPhase = TouchPhase.Ended,
            DamageEffects = DamageEffect.Blood | DamageEffect.PoisonBlood | DamageEffect.WoodSparks,
            ShortKey = KeyCode.G,
            CastCost = new GameResources(0, 0, 0, 0),
            ResearchCost = new GameResources(100, 50, 0, 0),
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.AlienShot, Level = 1},
                new SpellRequirement {Spell = SpellKind.StealUnit, Level = 1}
            },
            CastTime = 0, // В секундах
            Duration = 2.5f, // В секундах
            CooldownDelay = 25, // В секундах

            AttackRange = 9, // Х клеток
            AttackRange2 = 9,
            SplashAttackRadius = 4,
            AttackDamage = 0,
            MinDamage = -1,
            SplashAttackDamage = 600,
            SplashMaxMonsterCount = 5,
            PunchSpeed = 13,
            PunchOffset = new Vector3(0, -3, 0),
            GlobalCooldown = new lfloat(0.100f),
            IncludeCategory = new List<UnitCategory>()
            {
                UnitCategory.Ground,
            }
            


        },
        #endregion
        #region "Реверсивная телепортация"
        new SpellConfig
        {

            SpellKind = SpellKind.ReverseTeleportation,
            Race = Race.Aliens,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            MaxFireAngle = 45,
            RequiredTouchPhase = TouchPhase.Ended,
            ColldownGroup = SpellCooldownGroup.None,
            DamageEffects = DamageEffect.None,
            ShortKey = KeyCode.S,
            ResearchTime = 15,
            CastCost = new GameResources(0, 0, 0, 0),
            ResearchCost = new GameResources(75, 25, 0, 0),
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.AlienShot, Level = 1},
                new SpellRequirement {Spell = SpellKind.StealUnit, Level = 1}
            },
            CastTime = new lfloat(0.1f), // В секундах
            Duration = 5f, // In seconds
            CooldownDelay = 20, // в секундах
            GlobalCooldown = new lfloat(0.1f), // в секундах
            EffectPower = new lfloat(3),
            EffectDuration = 10, // in sec
            Special1 = 2f, // radius
            AttackRange = 7, // Х клеток
            IncludeCategory = new List<UnitCategory>(),
            DisablePrediction = true
        },
        #endregion
        #region "Защитное силовое поле"

        new SpellConfig
        {
            SpellKind = SpellKind.EnergyWall,
            Race = Race.Aliens,
            SpellRange = SpellRange.Ranged,
            ShortKey = KeyCode.C,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = false,
            MaxFireAngle = 30,
            ResearchTime = 20,
            RequiredTouchPhase = TouchPhase.Stationary,
            DamageEffects = DamageEffect.None,
            CastCost = new GameResources(0, 0, 0, 0),
            ResearchCost = new GameResources(125, 125, 0, 0),
            DamageKoef = new DamageBonus {{UnitCategory.Wooden, 2f}},
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.InstantReinforcements, Level = 1},
                new SpellRequirement {Spell = SpellKind.ReverseTeleportation, Level = 1}
            },
            AttackDamage = 200,
            EffectPower = 200,
            EffectDuration = 2.5f,
            Duration = 5,
            CooldownDelay = 30, // в секундах
            AttackRange = 10, // Х клеток
            CastTime = new lfloat(0.2f), // В секундах
            PunchSpeed = 0,
            GlobalCooldown = new lfloat(0.100f), // в секундах
            SplashMaxMonsterCount = 99,

            IncludeCategory = new List<UnitCategory>
            {
                UnitCategory.Ground,
            }                     
            
        },      
        #endregion
        #region "Ядовитая дымка - на мух"
        new SpellConfig
        {
            SpellKind = SpellKind.PoisonousSmoke,
            Race = Race.Aliens,
            SpellRange = SpellRange.Ranged,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnFriend,         
            ResearchTime = 20, // в секундах           
            CooldownDelay = 30, // в секундах
            Duration = 10, // In seconds
            CastCost = new GameResources(0, 0, 0, 0),
            ResearchCost = new GameResources(50, 50, 0, 0),
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.InstantReinforcements, Level = 1},
                new SpellRequirement {Spell = SpellKind.ReverseTeleportation, Level = 1}
            },
            AttackRange = 15, // Х клеток
            AttackRange2 = 15, // Х клеток
            EffectPower = 2, // Damage per sec
            Special1 = 2,
            IncludeCategory = new List<UnitCategory>
            {
                UnitCategory.Ground,
                UnitCategory.Flying
            }
        },        
        #endregion
        #region "Орбитальный обстрел"
        new SpellConfig
        {
            SpellKind = SpellKind.OrbitalBombardment,
            Race = Race.Aliens,
            SpellRange = SpellRange.Melee,
            RequiredTouchPhase = TouchPhase.Ended,
            ShowInUI = true,
            CanCancelCast = false,
            CanWalkAndCast = true,
            Kind = SpellTarget.OnEnemy,
            DefaultAttack = false,
            MaxFireAngle = 360,
            ResearchTime = 25,
            DamageEffects = DamageEffect.None,
            CastCost = new GameResources(0, 0, 0, 0),
            ResearchCost = new GameResources(300, 300, 0, 0),
            Reqs = new Requirements
            {
                new SpellRequirement {Spell = SpellKind.EnergyWall, Level = 1},
                new SpellRequirement {Spell = SpellKind.PoisonousSmoke, Level = 1}
            },
            CastTime = new lfloat(0.1f), // В секундах
            Duration = 0.5f, // In seconds
            EffectDuration = 3, // в секундах
            CooldownDelay = 35, // в секундах         
            AttackDamage = 0,
            AttackRange = 10, // Х клеток
            AttackRange2 = 0.1f, 
            SplashAttackRadius = 8,
            SplashAttackDamage = 5000,
            PunchSpeed = 25,
            PunchOffset = new Vector3(0, -3, 0),
            GlobalCooldown = new lfloat(0.100f), // в секундах
            IncludeCategory = new List<UnitCategory>(),       

        },
        #endregion
    };
}
