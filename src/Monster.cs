using System.Linq;
using UnityEngine;

/// <summary>
/// A unit on the field. It walks the path toward the enemy's main building and stops to fight
/// what its attacks reach. A hero holds near its side's base instead, unless an enemy comes within
/// its aggro range or the player gives it a target (ManualTarget).
/// </summary>
public class Monster : Script
{
    public MonsterKind MonsterKind;
    public Attackable attackable;
    public GraphTraveler graphTraveler;
    private Attackable manualTarget;
    private float homeX;

    /// <summary>
    /// The enemy that the player set the hero on.
    /// </summary>
    public Attackable ManualTarget
    {
        get { return manualTarget; }
        set
        {
            if (value != null && value != manualTarget)
            {
                Debug.Log(name + " of " + attackable.player.name + " targets " + value.name);
            }
            manualTarget = value;
        }
    }

    public void Setup(PlayerClass player, MonsterKind kind, MonsterLevelConfig levelConfig, float x)
    {
        MonsterKind = kind;
        attackable = gameObject.AddComponent<Attackable>();
        attackable.monster = this;
        attackable.Setup(player, levelConfig.Config.UnitConfig, levelConfig.MaxHP, levelConfig.Level);
        graphTraveler = gameObject.AddComponent<GraphTraveler>();
        UnitConfig unit = attackable.config;
        graphTraveler.Place(player.MobGraph, x, Random.Range(unit.MinZ, unit.MaxZ), player.Forward);
        homeX = x;
        if (!attackable.IsHero())
        {
            foreach (SpellConfig spell in levelConfig.Config.SpellConfig)
            {
                Spell.Make(spell, player, attackable, transform);
            }
        }
    }

    public bool IsLookingToDefaultTarget()
    {
        return graphTraveler.graphPosition.GetDirection() == attackable.player.Forward;
    }

    void Update()
    {
        if (!attackable.IsAlive() || !The.gameLogic.GameStarted || The.gameLogic.GameEnded)
        {
            return;
        }
        if (ManualTarget != null && !ManualTarget.IsAlive())
        {
            ManualTarget = null;
        }
        if (attackable.AutoCast(ManualTarget))
        {
            graphTraveler.Stop();
            return;
        }
        graphTraveler.MoveTowards(GetGoalX(), attackable.config.Speed);
    }

    private float GetGoalX()
    {
        if (ManualTarget != null)
        {
            return ManualTarget.transform.position.x;
        }
        UnitConfig unit = attackable.config;
        Attackable enemy = The.Cells.GetEnemies(attackable.player)
            .Where(e => attackable.Distance(e) <= (IsAhead(e) ? unit.AggroRangeFront : unit.AggroRangeBack) && attackable.spells.Exists(s => s.IsAllowedTarget(e)))
            .OrderBy(attackable.Distance)
            .FirstOrDefault();
        if (enemy != null)
        {
            return enemy.transform.position.x;
        }
        return attackable.IsHero() ? homeX : attackable.player.DefaultTarget.transform.position.x;
    }

    private bool IsAhead(Attackable other)
    {
        float dx = other.transform.position.x - transform.position.x;
        return attackable.player.Forward == GraphDirection.Right ? dx >= 0 : dx <= 0;
    }
}
