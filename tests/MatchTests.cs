/*
 * Plays fresh skirmish matches to check the computer's first build and a computer with unit
 * building turned off. It also covers building and research costs and refusals, main building
 * upgrades up to the last level, and the deaths of a unit and a main building.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void TheComputerFirstBuildsAWoodGeneratorOnItsNearestSpawn()
    {
        Match.Start("EnemyRace=Nature");
        Match.Run(3);

        // The computer's spawn at the map width less 16 mirrors the player's spawn at 16. After 3
        // s its first building is still under construction.
        Building built = Match.SpawnAt(SkirmishMap.Width - 16).building;
        Assert.Equal(BuildingKind.BloomingWood, built.buildingKind);
        Assert.Equal(Building.State.Construction, built.state);
    }

    [Fact]
    public void AComputerThatBuildsNoUnitsByItselfStillWeighsThemWithoutFailing()
    {
        Match.Start();
        var thrown = new List<string>();
        // Collects only logged exceptions, which is how a failure during an update would show up
        // in this run.
        System.Action<string, string, LogType> listen = (text, stack, type) => { if (type == LogType.Exception) thrown.Add(text); };
        Debug.logMessage += listen;
        // With DisableUnitAutoBuild set, this AI must still weigh units on each update without
        // throwing.
        Match.Local.gameObject.AddComponent<SkirmishAI>().ManualStart(Match.Local, new SkirmishConfig { DisableUnitAutoBuild = true });
        Match.Run(1);
        Debug.logMessage -= listen;

        Assert.Empty(thrown);
    }

    [Fact]
    public void BuildingPaysItsCostAndIsRefusedWithoutResourcesOrRequirements()
    {
        Match.Start();
        PlayerClass player = Match.Local;
        BuildingSpawn spawn = Match.SpawnAt(16);

        // At the start, neither a crystal generator nor the Grenade is allowed yet.
        Assert.False(spawn.IsAllowedToBuidNow(BuildingRole.CrystalGenerator, player));
        Assert.False(player.IsAllowedToResearchSpell(SpellKind.Grenade));
        spawn.Build(BuildingRole.WoodGenerator, player);
        Assert.Equal(BuildingKind.Lumbermill, spawn.building.buildingKind);
        Assert.Equal(300, player.Resources[ResourceType.Wood]);

        // With empty resources, a build leaves the spawn empty, and both tier and monster research
        // are refused.
        player.Resources = new GameResources();
        BuildingSpawn other = Match.SpawnAt(23);
        other.Build(BuildingRole.WoodGenerator, player);
        Assert.Null(other.building);
        Assert.False(player.StartResearchTier());
        Assert.False(player.ResearchMonster(MonsterKind.RevoGirl, true));
    }

    [Fact]
    public void AnUpgradeTakesItsTimeAndStopsAtTheMaxLevel()
    {
        Match.Start();
        Building main = Match.Local.MainBuilding;

        // The level 2 upgrade also starts tier research and ends within 11 s. Two more upgrades
        // bring the main building to level 4, its last, and after that a further upgrade is
        // refused and the level stays at 4.
        Assert.True(main.StartUpgrade(false));
        Assert.Equal(250, Match.Local.Resources[ResourceType.Wood]);
        Assert.Equal(100, Match.Local.Resources[ResourceType.Crystal]);
        Assert.True(Match.Local.IsTierReserching());
        Match.Run(11);
        Assert.Equal(2, Match.Local.GetCurrentTier());
        Assert.True(main.StartUpgrade(true));
        Match.Run(16);
        Assert.True(main.StartUpgrade(true));
        Match.Run(21);

        Assert.Equal(4, main.level);
        Assert.True(main.IsMaxLevel());
        Assert.False(main.StartUpgrade(true));
        Assert.Equal(4, main.level);
    }

    [Fact]
    public void AUnitStruckPastItsHealthDiesAndTheFallOfAMainBuildingEndsTheMatch()
    {
        Match.Start();
        Monster unit = Match.Local.SpawnMonster(MonsterKind.RevoGirl);
        Attackable attackable = unit.attackable;

        attackable.Hit(attackable.MaxHP + 1, DamageEffect.None, null, Match.Local.Enemy);
        // A frame is needed for the death to take effect. The unit then leaves the cells, and its
        // destroyed object compares as null under Unity's equality.
        Match.Run(Match.Step);

        Assert.False(attackable.IsAlive());
        Assert.DoesNotContain(attackable, The.Cells.GetAllUnits());
        Assert.True(unit == null);
        Assert.False(The.gameLogic.GameEnded);

        Attackable enemyMain = Match.Local.Enemy.MainBuilding.attackable;
        // The main building's fall ends the match at once, without a frame, and names the attacker
        // as the winner.
        enemyMain.Hit(1000000, DamageEffect.None, null, Match.Local);
        Assert.True(The.gameLogic.GameEnded);
        Assert.Same(Match.Local, The.gameLogic.Winner);
    }
}
