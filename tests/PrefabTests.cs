/*
 * Checks the prefab library of a fresh match: lookups by kind, rank icons by race and level, and
 * quality filters that remove or hide objects above the chosen quality.
 */
using UnityEngine;
using Xunit;

public class PrefabTests
{
    [Fact]
    public void TheMatchTakesItsPrefabsFromTheLibrary()
    {
        Match.Start();

        Assert.Equal(MonsterKind.RevoGirl, PrefabLibrary.GetMonsterPrefabConfig(MonsterKind.RevoGirl).MonsterKind);
        Assert.Equal(BuildingKind.Boiler, PrefabLibrary.GetBuildingPrefabConfig(BuildingKind.Boiler).BuildingKind);
        // A spell prefab points back at its own config, so the lookup and the component's field
        // are the same object.
        Assert.Same(PrefabLibrary.GetSpellPrefabConfig(SpellKind.Lightning), PrefabLibrary.GetSpellPrefabConfig(SpellKind.Lightning).GetComponent<Spell>().prefabConfig);
        Assert.Equal(DamageEffect.Blood, PrefabLibrary.GetDamageEffectPrefab(DamageEffect.Blood).DamageEffect);
        Assert.Equal("Elf_versus_small", PrefabLibrary.GetVersusImage(MonsterKind.Elf, VersusImageKind.Small).name);
        // Entries that are absent give null rather than throwing.
        Assert.Null(PrefabLibrary.GetVersusImage(MonsterKind.RevoGirl, VersusImageKind.Big));
        Assert.Null(PrefabLibrary.GetPopup(typeof(IngamePopup), false));
        Assert.NotNull(Match.Local.SpawnMonster(MonsterKind.Hammer).GetComponent<UnitPrefabConfig>());
        // A spawned Hammer carries a UnitPrefabConfig, while the library's own prefab keeps its AI
        // disabled.
        Assert.False(PrefabLibrary.GetMonsterPrefabConfig(MonsterKind.Hammer).GetComponent<AbstractAI>().enabled);
    }

    [Fact]
    public void ARankIconServesFourLevelsOfItsRace()
    {
        Match.Start();

        // Each icon covers four levels: 4 gives rank 1, 9 gives rank 3, and 100, past the last
        // icon, keeps rank 4. The aliens have no icons.
        Assert.Equal("HumanRank1", PrefabLibrary.GetRankIcon(Race.Human, 4).name);
        Assert.Equal("HumanRank3", PrefabLibrary.GetRankIcon(Race.Human, 9).name);
        Assert.Equal("NatureRank4", PrefabLibrary.GetRankIcon(Race.Nature, 100).name);
        Assert.Null(PrefabLibrary.GetRankIcon(Race.Aliens, 1));
    }

    [Fact]
    public void QualityFiltersKeepOnlyWhatTheLevelAllows()
    {
        Match.Start("Quality=Low");
        var filtered = new GameObject("Filtered");
        // The objects start inactive so the filters run only when activated, after MinQuality is
        // set.
        filtered.SetActive(false);
        filtered.AddComponent<QualityFilter>().MinQuality = Quality.VeryHigh;
        var lossless = new GameObject("Lossless");
        lossless.SetActive(false);
        QualityFilterLossless filter = lossless.AddComponent<QualityFilterLossless>();
        filter.MinQuality = Quality.VeryHigh;

        filtered.SetActive(true);
        lossless.SetActive(true);
        Match.Run(Match.Step);
        // Below its quality, the plain filter destroys its object, while the lossless one only
        // deactivates it so that it can come back.
        Assert.True(filtered == null);
        Assert.False(lossless.activeSelf);
        Assert.NotNull(GameObject.Find("SceneryLow"));
        Assert.Null(GameObject.Find("SceneryVeryHigh"));

        PlayerPrefs.SetString("Quality", "VeryHigh");
        filter.CheckFilter();
        Assert.True(lossless.activeSelf);

        // A new match clears the static list of lossless filters.
        Match.Start();
        Assert.DoesNotContain(filter, QualityDetection.QualityFilterLosslessList);
    }
}
