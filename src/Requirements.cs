using System.Collections.Generic;

/// <summary>
/// What must be researched before something can be researched or built: every requirement of
/// the list.
/// </summary>
public class Requirements : List<Requirement>
{
}

public abstract class Requirement
{
}

/// <summary>
/// Met when any one of the inner requirements is.
/// </summary>
public class AnyRequirements : Requirement
{
    public Requirements Any;

    public AnyRequirements(Requirements any)
    {
        Any = any;
    }
}

/// <summary>
/// A unit kind researched to the level.
/// </summary>
public class MonsterRequirement : Requirement
{
    public MonsterKind Monster;
    public int Level;

    public MonsterRequirement(MonsterKind monster, int level)
    {
        Monster = monster;
        Level = level;
    }
}

/// <summary>
/// A spell researched to the level.
/// </summary>
public class SpellRequirement : Requirement
{
    public SpellKind Spell;
    public int Level;

    public SpellRequirement()
    {
    }

    public SpellRequirement(SpellKind spell, int level)
    {
        Spell = spell;
        Level = level;
    }
}

/// <summary>
/// A factor on an attack's damage for each category of the unit it strikes.
/// </summary>
public class DamageBonus : Dictionary<UnitCategory, float>
{
}
