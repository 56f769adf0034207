using System.Collections.Generic;

/// <summary>
/// What must be researched before something can be researched or built: every requirement of
/// the list.
/// </summary>
public class Requirements : List<Requirement>
{
    public bool IsMet(PlayerClass player)
    {
        return TrueForAll(r => r.IsMet(player));
    }
}

public abstract class Requirement
{
    public abstract bool IsMet(PlayerClass player);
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

    public override bool IsMet(PlayerClass player)
    {
        return Any.Exists(r => r.IsMet(player));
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

    public override bool IsMet(PlayerClass player)
    {
        return player.GetMonsterLevel(Monster) >= Level;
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

    public override bool IsMet(PlayerClass player)
    {
        return player.GetSpellLevel(Spell) >= Level;
    }
}

/// <summary>
/// A factor on an attack's damage for each category of the unit it strikes.
/// </summary>
public class DamageBonus : Dictionary<UnitCategory, float>
{
}
