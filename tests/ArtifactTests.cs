using System;
using UnityEngine;
using Xunit;

public class ArtifactTests
{
    // A player who owns one item of the kind at the level, durability one half.
    private static Artifact Owned(ArtifactKind kind, int level)
    {
        EngineHost.Reset();
        var artifact = new Artifact(kind, level, 7) { Durability = 0.5f };
        Session.sessionPlayer.artifacts.Clear();
        Session.sessionPlayer.artifacts.Add(artifact);
        return artifact;
    }

    [Fact]
    public void ThePlayersItemsAndBonusHistoriesLoadAndSaveBackTheSame()
    {
        EngineHost.Reset();
        const string items = "/*json*/{\"_t\":\"Artifact\",\"Durability\":0.5,\"ArtifactKind\":\"PlatinumReaction\\\\u0421atalyst\",\"Level\":{\"value\":3},\"Serial\":11}\n"
            + "/*json*/{\"_t\":\"Artifact\",\"ArtifactKind\":\"Crown\",\"Level\":{\"value\":1}}";
        var lastUsed = new DateTime(2026, 12, 12, 10, 0, 0);
        string histories = "daily " + new BonusHistory(lastUsed, 3).Serialize() + "\nvip {\"_t\":\"BonusHistory\",\"oneTimeAllowed\":true}";
        PlayerPrefs.SetString("artifacts", items);
        PlayerPrefs.SetString("bonusHistory", histories);

        Session.sessionPlayer.Load();
        var player = Session.GetPlayer();
        Assert.Equal("PlatinumReaction\u0421atalyst 3 0.5", player.artifacts[0].ArtifactKind + " " + player.artifacts[0].Level + " " + player.artifacts[0].Durability);
        Assert.Equal(lastUsed, player.bonusHistory["daily"].lastUsed);
        Assert.True(player.bonusHistory["vip"].oneTimeAllowed);
        Session.SaveToServer(localSave: true, cloudSave: false, updateDate: false);
        Assert.Equal(items, PlayerPrefs.GetString("artifacts"));
        Assert.Equal(histories, PlayerPrefs.GetString("bonusHistory"));
    }

    [Fact]
    public void PricesFollowTheLevel()
    {
        var artifact = Owned(ArtifactKind.PlatinumReactionCatalyst, 1);
        PlayerPrefs.SetInt("maxUnlockedLevel", 4);

        Assert.Equal(new[] { 5000, 1000, 2000, 1 }, new[] { artifact.GetBuyPrice(), artifact.GetSellPrice(), artifact.GetRepairPriceGold(), artifact.GetRepairPriceRubies() });
        Assert.Equal(1, artifact.GetUpgradeProbability(), 3);
        artifact.IncreaseLevel();
        artifact.IncreaseLevel();
        Assert.Equal(new[] { 15000, 3000, 6000, 3 }, new[] { artifact.GetBuyPrice(), artifact.GetSellPrice(), artifact.GetRepairPriceGold(), artifact.GetRepairPriceRubies() });
        Assert.Equal(0.8, artifact.GetUpgradeProbability(), 3);
        Assert.Equal(400, artifact.GetUpgradeCost());
    }

    [Fact]
    public void ACopyThatThePlayerDoesNotOwnIsDestroyedOnCanSell()
    {
        var owned = Owned(ArtifactKind.PlatinumReactionCatalyst, 2);
        var copy = Artifact.Deserialize(owned.Serialize());

        Assert.True(owned.CanSell(Session.GetPlayer()));
        Assert.False(copy.CanSell(Session.GetPlayer()));
        Assert.Equal(-1, copy.Serial);
        Assert.Equal(new[] { owned }, Session.GetPlayer().artifacts);
    }

    [Fact]
    public void TheEquipmentScreenShowsTheItemsDescriptionAndLevel()
    {
        var artifact = Owned(ArtifactKind.PlatinumReactionCatalyst, 3);
        var screen = new GameObject("Equipment").AddComponent<EquipmentScreenSmall>();
        screen.persistent = true;
        screen.HideEquipment();

        screen.ToggleEquipment();
        Assert.Equal("3/10", screen.levelLabel.text);
        Assert.Equal("PlatinumReactionCatalystDescr\nShotPerMinute +90", screen.descriptionLabel.text);
        screen.ToggleEquipment();
        Assert.False(screen.gameObject.activeSelf);
    }

    // The save keeps an item's expiry date in UTC, so it expires by the same clock in any zone.
    [Fact]
    public void AnItemExpiresByTheSameClockInAZoneAheadOfUtc()
    {
        var artifact = Owned(ArtifactKind.UltimateRuby, 1);
        Environment.SetEnvironmentVariable("TZ", "Pacific/Kiritimati");
        TimeZoneInfo.ClearCachedData();
        try
        {
            artifact.expireDate = DateTime.UtcNow.AddHours(1);
            Assert.False(artifact.IsExpired());
            Assert.InRange(artifact.ExpireAfter(), 3590, 3600);
            artifact.expireDate = DateTime.UtcNow.AddMinutes(-1);
            Assert.True(artifact.IsExpired());
            Assert.True(artifact.ExpireAfter() < 0);
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", null);
            TimeZoneInfo.ClearCachedData();
        }
    }
}
