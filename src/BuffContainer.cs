/*
 * Holds an owner's buffs in a list and in an index by type, and Add and RemoveBuff keep the two in
 * step. A type stays in the index only while it has at least one buff, so HasBuff is a key check
 * and GetFirstBuff returns the earliest added buff of that type. Removing a buff also calls its
 * DestroyBuff.
 */
using System.Collections.Generic;

public class BuffContainer {
    internal List<Buff> buffs = new List<Buff>();
    internal Dictionary<BuffType, List<Buff>> buffIndex = new Dictionary<BuffType, List<Buff>>();

    public void Add(Buff value)
    {
        buffs.Add(value);
        List<Buff> buffsOfType;
        if(!buffIndex.ContainsKey(value.type))
        {
            buffsOfType = new List<Buff>();
            buffIndex[value.type] = buffsOfType;
        }
        else
        {
            buffsOfType = buffIndex[value.type];
        }
        // Adding the same buff twice lists it twice in both places.
        buffsOfType.Add(value);
    }

    public bool HasBuff(BuffType type)
    {
        if(buffIndex.ContainsKey(type))
        {            
            return true;
        }
        return false;
    }

    public Buff GetFirstBuff(BuffType type)
    {
        if(buffIndex.ContainsKey(type))
        {
            return buffIndex[type][0];
        }
        return null;
    }
    internal void Update ()
    {
        // Expired buffs are removed after the loop. The loop runs over a copy, because a damage over
        // time can kill the owner, whose Died() removes buffs meanwhile; those are skipped.
        List<Buff> toDestroy = null;
        foreach (Buff buff in buffs.ToArray())
        {
            if (!buffs.Contains(buff)) continue;
            buff.ManualUpdate();
            if (buff.IsExpired())
            {
                if (toDestroy == null) toDestroy = new List<Buff>();
                buff.OnExpired();
                toDestroy.Add(buff);
            }
        }

        if (toDestroy != null)
        {
            foreach (Buff destroyBuff in toDestroy)
            {
                if (buffs.Contains(destroyBuff)) RemoveBuff(destroyBuff);
            }
        }
    }

    public void Died()
    {
        // Copied because each OnOwnerDied removes its buff from the list being walked.
        List<Buff> buffsCopy = new List<Buff>(buffs);

        foreach (Buff buff in buffsCopy)
            buff.OnOwnerDied();
    }


    public void RemoveBuff(BuffType buffType)
    {
        List<Buff> toDestroy = null;
        // Matches are collected first, since RemoveBuff(Buff) changes the list this loop walks.
        foreach (Buff buff in buffs)
        {
            if (buff.type == buffType)
            {
                if (toDestroy == null) toDestroy = new List<Buff>();
                toDestroy.Add(buff);
            }
        }

        if (toDestroy != null)
        {
            foreach (Buff destroyBuff in toDestroy)
            {
                RemoveBuff(destroyBuff);
            }
        }

    }

    public void RemoveBuff(Buff buff)
    {
        buffs.Remove(buff);
        // The buff's type must still be in the index, so the buff must have been added here and
        // not yet removed.
        List<Buff> buffsOfType = buffIndex[buff.type];
        buffsOfType.Remove(buff);
        if(buffsOfType.Count == 0)
        {
            buffIndex.Remove(buff.type);
        }
        buff.DestroyBuff();
    }

    public void OnAttack()
    {
        foreach (Buff buff in buffs)
            buff.OnAttack();
    }
    public float OnAttacked(float damage)
    {
        float updatedDamage;
        // Each buff gets the original damage, not a previous buff's result, and the first one that
        // returns true decides it; if none does, the damage passes unchanged.
        foreach (Buff buff in buffs)
            if (buff.OnAttacked(damage, out updatedDamage))
                return updatedDamage;
        return damage;
    }


}
