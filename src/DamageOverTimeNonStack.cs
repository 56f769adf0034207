/*
 * Damage over time that keeps at most one buff per type on an owner. TryAdd either renews the
 * existing buff of that type or spawns a networked copy of the prefab, starts it, attaches it to
 * the owner and hands it to the owner's buff container. Each frame ManualUpdate deals the
 * per-second rate scaled by frame time, clamped so the owner's HP with accumulator does not fall
 * below minHpLeft.
 */
using UnityEngine;

public class DamageOverTimeNonStack : Buff {

	private float damageOverTimePerSecond;
    private float minHpLeft;

	public DamageOverTimeNonStack(){

	}

	public static bool TryAdd(DamageOverTimeNonStack prefab, float damagePerSecond, float minHpLeft, float duration, Attackable owner, BuffType type, PlayerClass attacker )
	{


        if (owner.buffs.HasBuff(type))
        {
            Buff original = owner.buffs.GetFirstBuff(type);
            // The expiry is reset to now plus duration, so a shorter new duration brings it
            // closer; the rate only ever rises.
            original.expireTime = Time.time + duration;
            // The first buff of this type may be another Buff subclass; then only its expiry
            // changes.
            DamageOverTimeNonStack originalDot = original as DamageOverTimeNonStack;
            if(originalDot != null && originalDot.damageOverTimePerSecond < damagePerSecond)
                originalDot.damageOverTimePerSecond = damagePerSecond;
            Log(owner, type, "renewed until " + original.expireTime + " s" + (originalDot != null ? ", " + originalDot.damageOverTimePerSecond + " a second" : ""));
            return false;
        }
        Transform origin = NetworkLogic.NetworkInstantiate(prefab.transform);
        DamageOverTimeNonStack buff = origin.GetComponent<DamageOverTimeNonStack>();
        if (buff.ManualStart(damagePerSecond, minHpLeft, duration, owner, type, attacker))
        {
            buff.NetworkStart(owner, duration);
            buff.FollowOwner(buff.transform, owner);
            owner.AddBuff(buff);
            return true;
        }
        else
        {
            NetworkLogic.NetworkDestroy(buff.gameObject);
            return false;
        }
    }
    
    /// <summary>
    /// Destroyed over the network at once, not after the base class's two-second delay.
    /// </summary>
    public override void DestroyBuff()
    {
        NetworkLogic.NetworkDestroy(gameObject);
    }
    public bool ManualStart(float damagePerSecond, float minHpLeft, float duration, Attackable owner, BuffType type, PlayerClass anEnemy)
    {
        ManualStart(owner, anEnemy);

        this.type = type;
        expireTime = duration + Time.time;
        damageOverTimePerSecond = damagePerSecond;

        this.owner = owner;

        this.minHpLeft = minHpLeft;
        Log(owner, type, damagePerSecond + " a second until " + expireTime + " s, down to " + minHpLeft + " HP");
        return true;
    }

    internal override void ManualUpdate()
    {

        if (owner.IsAlive())
        {
            float damage = damageOverTimePerSecond*Time.deltaTime;
            // Example: rate 10 and a 0.1 s frame give 1; with HpWithAccumulator 20.5 and minHpLeft
            // 20 that is cut to 0.5, and at exactly 20 it is 0, so no hit happens.
            if(owner.HpWithAccumulator - damage < minHpLeft)
            {
                damage = owner.HpWithAccumulator - minHpLeft;
            }
            if(damage > 0)
            {
                owner.Hit(damage, DamageEffect.None, null, enemy);
                Log(owner, type, "took " + damage + ", HP " + owner.HP);
            }

        }
    }

    internal override void OnExpired()
    {
        Log(owner, type, "ended at " + Time.time + " s, HP " + owner.HP);
    }

    private static void Log(Attackable owner, BuffType type, string text)
    {
        Debug.Log(owner.name + " of " + owner.player.name + ": " + type + " " + text);
    }

    /// <summary>
    /// Skips OnExpired, so no end line is logged when the owner dies.
    /// </summary>
    internal override void OnOwnerDied()
    {
        owner.buffs.RemoveBuff(this);
    }
}
