using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every unit and building on the field, and who stands where.
/// </summary>
public class Cells
{
    private readonly List<Attackable> attackables = new List<Attackable>();

    public void Add(Attackable attackable)
    {
        attackables.Add(attackable);
    }

    public void Remove(Attackable attackable)
    {
        attackables.Remove(attackable);
    }

    public IEnumerable<Attackable> GetAllUnits()
    {
        return attackables.Where(a => a != null && a.IsAlive()).ToList();
    }

    public IEnumerable<Attackable> GetEnemies(PlayerClass player)
    {
        return GetAllUnits().Where(a => player.IsEnemy(a.player));
    }

    /// <summary>
    /// The units and buildings of every side from rangeLeft left of the position to rangeRight right
    /// of it.
    /// </summary>
    public IEnumerable<Attackable> GetAttackablesInRangeAllPlayers(Vector3 position, float rangeLeft, float rangeRight)
    {
        return GetAllUnits().Where(a => a.transform.position.x >= position.x - rangeLeft && a.transform.position.x <= position.x + rangeRight);
    }
}
