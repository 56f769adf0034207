/*
 * Spawns a RevoGirl in a fresh match and checks buffs on its Attackable. A non-stacking damage
 * over time drains the unit each frame down to a floor, merges with a repeat and ends at its
 * expiry. A custom buff rewrites the damage of a hit before armour.
 */
using UnityEngine;
using Xunit;

public class BuffTests
{
    private class HalfDamage : Buff
    {
        public override bool OnAttacked(float damage, out float updatedDamage)
        {
            updatedDamage = damage / 2;
            return true;
        }
    }

    private static Attackable Unit()
    {
        Match.Start();
        return Match.Local.SpawnMonster(MonsterKind.RevoGirl).attackable;
    }

    private static bool Poison(Attackable unit, float damagePerSecond, float minHpLeft, float duration)
    {
        return DamageOverTimeNonStack.TryAdd(MatchPrefabs.damageOverTime, damagePerSecond, minHpLeft, duration, unit, BuffType.DamageOverTime, Match.Local.Enemy);
    }

    [Fact]
    public void ADamageOverTimeTakesItsShareEachFrameDownToMinHpLeft()
    {
        Attackable unit = Unit();

        // At 100 per second and 0.05 s a frame, each frame takes 5. The unit starts at 250, so it
        // falls to 245 and then 240. Three more seconds would take it far lower, but it stops at
        // the floor of 200.
        Assert.True(Poison(unit, 100, 200, 60));
        Match.Run(Match.Step);
        Assert.Equal(245, unit.HP, 3);
        Match.Run(Match.Step);
        Assert.Equal(240, unit.HP, 3);
        Match.Run(3);
        Assert.Equal(200, unit.HP, 3);
    }

    [Fact]
    public void ARepeatRaisesTheDamageAndRenewsTheExpiryOfTheOneBuff()
    {
        Attackable unit = Unit();
        Poison(unit, 10, 0, 1);
        Match.Run(0.5f);

        // The repeat returns false because no second buff is added. The one buff now takes 40 ×
        // 0.05 = 2 a frame. Its expiry restarts from the 0.5 s mark, so the buff is still there at
        // about 1.3 s, past the first 1 s expiry.
        Assert.False(Poison(unit, 40, 0, 1));
        Assert.Single(unit.buffs.buffs);
        float hp = unit.HP;
        Match.Run(Match.Step);
        Assert.Equal(hp - 2, unit.HP, 3);
        Match.Run(0.8f);
        Assert.True(unit.buffs.HasBuff(BuffType.DamageOverTime));
    }

    [Fact]
    public void ADamageOverTimeEndsAtItsExpiry()
    {
        Attackable unit = Unit();
        Poison(unit, 10, 0, 1);
        Buff buff = unit.buffs.GetFirstBuff(BuffType.DamageOverTime);

        Match.Run(0.9f);
        Assert.True(unit.buffs.HasBuff(BuffType.DamageOverTime));
        Match.Run(0.2f);
        Assert.False(unit.buffs.HasBuff(BuffType.DamageOverTime));
        // Unity's equality reports a destroyed component as null, so this shows the buff's object
        // is gone as well.
        Assert.True(buff == null);
    }

    [Fact]
    public void ABuffMayChangeTheDamageOfAHitBeforeTheArmour()
    {
        Attackable unit = Unit();
        unit.AddBuff(new GameObject("HalfDamage").AddComponent<HalfDamage>());

        unit.Hit(100, DamageEffect.None, null, Match.Local.Enemy);

        // 250 HP less the halved 50 leaves 200.
        Assert.Equal(200, unit.HP);
    }
}
