using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs of the skirmish level, made in code as its PrefabConfig (blank art: objects that
/// only have their components): a prefab for each spell, building and unit kind, the damage
/// effects, the rank icons and the versus pictures of the heroes; and the damage over time that a
/// spell puts on its target.
/// </summary>
public static class MatchPrefabs
{
    private const int RankIcons = 4;
    private static PrefabConfig config;
    internal static DamageOverTimeNonStack damageOverTime;

    /// <summary>
    /// Makes them once: the prefabs outlast a level load, as assets do, and go with a new start of
    /// the engine.
    /// </summary>
    public static List<PrefabConfig> Get()
    {
        if (config == null)
        {
            Make();
        }
        return new List<PrefabConfig> { config };
    }

    private static void Make()
    {
        config = EngineHost.NewPrefab("MatchPrefabs").AddComponent<PrefabConfig>();
        foreach (SpellKind kind in Enum.GetValues(typeof(SpellKind)))
        {
            SpellPrefabConfig spell = EngineHost.NewPrefab(kind.ToString()).AddComponent<SpellPrefabConfig>();
            spell.SpellKind = kind;
            spell.gameObject.AddComponent<Spell>();
            config.Spells.Add(spell);
        }
        foreach (BuildingKind kind in Enum.GetValues(typeof(BuildingKind)))
        {
            if (kind != BuildingKind.None)
            {
                BuildingPrefabConfig building = EngineHost.NewPrefab(kind.ToString()).AddComponent<BuildingPrefabConfig>();
                building.BuildingKind = kind;
                config.Buildings.Add(building);
            }
        }
        foreach (MonsterKind kind in Enum.GetValues(typeof(MonsterKind)))
        {
            UnitPrefabConfig unit = EngineHost.NewPrefab(kind.ToString()).AddComponent<UnitPrefabConfig>();
            unit.MonsterKind = kind;
            unit.gameObject.AddComponent<Animator>();
            unit.gameObject.AddComponent<AbstractAI>();
            unit.gameObject.AddComponent<MobAnimator>();
            unit.gameObject.AddComponent<HealthBar>();
            config.Monsters.Add(unit);
        }
        foreach (MonsterKind hero in TiersSetup.Heroes.Values)
        {
            config.VersusImages.Add(Picture(hero, "_versus"));
            config.SmallVersusImages.Add(Picture(hero, "_versus_small"));
        }
        for (int i = 1; i <= RankIcons; i++)
        {
            config.HumanRanks.Add(new Texture2D { name = "HumanRank" + i });
            config.NatureRanks.Add(new Texture2D { name = "NatureRank" + i });
        }
        Particles(Add<Blood>(DamageEffect.Blood).transform, "Drops");
        Blood poison = Add<Blood>(DamageEffect.PoisonBlood);
        Particles(poison.transform, "Drops");
        Particles(poison.transform, "PoisonSmoke").AddComponent<QualityFilter>().MinQuality = Quality.VeryHigh;
        Add<SimpleDamageEffects>(DamageEffect.AnyBulletDamage).count = 2;
        Add<SimpleDamageEffects>(DamageEffect.Sparks).count = 4;
        Add<SimpleDamageEffects>(DamageEffect.WoodSparks).count = 3;
        Add<SpawnExplosionDamageEffect>(DamageEffect.Fire).explosion = EngineHost.NewPrefab("Explosion").transform;
        damageOverTime = EngineHost.NewPrefab("DamageOverTime").AddComponent<DamageOverTimeNonStack>();
    }

    private static MonsterTextureAlternative Picture(MonsterKind hero, string suffix)
    {
        MonsterTextureAlternative picture = EngineHost.NewPrefab(hero + suffix).AddComponent<MonsterTextureAlternative>();
        picture.monsterKind = hero;
        return picture;
    }

    private static T Add<T>(DamageEffect damageEffect) where T : DamageEffectPrefab
    {
        GameObject prefab = EngineHost.NewPrefab(damageEffect.ToString());
        T effect = prefab.AddComponent<T>();
        effect.DamageEffect = damageEffect;
        if (effect is SimpleDamageEffects)
        {
            prefab.AddComponent<ParticleSystem>();
        }
        config.DamageEffects.Add(effect);
        return effect;
    }

    private static GameObject Particles(Transform parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent, false);
        child.AddComponent<ParticleSystem>();
        return child;
    }
}
