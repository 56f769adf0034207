using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// An amount of each resource; a kind that is not set reads 0. A new one holds every kind.
/// </summary>
public class GameResources : Dictionary<ResourceType, int>
{
    public GameResources()
    {
        foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
        {
            base[type] = 0;
        }
    }

    /// <summary>
    /// The third place names no resource the game has (the data leave it at 0); the fourth is energy.
    /// </summary>
    public GameResources(int wood, int crystal, int unused, int energy) : this()
    {
        base[ResourceType.Wood] = wood;
        base[ResourceType.Crystal] = crystal;
        base[ResourceType.Energy] = energy;
    }

    public GameResources(GameResources other) : this()
    {
        Increase(other);
    }

    public GameResources(GameResources other, float scale) : this()
    {
        foreach (var entry in other)
        {
            base[entry.Key] = (int)(entry.Value * scale);
        }
    }

    public new int this[ResourceType type]
    {
        get
        {
            int amount;
            return TryGetValue(type, out amount) ? amount : 0;
        }
        set { base[type] = value; }
    }

    /// <summary>Adds to what the kind holds, so an initializer may name a kind once or more.</summary>
    public new void Add(ResourceType type, int amount)
    {
        Increase(type, amount);
    }

    public void Increase(ResourceType type, int amount)
    {
        this[type] += amount;
    }

    public void Increase(GameResources other)
    {
        foreach (var entry in other)
        {
            this[entry.Key] += entry.Value;
        }
    }

    public void Decrease(GameResources other)
    {
        foreach (var entry in other)
        {
            this[entry.Key] -= entry.Value;
        }
    }

    public new void Clear()
    {
        foreach (ResourceType type in Keys.ToList())
        {
            base[type] = 0;
        }
    }

    public override string ToString()
    {
        string amounts = string.Join(", ", this.Where(e => e.Value != 0).Select(e => e.Key + " " + e.Value));
        return amounts.Length > 0 ? amounts : "nothing";
    }
}

/// <summary>
/// An amount of each resource that depends on the level.
/// </summary>
public class GameResourcesLevel : IEnumerable<KeyValuePair<ResourceType, lfloat>>
{
    private readonly Dictionary<ResourceType, lfloat> amounts = new Dictionary<ResourceType, lfloat>();

    public void Add(ResourceType type, lfloat amount)
    {
        amounts.Add(type, amount);
    }

    /// <summary>
    /// The amounts at the level, of the resources this names only.
    /// </summary>
    public GameResources GetValue(int level)
    {
        var result = new GameResources();
        foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
        {
            lfloat amount;
            if (amounts.TryGetValue(type, out amount))
            {
                result[type] = amount.GetIntValue(level);
            }
            else
            {
                result.Remove(type);
            }
        }
        return result;
    }

    public IEnumerator<KeyValuePair<ResourceType, lfloat>> GetEnumerator()
    {
        return amounts.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
