using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every spell config that the data define, by kind: the heroes' spell lists first, then the
/// spells of the units and of the buildings, where the first config of a kind is kept.
/// </summary>
public static class SpellsSetup
{
    /// <summary>
    /// The automatic shot of a ranged unit; an entry sets the damage, range and timings.
    /// </summary>
    public class DefaultRangedAttack : SpellConfig
    {
        public DefaultRangedAttack()
        {
            SpellRange = SpellRange.Ranged;
            Kind = SpellTarget.OnEnemy;
            DefaultAttack = true;
            Automatic = true;
            MaxFireAngle = 360;
            DamageEffects = DamageEffect.AnyBulletDamage;
        }
    }

    /// <summary>
    /// The automatic blow of a melee unit; an entry sets the damage, range and timings.
    /// </summary>
    public class DefaultMeleeAttack : SpellConfig
    {
        public DefaultMeleeAttack()
        {
            SpellRange = SpellRange.Melee;
            RangeKind = RangeKind.Border;
            Kind = SpellTarget.OnEnemy;
            DefaultAttack = true;
            Automatic = true;
            MaxFireAngle = 360;
            DamageEffects = DamageEffect.AnyDamage;
        }
    }

    private static Dictionary<SpellKind, SpellConfig> spells;

    public static SpellConfig GetSpellConfig(SpellKind spellKind)
    {
        if (spells == null)
        {
            spells = new Dictionary<SpellKind, SpellConfig>();
            foreach (List<SpellConfig> heroSpells in TiersSetup.HeroSpells.Values)
            {
                AddAll(heroSpells);
            }
            foreach (MonsterKind kind in Enum.GetValues(typeof(MonsterKind)))
            {
                MonsterConfig monster = MonstersSetup.GetMonsterConfig(kind, false);
                if (monster != null)
                {
                    AddAll(monster.SpellConfig);
                    AddAll(new List<SpellConfig> { monster.DeathSpell });
                }
            }
            foreach (BuildingKind kind in Enum.GetValues(typeof(BuildingKind)))
            {
                if (kind != BuildingKind.None)
                {
                    AddAll(BuildingsSetup.GetBuildingConfig(kind).SpellConfig);
                }
            }
        }
        SpellConfig config;
        if (spells.TryGetValue(spellKind, out config))
        {
            return config;
        }
        Debug.LogError("No spell config for " + spellKind);
        return null;
    }

    private static void AddAll(List<SpellConfig> configs)
    {
        foreach (SpellConfig config in configs)
        {
            if (config != null && !spells.ContainsKey(config.SpellKind))
            {
                spells.Add(config.SpellKind, config);
            }
        }
    }
}
