using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs of the match that strikes use: the effect that shows a hit, by damage effect, and
/// the damage over time that a spell puts on its target. Made in code where the match is built
/// (blank art: objects with particle systems).
/// </summary>
public static class HitEffects
{
    internal static readonly Dictionary<DamageEffect, DamageEffectPrefab> damageEffects = new Dictionary<DamageEffect, DamageEffectPrefab>();
    internal static DamageOverTimeNonStack damageOverTime;

    /// <summary>
    /// Makes them once: the prefabs outlast a level load, as assets do, and go with a new start of
    /// the engine.
    /// </summary>
    public static void Make()
    {
        if (damageOverTime != null)
        {
            return;
        }
        damageEffects.Clear();
        Particles(Add<Blood>(DamageEffect.Blood).transform, "Drops");
        Blood poison = Add<Blood>(DamageEffect.PoisonBlood);
        Particles(poison.transform, "Drops");
        Particles(poison.transform, "PoisonSmoke");
        Add<SimpleDamageEffects>(DamageEffect.AnyBulletDamage).count = 2;
        Add<SimpleDamageEffects>(DamageEffect.Sparks).count = 4;
        Add<SimpleDamageEffects>(DamageEffect.WoodSparks).count = 3;
        Add<SpawnExplosionDamageEffect>(DamageEffect.Fire).explosion = EngineHost.NewPrefab("Explosion").transform;
        damageOverTime = EngineHost.NewPrefab("DamageOverTime").AddComponent<DamageOverTimeNonStack>();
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
        damageEffects[damageEffect] = effect;
        return effect;
    }

    private static void Particles(Transform parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent, false);
        child.AddComponent<ParticleSystem>();
    }
}
