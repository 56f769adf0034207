using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A spell or an attack, cast by a unit, a building or the side itself, that does what its
/// SpellConfig says: it costs CastCost, strikes after CastTime within AttackRange, over
/// SplashAttackRadius, those that its target kind and categories allow, then cools down. A side's
/// unit build is such a spell too (BuildUnit): it costs the unit, takes its build time, and the
/// unit appears.
/// </summary>
public class Spell : Script
{
    public SpellConfig config;
    public SpellPrefabConfig prefabConfig;
    public Attackable owner;
    public PlayerClass player;
    public int level = 1;
    public MonsterKind monsterKind;
    private float cooldownStart;
    private float cooldownEnd;
    private bool casting;

    public static Spell Make(SpellConfig config, PlayerClass player, Attackable owner, Transform parent)
    {
        Spell spell = Instantiate(PrefabLibrary.GetSpellPrefabConfig(config.SpellKind).GetComponent<Spell>(), parent);
        spell.config = config;
        spell.player = player;
        spell.owner = owner;
        if (owner != null)
        {
            spell.level = owner.level;
            owner.spells.Add(spell);
        }
        return spell;
    }

    /// <summary>
    /// How much of the cooldown is left: 1 just after a cast, 0 when it may be cast again.
    /// </summary>
    public float GetCooldownPercent()
    {
        if (Time.time >= cooldownEnd || cooldownEnd <= cooldownStart)
        {
            return 0;
        }
        return (cooldownEnd - Time.time) / (cooldownEnd - cooldownStart);
    }

    public bool IsReady()
    {
        if (casting || Time.time < cooldownEnd)
        {
            return false;
        }
        if (owner == null)
        {
            return true;
        }
        float groupEnd;
        return Time.time >= owner.globalCooldownEnd
            && !(config.ColldownGroup != SpellCooldownGroup.None && owner.groupCooldownEnd.TryGetValue(config.ColldownGroup, out groupEnd) && Time.time < groupEnd);
    }

    public bool CanPay()
    {
        float energy = config.CastCost[ResourceType.Energy];
        return player.Fits(config.CastCost) && (energy <= 0 || (owner != null && owner.Energy >= energy));
    }

    /// <summary>
    /// Whether the spell may strike that one: the side and categories it allows, alive, within
    /// range of the caster.
    /// </summary>
    public bool CanStrike(Attackable target)
    {
        return IsAllowedTarget(target) && (owner == null || InRange(target.transform.position, target));
    }

    public bool InRange(Vector3 point, Attackable target)
    {
        float distance = Mathf.Abs(point.x - owner.transform.position.x);
        if (config.RangeKind == RangeKind.Border)
        {
            distance -= owner.config.HalfWidth + (target != null ? target.config.HalfWidth : 0);
        }
        return distance <= Mathf.Max(config.AttackRange.GetValue(level), 0.5f) && distance >= config.MinAttackRange;
    }

    /// <summary>
    /// Whether the spell may strike that one wherever it stands: alive, of the side and the
    /// categories it allows, and something to do to it.
    /// </summary>
    public bool IsAllowedTarget(Attackable target)
    {
        if (target == null || !target.IsAlive() || target == owner)
        {
            return false;
        }
        bool enemy = player.IsEnemy(target.player);
        bool side = config.Kind == SpellTarget.OnFriend ? !enemy : enemy || config.FriendlyFire;
        if (!side)
        {
            return false;
        }
        if (Damage() <= 0 && config.SplashAttackDamage.GetValue(level) <= 0 || (config.Kind == SpellTarget.OnFriend && target.HP >= target.MaxHP))
        {
            return false;
        }
        if (config.IncludeCategory != null && config.IncludeCategory.Count > 0 && !config.IncludeCategory.Any(target.Is))
        {
            return false;
        }
        return config.ExcludeCategory == null || !config.ExcludeCategory.Any(target.Is);
    }

    /// <summary>
    /// Pays the cost and starts the spell on the target, or on the point where there is none; false
    /// when it is not ready, out of range or the cost does not fit.
    /// </summary>
    public bool Cast(Attackable target, Vector3 point)
    {
        return Cast(target, point, false);
    }

    /// <summary>
    /// The hero casts the spell by the player's hand: on the hero's target, else on the nearest
    /// one it may strike; the log tells the cost and whom it struck.
    /// </summary>
    public bool CastByHand()
    {
        Attackable manual = owner.monster == null ? null : owner.monster.ManualTarget;
        Attackable target = manual != null && CanStrike(manual) ? manual : The.Cells.GetAllUnits().Where(CanStrike).OrderBy(owner.Distance).FirstOrDefault();
        if (target == null || !Cast(target, target.transform.position, true))
        {
            Debug.Log(owner.name + " can't cast " + config.SpellKind + " now");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Casts as Cast does; byHand logs the cast (a cast of the side alone, such as a death spell,
    /// logs only whom it strikes).
    /// </summary>
    internal bool Cast(Attackable target, Vector3 point, bool byHand)
    {
        if (!IsReady() || !CanPay() || (owner != null && !owner.IsAlive()))
        {
            return false;
        }
        if (owner != null && config.SpellKind != SpellKind.BuildUnit && !InRange(point, target))
        {
            return false;
        }
        if (owner != null)
        {
            owner.Energy -= config.CastCost[ResourceType.Energy];
            owner.globalCooldownEnd = Time.time + config.GlobalCooldown.GetValue(level);
            if (config.ColldownGroup != SpellCooldownGroup.None)
            {
                owner.groupCooldownEnd[config.ColldownGroup] = Time.time + config.CooldownDelay.GetValue(level);
            }
        }
        player.Consume(config.CastCost);
        if (byHand && owner != null)
        {
            Debug.Log(owner.name + " of " + player.name + " casts " + config.SpellKind + " on " + target.name + " for " + config.CastCost);
        }
        if (owner != null && owner.monster == player.Hero) StatisticCollector.SpellCast(config.SpellKind, this);
        StartCoroutine(Strike(target, point, byHand));
        return true;
    }

    private IEnumerator Strike(Attackable target, Vector3 point, bool byHand)
    {
        casting = true;
        float castTime = config.CastTime.GetValue(level);
        if (castTime > 0)
        {
            yield return new WaitForSeconds(castTime);
        }
        casting = false;
        cooldownStart = Time.time;
        cooldownEnd = Time.time + config.CooldownDelay.GetValue(level);
        if (config.SpellKind == SpellKind.BuildUnit)
        {
            StatisticCollector.UnitBuilt(player.SpawnMonster(monsterKind));
        }
        else if (owner == null || owner.IsAlive())
        {
            Apply(target, target != null && target.IsAlive() ? target.transform.position : point, byHand);
        }
    }

    private float Damage()
    {
        return config.AttackDamage + config.AttackDamageByHeroLevel.GetValue(level);
    }

    private void Apply(Attackable target, Vector3 center, bool byHand)
    {
        if (owner != null && config.Kind == SpellTarget.OnEnemy)
        {
            owner.buffs.OnAttack();
        }
        float radius = config.SplashAttackRadius;
        List<Attackable> struck;
        if (radius > 0)
        {
            IEnumerable<Attackable> near = The.Cells.GetAllUnits()
                .Where(a => IsAllowedTarget(a) && Mathf.Abs(a.transform.position.x - center.x) <= radius)
                .OrderBy(a => Mathf.Abs(a.transform.position.x - center.x));
            struck = (config.SplashMaxMonsterCount > 0 ? near.Take(config.SplashMaxMonsterCount) : near).ToList();
        }
        else
        {
            struck = IsAllowedTarget(target) ? new List<Attackable> { target } : new List<Attackable>();
        }
        float splash = config.SplashAttackDamage.GetValue(level);
        float direct = Damage();
        foreach (Attackable a in struck)
        {
            float damage = direct;
            if (radius > 0 && (a != target || direct <= 0))
            {
                float full = splash > 0 ? splash : direct;
                damage = Mathf.Lerp(full, config.MinSplashDamage, Mathf.Abs(a.transform.position.x - center.x) / radius);
            }
            if (config.DamageKoef != null)
            {
                foreach (var koef in config.DamageKoef)
                {
                    if (a.Is(koef.Key))
                    {
                        damage *= koef.Value;
                    }
                }
            }
            if (byHand)
            {
                Debug.Log("  " + config.SpellKind + " strikes " + a.name + " of " + a.player.name + " for " + Mathf.RoundToInt(damage));
            }
            if (config.Kind == SpellTarget.OnFriend)
            {
                a.Heal(damage);
            }
            else
            {
                a.Hit(damage, config.DamageEffects, this, player);
                PutDamageOverTime(a);
            }
        }
    }

    /// <summary>
    /// A strike whose effect lasts (EffectDuration) with a power (EffectPower) leaves that much
    /// damage a second on the one struck for that long; a repeat renews it rather than stacking.
    /// The data name no health that it leaves, so it may kill.
    /// </summary>
    private void PutDamageOverTime(Attackable a)
    {
        float damagePerSecond = config.EffectPower.GetValue(level);
        if (config.EffectDuration > 0 && damagePerSecond > 0 && a.IsAlive())
        {
            DamageOverTimeNonStack.TryAdd(MatchPrefabs.damageOverTime, damagePerSecond, float.NegativeInfinity, config.EffectDuration, a, BuffType.DamageOverTime, player);
        }
    }
}

/// <summary>
/// A side's unit builds: a build spell for each unit kind.
/// </summary>
public class UnitBuildContainer
{
    private readonly PlayerClass player;
    private readonly Dictionary<MonsterKind, Spell> spells = new Dictionary<MonsterKind, Spell>();

    public UnitBuildContainer(PlayerClass player)
    {
        this.player = player;
    }

    public Spell GetUnitBuidSpell(MonsterKind monsterKind)
    {
        Spell spell;
        if (!spells.TryGetValue(monsterKind, out spell))
        {
            MonsterLevelConfig unit = MonstersSetup.GetMonsterLevelConfig(monsterKind, 1);
            var config = new SpellConfig
            {
                SpellKind = SpellKind.BuildUnit,
                Race = player.Race,
                CastCost = unit.BuyCost,
                CastTime = unit.BuildTime,
                CooldownDelay = unit.BuildCooldown,
            };
            spell = Spell.Make(config, player, null, player.transform);
            spell.monsterKind = monsterKind;
            spells.Add(monsterKind, spell);
        }
        return spell;
    }
}
