/*
 * Holds a unit's or building's settings as public fields, with no logic. TiersSetup reads Race to
 * group buyable units by race, and Category to leave heroes out of the unit tiers.
 */
using UnityEngine;

/// <summary>
/// What a unit or a building is: its race, categories, health, movement, aggro and energy.
/// </summary>
public class UnitConfig
{
    public Race Race;
    /// <summary>
    /// This is tested bitwise, so one value can hold several categories. Any unit whose Category
    /// includes Hero is left out of TiersSetup.Monsters, even when it has a buy cost.
    /// </summary>
    public UnitCategory Category;
    public DamageEffect DamageEffects;

    public lfloat MaxHP = 100;
    public float MaxHpKoef;
    public float Armor;
    public float PunchResistance;
    public lfloat AutoHealSpeed = 0;
    public float AutoHealDelay;

    public float Speed;
    public float RotationSpeed;
    public float Mass;
    public float ResearchTime;
    public float MinZ;
    public float MaxZ;
    public float HalfWidth;
    public Vector3 PositionOffset;
    public bool AlignHorizontally;
    public bool IgnoreTeleports;

    public Vector3 HealthBarOffset;
    public float HealthBarSizeScale = 1;

    public float AggroTime;
    public float AggroMemory;
    public float AggroRangeFront;
    public float AggroRangeBack;
    public float VisionRange;

    public int MaxAmmo;
    public float MaxEnergy;
    public float InitialEnergy;
    public lfloat EnergyRegenSpeed = 0;
    public float EnergyRegenDelay;
    public bool EnergyRegenDependOnHp;
    public float EnergyMult;
    public float EnergyMaxMult;
}
