using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs of the match that strikes use: the damage over time that a spell puts on its target.
/// Made in code where the match is built (blank art).
/// </summary>
public static class HitEffects
{
    internal static DamageOverTimeNonStack damageOverTime;

    public static void Make()
    {
        damageOverTime = EngineHost.NewPrefab("DamageOverTime").AddComponent<DamageOverTimeNonStack>();
    }
}
