using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The hero spells and the units of each race by tier (1 and up), worked out from the configs: a
/// kind with no requirement is of tier 1, any other one tier above the highest kind it requires.
/// Units are the race's kinds that can be bought, heroes aside; spells are the race's hero spells
/// shown in the UI. No config names additional spells, so those lists are empty.
/// </summary>
public static class TiersSetup
{
    public static readonly Dictionary<Race, SortedDictionary<int, List<SpellKind>>> Spells = new Dictionary<Race, SortedDictionary<int, List<SpellKind>>>();
    public static readonly Dictionary<Race, SortedDictionary<int, List<SpellKind>>> AdditionalSpellsLeft = new Dictionary<Race, SortedDictionary<int, List<SpellKind>>>();
    public static readonly Dictionary<Race, SortedDictionary<int, List<SpellKind>>> AdditionalSpellsRight = new Dictionary<Race, SortedDictionary<int, List<SpellKind>>>();
    public static readonly Dictionary<Race, SortedDictionary<int, List<MonsterKind>>> Monsters = new Dictionary<Race, SortedDictionary<int, List<MonsterKind>>>();

    /// <summary>
    /// Each race's hero and the hero's spells.
    /// </summary>
    public static readonly Dictionary<Race, MonsterKind> Heroes = new Dictionary<Race, MonsterKind>
    {
        { Race.Human, MonsterKind.SteamHero },
        { Race.Nature, MonsterKind.Elf },
        { Race.Aliens, MonsterKind.AlienHero },
    };

    public static readonly Dictionary<Race, List<SpellConfig>> HeroSpells = new Dictionary<Race, List<SpellConfig>>
    {
        { Race.Human, MonstersSetup.GetMonsterConfig(MonsterKind.SteamHero).SpellConfig },
        { Race.Nature, ElfSpells.Spells },
        { Race.Aliens, AlienHeroSpells.Spells },
    };

    static TiersSetup()
    {
        var monsters = Enum.GetValues(typeof(MonsterKind)).Cast<MonsterKind>()
            .Select(kind => MonstersSetup.GetMonsterConfig(kind, false))
            .Where(m => m != null && m.BuyCost.Values.Sum() > 0 && (m.UnitConfig.Category & UnitCategory.Hero) == 0)
            .ToList();
        foreach (var race in HeroSpells)
        {
            var spells = race.Value.Where(s => s.ShowInUI).ToDictionary(s => s.SpellKind, s => s.Reqs);
            Spells.Add(race.Key, ByTier(spells, r => (r as SpellRequirement)?.Spell));
            var units = monsters.Where(m => m.UnitConfig.Race == race.Key).ToDictionary(m => m.MonsterKind, m => m.Reqs);
            Monsters.Add(race.Key, ByTier(units, r => (r as MonsterRequirement)?.Monster));
            AdditionalSpellsLeft.Add(race.Key, new SortedDictionary<int, List<SpellKind>>());
            AdditionalSpellsRight.Add(race.Key, new SortedDictionary<int, List<SpellKind>>());
        }
    }

    private static SortedDictionary<int, List<T>> ByTier<T>(Dictionary<T, Requirements> kinds, Func<Requirement, T?> required) where T : struct
    {
        var tiers = new Dictionary<T, int>();
        Func<T, int> tier = null;
        tier = kind =>
        {
            if (!tiers.ContainsKey(kind))
            {
                tiers[kind] = 1 + kinds[kind].Select(required)
                    .Where(r => r.HasValue && kinds.ContainsKey(r.Value))
                    .Select(r => tier(r.Value))
                    .DefaultIfEmpty(0).Max();
            }
            return tiers[kind];
        };
        var result = new SortedDictionary<int, List<T>>();
        foreach (T kind in kinds.Keys)
        {
            int t = tier(kind);
            if (!result.ContainsKey(t))
            {
                result.Add(t, new List<T>());
            }
            result[t].Add(kind);
        }
        return result;
    }

    public static int GetSpellTier(Race race, SpellKind spellKind)
    {
        return Spells[race].Where(t => t.Value.Contains(spellKind)).Select(t => t.Key).DefaultIfEmpty(int.MaxValue).First();
    }

    public static float GetMonsterTier(Race race, MonsterKind monsterKind)
    {
        return Monsters[race].Where(t => t.Value.Contains(monsterKind)).Select(t => t.Key).DefaultIfEmpty(int.MaxValue).First();
    }
}
