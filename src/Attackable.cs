using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// What can be struck on the field, a unit or a building: its side, health and energy, and the
/// spells it casts by itself.
/// </summary>
public class Attackable : Script
{
    public PlayerClass player;
    public Monster monster;
    public Building building;
    public UnitConfig config;
    public int level = 1;
    public float HP;
    public float MaxHP;
    public float Energy;
    internal readonly List<Spell> spells = new List<Spell>();
    internal float globalCooldownEnd;
    internal readonly Dictionary<SpellCooldownGroup, float> groupCooldownEnd = new Dictionary<SpellCooldownGroup, float>();
    private float lastHitTime = float.NegativeInfinity;
    internal readonly BuffContainer buffs = new BuffContainer();
    internal readonly List<Transform> renderers = new List<Transform>();
    private readonly Dictionary<DamageEffect, DamageEffectPrefab> damageEffects = new Dictionary<DamageEffect, DamageEffectPrefab>();

    public float HpPercent
    {
        get { return MaxHP > 0 ? HP / MaxHP : 0; }
    }

    public void Setup(PlayerClass owner, UnitConfig unitConfig, float maxHp, int unitLevel)
    {
        player = owner;
        config = unitConfig;
        level = unitLevel;
        MaxHP = maxHp;
        HP = maxHp;
        Energy = unitConfig.InitialEnergy;
        var box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(Mathf.Max(1, 2 * unitConfig.HalfWidth), 14, 1);
        box.center = new Vector3(0, -2, 0);
        The.Cells.Add(this);
    }

    /// <summary>
    /// The health with the damage that is still to be applied; every hit applies at once here.
    /// </summary>
    public float HpWithAccumulator
    {
        get { return HP; }
    }

    public void AddBuff(Buff buff)
    {
        buffs.Add(buff);
    }

    /// <summary>
    /// Something that shows on the unit, such as a buff's effect, counted among its renderers.
    /// </summary>
    public void AddRenderer(Transform renderer)
    {
        renderers.Add(renderer);
    }

    public bool IsAlive()
    {
        return HP > 0 && this != null;
    }

    public bool IsHero()
    {
        return Is(UnitCategory.Hero);
    }

    public bool IsFlying()
    {
        return Is(UnitCategory.Flying);
    }

    public bool Is(UnitCategory category)
    {
        return (config.Category & category) != 0;
    }

    public float Distance(Attackable other)
    {
        return Mathf.Abs(transform.position.x - other.transform.position.x);
    }

    /// <summary>
    /// Takes a strike, as its buffs change it and less what the armour holds off; at no health left
    /// the unit dies.
    /// </summary>
    public void Hit(float damage, DamageEffect damageEffect, Spell spell, PlayerClass attacker)
    {
        if (!IsAlive())
        {
            return;
        }
        damage = buffs.OnAttacked(damage);
        damage = damage * 100 / (100 + Mathf.Max(0, config.Armor));
        HP -= damage;
        player.DamageTaken += damage;
        if (building != null && building.listener != null)
        {
            building.listener.OnHit(building.buildingKind, damage);
        }
        lastHitTime = Time.time;
        ShowHit(damageEffect, damage);
        if (HP <= 0)
        {
            Die();
        }
    }

    /// <summary>
    /// Shows a strike that has an effect: the strike's effects and the unit's own (blood, sparks),
    /// each by the prefab for it, which is copied onto the unit at its first use.
    /// </summary>
    private void ShowHit(DamageEffect damageEffect, float damage)
    {
        if (damageEffect == DamageEffect.None)
        {
            return;
        }
        foreach (var prefab in PrefabLibrary.damageEffects)
        {
            if ((prefab.Key & (damageEffect | config.DamageEffects)) == 0)
            {
                continue;
            }
            DamageEffectPrefab effect;
            if (!damageEffects.TryGetValue(prefab.Key, out effect))
            {
                effect = Instantiate(prefab.Value, transform);
                damageEffects[prefab.Key] = effect;
            }
            effect.Make(transform, damage);
        }
    }

    public void Heal(float amount)
    {
        HP = Mathf.Min(MaxHP, HP + amount);
    }

    private void Die()
    {
        HP = 0;
        Debug.Log(name + " of " + player.name + " died");
        buffs.Died();
        The.Cells.Remove(this);
        player.OnDied(this);
        SpellConfig deathSpell = monster != null ? MonstersSetup.GetMonsterConfig(monster.MonsterKind).DeathSpell : null;
        if (deathSpell != null)
        {
            Spell strike = Spell.Make(deathSpell, player, null, player.transform);
            strike.Cast(null, transform.position, true);
            // The spell strikes once: it goes when it has struck.
            Destroy(strike.gameObject, deathSpell.CastTime.GetValue(strike.level));
        }
        if (building != null)
        {
            The.gameLogic.cameraScroller.Shake(0.5f, 1);
        }
        Destroy(gameObject);
    }

    void Update()
    {
        if (!IsAlive())
        {
            return;
        }
        if (Time.time - lastHitTime > config.AutoHealDelay)
        {
            Heal(config.AutoHealSpeed.GetValue(level) * Time.deltaTime);
        }
        if (Time.time - lastHitTime > config.EnergyRegenDelay)
        {
            Energy = Mathf.Min(config.MaxEnergy, Energy + config.EnergyRegenSpeed.GetValue(level) * Time.deltaTime);
        }
        buffs.Update();
    }

    /// <summary>
    /// Casts each spell that casts by itself on the nearest one it may strike, the manual target
    /// first, and the hero of a side that the computer plays its hero spells too, logged as a cast
    /// by hand; tells whether an enemy was within reach of an attack.
    /// </summary>
    public bool AutoCast(Attackable manualTarget)
    {
        bool engaged = false;
        foreach (Spell spell in spells)
        {
            bool heroSpell = !spell.config.DefaultAttack && !spell.config.Automatic && building == null;
            if (heroSpell && (player.skirmishAI == null || !IsHero()))
            {
                continue;
            }
            Attackable target = manualTarget != null && manualTarget.IsAlive() && spell.CanStrike(manualTarget)
                ? manualTarget
                : The.Cells.GetAllUnits().Where(spell.CanStrike).OrderBy(Distance).FirstOrDefault();
            if (target == null)
            {
                continue;
            }
            engaged |= !heroSpell && spell.config.Kind == SpellTarget.OnEnemy;
            spell.Cast(target, target.transform.position, heroSpell);
        }
        return engaged;
    }
}
