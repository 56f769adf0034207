/*
 * Tests spell casting: energy cost and range of hand casts, category filters with damage factors,
 * cooldowns shared within a group, casts by the computer's hero, and splash from a unit's death
 * spell. HeroSpell fetches the local hero's spell of one kind. EnemyAt puts a frozen enemy monster
 * on the local mob graph at a given x, so targets stay where each test placed them.
 */
using System.Linq;
using Xunit;

public class SpellTests
{
    private static Spell HeroSpell(SpellKind kind)
    {
        // Single throws if the hero has none or several spells of this kind, so the test fails at
        // once.
        return Match.Local.Hero.attackable.spells.Single(s => s.config.SpellKind == kind);
    }

    private static Monster EnemyAt(MonsterKind kind, float x)
    {
        Monster enemy = Match.Local.Enemy.SpawnMonster(kind);
        enemy.graphTraveler.Place(Match.Local.MobGraph, x, 2, GraphDirection.Left);
        // Disabling the monster keeps it from moving or acting, so its position and HP change only
        // through spells.
        enemy.enabled = false;
        return enemy;
    }

    [Fact]
    public void ACastPaysItsEnergyAndStrikesWithinItsRange()
    {
        Match.Start("Race=Nature");
        Spell lightning = HeroSpell(SpellKind.GlobalLightning);
        Spell shot = HeroSpell(SpellKind.Lightning);
        Monster far = EnemyAt(MonsterKind.Hammer, SkirmishMap.MainSpawn + 30);
        float energy = Match.Local.Hero.attackable.Energy;

        // The only enemy is 30 past the main spawn, so this hand cast fails, and the next assert
        // shows a failed cast costs no energy.
        Assert.False(shot.CastByHand());
        Assert.Equal(energy, Match.Local.Hero.attackable.Energy);
        Assert.True(lightning.CastByHand());
        Match.Run(0.2f);

        // Armor scales the 190 damage by 100/(100+Armor): with Armor 25 that is 19000/125 = 152
        // lost. HP is compared to two decimal places.
        Assert.Equal(far.attackable.MaxHP - 190 * 100 / (100 + far.attackable.config.Armor), far.attackable.HP, 2);
        Monster near = EnemyAt(MonsterKind.Hammer, SkirmishMap.MainSpawn + 5);
        energy = Match.Local.Hero.attackable.Energy;
        Assert.True(shot.CastByHand());
        // A successful hand Lightning cast costs 6 energy, checked to one decimal place.
        Assert.Equal(energy - 6, Match.Local.Hero.attackable.Energy, 1);
    }

    [Fact]
    public void ASpellStrikesOnlyTheCategoriesItAllowsAndByTheirFactor()
    {
        Match.Start("Race=Nature");
        Spell earthquake = Spell.Make(SpellsSetup.GetSpellConfig(SpellKind.Earthquake), Match.Local, Match.Local.Hero.attackable, Match.Local.Hero.transform);
        Attackable hero = Match.Local.Enemy.Hero.attackable;
        Monster eagle = EnemyAt(MonsterKind.Eagle, SkirmishMap.MainSpawn + 4);
        // The made spell is owned by the local hero's attackable, so its energy is set here before
        // the cast.
        Match.Local.Hero.attackable.Energy = 150;

        // Earthquake refuses both the eagle and the enemy main building, so neither is a valid
        // target.
        Assert.False(earthquake.CanStrike(eagle.attackable));
        Assert.False(earthquake.CanStrike(Match.Local.Enemy.MainBuilding.attackable));
        Assert.True(earthquake.Cast(hero, hero.transform.position));
        Match.Run(1.1f);
        // Heroes take the 0.5 factor: 100 × 0.5 = 50 damage, and with Armor 25 that becomes 40
        // lost.
        Assert.Equal(hero.MaxHP - 100 * 0.5f * 100 / (100 + hero.config.Armor), hero.HP, 1);
    }

    [Fact]
    public void ASpellWaitsForItsCooldownAndItsGroup()
    {
        Match.Start("Race=Nature");
        Spell global = HeroSpell(SpellKind.GlobalLightning);
        EnemyAt(MonsterKind.Hammer, SkirmishMap.MainSpawn + 30);

        Assert.True(global.CastByHand());
        Match.Run(1);
        Assert.False(global.CastByHand());
        // One second after casting, the cooldown reads 0.85 to 0.95, which fits a cooldown near 10
        // s; 9.5 s more passes it.
        Assert.InRange(global.GetCooldownPercent(), 0.85f, 0.95f);
        Match.Run(9.5f);
        Assert.True(global.CastByHand());

        Building boiler = Match.SpawnAt(30).Place(BuildingKind.Boiler, Match.Local, 0);
        Spell steam = boiler.attackable.spells.Single();
        // This config shares the Steam cooldown group with the boiler's own spell.
        SpellConfig second = new SpellConfig { SpellKind = SpellKind.WaveOfSteam, ColldownGroup = SpellCooldownGroup.Steam, AttackRange = 50, AttackDamage = 1 };
        Spell other = Spell.Make(second, Match.Local, boiler.attackable, boiler.transform);
        Monster target = EnemyAt(MonsterKind.Hammer, 34);
        Assert.True(steam.Cast(target.attackable, target.transform.position));
        Match.Run(0.6f);
        // The other spell was never cast, yet it fails because the boiler's cast 0.6 s earlier put
        // the whole Steam group on cooldown.
        Assert.False(other.Cast(target.attackable, target.transform.position));
    }

    [Fact]
    public void TheComputersHeroCastsTheSpellsItHasResearchedOnAnEnemyInRange()
    {
        Match.Start("EnemyRace=Nature");
        Attackable hero = Match.Local.Enemy.Hero.attackable;
        Monster unit = Match.Local.SpawnMonster(MonsterKind.Hammer);
        unit.graphTraveler.Place(Match.Local.MobGraph, 30, 2, GraphDirection.Right);
        unit.enabled = false;
        hero.Energy = 150;
        // With 150 energy and 10.2 s of play, the unit takes exactly one 190 hit. Earthquake stays
        // unresearched, so it never adds damage.
        Match.Run(10.2f);

        Assert.False(Match.Local.Enemy.IsSpellResearched(SpellKind.Earthquake));
        Assert.Equal(unit.attackable.MaxHP - 190 * 100 / (100 + unit.attackable.config.Armor), unit.attackable.HP, 2);
    }

    [Fact]
    public void ADeathSpellStrikesTheEnemiesWithinItsRadiusWhereTheUnitDied()
    {
        Match.Start();
        Monster copter = Match.Local.SpawnMonster(MonsterKind.SteamoCopter);
        copter.graphTraveler.Place(Match.Local.MobGraph, 60, 2, GraphDirection.Right);
        Monster near = EnemyAt(MonsterKind.Hammer, 61.5f);
        Monster far = EnemyAt(MonsterKind.Hammer, 62.5f);

        // Ten times its MaxHP kills the copter outright, triggering its death spell at x = 60.
        copter.attackable.Hit(copter.attackable.MaxHP * 10, DamageEffect.None, null, Match.Local.Enemy);

        // The splash of 100 falls off to none at the radius of 2: a quarter of it at 1.5.
        Assert.Equal(near.attackable.MaxHP - 25 * 100 / (100 + near.attackable.config.Armor), near.attackable.HP, 2);
        // The far monster sits 2.5 away, outside the radius of 2, so it keeps full HP.
        Assert.Equal(far.attackable.MaxHP, far.attackable.HP);
    }
}
