/*
 * Holds one spell's or attack's settings as public fields, with no logic of its own. SpellsSetup
 * looks configs up by SpellKind, and TiersSetup sorts a hero's spells into tiers by ShowInUI and
 * Reqs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A spell or an attack: what it costs, when it may be cast, whom it strikes and how hard.
/// </summary>
public class SpellConfig
{
    /// <summary>
    /// This is the key in SpellsSetup's lookup. When two configs share a kind, the first one added
    /// is kept, and hero spells are added before units' and buildings'.
    /// </summary>
    public SpellKind SpellKind;
    public Race Race;
    public SpellRange SpellRange;
    public RangeKind RangeKind;
    public SpellTarget Kind;
    public SpellCooldownGroup ColldownGroup;
    public DamageEffect DamageEffects;
    public KeyCode ShortKey;
    public TouchPhase RequiredTouchPhase;
    public SkillKind CooldownFromSkill;

    /// <summary>
    /// Only hero spells with this set get a tier in TiersSetup.Spells.
    /// </summary>
    public bool ShowInUI;
    public bool CanCancelCast;
    public bool CanWalkAndCast;
    public bool DefaultAttack;
    public bool Automatic;
    public bool DisableAggro;
    public bool UsePrediction;
    public bool DisablePrediction;
    public bool FriendlyFire;

    public GameResources CastCost = new GameResources();
    public GameResources ResearchCost = new GameResources();
    public float ResearchTime;
    /// <summary>
    /// A SpellRequirement that names another shown spell of the same hero puts this spell one tier
    /// above that spell. A spell with no such requirement is tier 1.
    /// </summary>
    public Requirements Reqs = new Requirements();

    public lfloat CastTime = 0;
    public lfloat CooldownDelay = 0;
    public lfloat GlobalCooldown = 0;

    public float AttackDamage;
    public lfloat AttackDamageByHeroLevel = 0;
    public float MinDamage;
    public lfloat AttackRange = 0;
    public float AttackRange2;
    public float MinAttackRange;
    public float MaxFireAngle;
    public float SplashAttackRadius;
    public lfloat SplashAttackDamage = 0;
    public float MinSplashDamage;
    public int SplashMaxMonsterCount;
    public DamageBonus DamageKoef;
    public List<UnitCategory> IncludeCategory;
    public List<UnitCategory> ExcludeCategory;

    public float PunchSpeed;
    public Vector3 PunchOffset;
    public int AmmoCount;
    public float Duration;
    public float EffectDuration;
    public lfloat EffectPower = 0;
    public lfloat Special1 = 0;
}
