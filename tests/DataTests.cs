/*
 * Checks the static setup tables against the game data. It covers monster level configs kept per
 * difficulty, the building for each race and role, level configs from curves, monster drops,
 * partner prices and bundle paths, hero spells and tiers.
 */
using System.Collections.Generic;
using Xunit;

public class DataTests
{
    [Fact]
    public void MonsterLevelConfigsAreKeptPerDifficulty()
    {
        // The lookups read the difficulty from the shared session player, so it is switched around
        // each call. It is put back to Normal so that later tests see the default.
        Session.sessionPlayer.DifficultyLevel = DifficultyLevel.Normal;
        MonsterLevelConfig normal = MonstersSetup.GetMonsterLevelConfig(MonsterKind.RevoGirl, 3);
        int normalCost = MonstersSetup.GetMonsterUpgradeCost(MonsterKind.RevoGirl, 3);
        Session.sessionPlayer.DifficultyLevel = DifficultyLevel.Hard;
        MonsterLevelConfig hard = MonstersSetup.GetMonsterLevelConfig(MonsterKind.RevoGirl, 3);
        Session.sessionPlayer.DifficultyLevel = DifficultyLevel.Normal;

        // A second Normal lookup returns the same instance, so configs are cached per difficulty
        // rather than rebuilt. Hard gets its own object.
        Assert.Same(normal, MonstersSetup.GetMonsterLevelConfig(MonsterKind.RevoGirl, 3));
        Assert.NotSame(normal, hard);
        Assert.Equal(250, hard.MaxHP);
        Assert.Equal(60, hard.BuyCost[ResourceType.Wood]);
        Assert.Equal(300, normalCost);
        // A kind with no table entry reports a max level of 1 instead of throwing.
        Assert.Equal(1, MonstersSetup.GetMaxLevel((MonsterKind)999));
    }

    [Fact]
    public void EachRaceHasOneBuildingForEachRole()
    {
        var expected = new Dictionary<Race, BuildingKind[]>
        {
            { Race.Human, new[] { BuildingKind.HumanMain, BuildingKind.Lumbermill, BuildingKind.CrystalMine, BuildingKind.Boiler, BuildingKind.Bastion } },
            { Race.Nature, new[] { BuildingKind.NatureMain, BuildingKind.BloomingWood, BuildingKind.CrystalTemple, BuildingKind.PredatorFlower, BuildingKind.ElfCamp } },
            { Race.Aliens, new[] { BuildingKind.InvadersMain, BuildingKind.WoodPowerStation, BuildingKind.PrismaticEnergiser, BuildingKind.PrismaticTower, BuildingKind.WarpGate } },
        };
        // The roles follow the order of each race's array, so index i pairs a role with its
        // building, and both directions of the lookup are checked.
        var roles = new[] { BuildingRole.Main, BuildingRole.WoodGenerator, BuildingRole.CrystalGenerator, BuildingRole.DefenseTower, BuildingRole.RallyPoint };
        foreach (var race in expected)
        {
            for (int i = 0; i < roles.Length; i++)
            {
                Assert.Equal(race.Value[i], BuildingsSetup.GetBuildingKind(race.Key, roles[i]));
                Assert.Equal(roles[i], BuildingsSetup.GetBuildingRole(race.Value[i]));
            }
        }
        // Neutral is in the table but has no main building, so the lookup gives None. Race.None
        // has no entry at all and throws KeyNotFoundException. Level 5 is past the main building's
        // last level, 4, so its config is null.
        Assert.Equal(BuildingKind.None, BuildingsSetup.GetBuildingKind(Race.Neutral, BuildingRole.Main));
        Assert.Throws<KeyNotFoundException>(() => BuildingsSetup.GetBuildingKind(Race.None, BuildingRole.Main));
        Assert.Null(BuildingsSetup.GetBuildingConfig(BuildingKind.None));
        Assert.Null(BuildingsSetup.GetBuildingLevelConfig(BuildingKind.HumanMain, 5));
    }

    [Fact]
    public void BuildingLevelsComeFromTheirCurves()
    {
        BuildingLevelConfig third = BuildingsSetup.GetBuildingLevelConfig(BuildingKind.HumanMain, 3);

        Assert.Equal(15, third.UpgradeTime);
        Assert.Equal(200, third.UpgradeIngameCost[ResourceType.Wood]);
        Assert.Equal(200, third.UpgradeIngameCost[ResourceType.Crystal]);
        Assert.Equal(300, BuildingsSetup.GetBuildingLevelConfig(BuildingKind.Lumbermill, 3).ResourceGenerationSpeed[ResourceType.Wood]);
    }

    [Fact]
    public void MonstersDropTheItemsThatNameThem()
    {
        ArtifactsDropConfig drops = ArtifactsSetup.MonsterDrop[MonsterKind.Mastadont];

        // Drop chances are curves too, read here at level 1. A monster without drops has no key,
        // so indexing it would throw.
        Assert.Equal(0.01f, drops[ArtifactKind.HydraulicServoAmplifier].GetValue(1));
        Assert.Equal(0.01f, drops[ArtifactKind.ReactorControlUnit].GetValue(1));
        Assert.False(ArtifactsSetup.MonsterDrop.ContainsKey(MonsterKind.RevoGirlSmall));
    }

    [Fact]
    public void PartnersHavePricesAndPublishersHostTheBundles()
    {
        ItemPrice price = PartnerSetup.Partners[PartnerKind.Xsolla].Prices[ItemType.purchase_55_rubies];

        // A price is split into base and bonus rubies, and only their sum is fixed at 55.
        Assert.Equal(55, price.baseRubies + price.bonusRubies);
        // With no partner setting, the current config is the PlaystoreAndroid entry itself.
        Assert.Same(PartnerSetup.Partners[PartnerKind.PlaystoreAndroid], PartnerSetup.CurrentPartnerConfig);
        Assert.Equal("http://content.studio.example/steamdefense/bundles/1/a.unity3d", PartnerSetup.GetAssetBundlePath(default(Pack), false, "a.unity3d"));
        Assert.Equal("http://static1.publisher.example/content/1/a.unity3d", PartnerSetup.Publishers[PublisherKind.Eva].FastAssetBundleServers.GetPath("a.unity3d"));
    }

    [Fact]
    public void HeroSpellsComeFromTheHeroLists()
    {
        // Spell configs are the very objects in the hero lists, so changing a list entry changes
        // what GetSpellConfig returns.
        Assert.Same(ElfSpells.Spells.Find(s => s.SpellKind == SpellKind.ChainLightning), SpellsSetup.GetSpellConfig(SpellKind.ChainLightning));
        Assert.Equal(Race.Aliens, SpellsSetup.GetSpellConfig(SpellKind.StealUnit).Race);
        Assert.Equal(100, SpellsSetup.GetSpellConfig(SpellKind.Grenade).ResearchCost[ResourceType.Wood]);
    }

    [Fact]
    public void TiersFollowTheRequirements()
    {
        // Monsters is keyed by race and then by tier. Human tier 4 holds only the Airship, and the
        // aliens have four tier entries.
        Assert.Equal(new[] { MonsterKind.Airship }, TiersSetup.Monsters[Race.Human][4]);
        Assert.Equal(2, TiersSetup.GetMonsterTier(Race.Human, MonsterKind.SawMachine));
        Assert.Equal(2, TiersSetup.GetSpellTier(Race.Nature, SpellKind.Tornado));
        Assert.Equal(4, TiersSetup.GetSpellTier(Race.Nature, SpellKind.VolcanoEruption));
        Assert.Equal(4, TiersSetup.Monsters[Race.Aliens].Count);
    }
}
