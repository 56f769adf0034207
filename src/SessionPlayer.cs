using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player of the session and the choices made for the game.
/// </summary>
public class SessionPlayer
{
    public DifficultyLevel DifficultyLevel = DifficultyLevel.Normal;

    /// <summary>
    /// The rubies and the enchants (1 where the player has one) that the player owns.
    /// </summary>
    public readonly Dictionary<WealthType, int> Wealth = new Dictionary<WealthType, int>();

    public DateTime SaveDate;

    /// <summary>
    /// The race the player plays, the setting "Race" that the match reads too (Human where it is not
    /// set), and the campaign they are in (None outside one: the skirmish here).
    /// </summary>
    public Race Race = Race.Human;
    public Campaign CurrentCampaign;

    /// <summary>
    /// The hero's experience and the HUD bar that shows it.
    /// </summary>
    public int HeroExperience;
    public ExpProgressListener expListener;
    private const int ExperiencePerLevel = 1000;

    public void UpdateExpirience()
    {
        if (expListener != null)
        {
            expListener.Show(GetHeroLevel(), HeroExperience % ExperiencePerLevel / (float)ExperiencePerLevel);
        }
    }

    private int GetHeroLevel()
    {
        return 1 + HeroExperience / ExperiencePerLevel;
    }

    /// <summary>
    /// The level of the player's hero of each race, by the hero's kind: the one experience gives it.
    /// </summary>
    public Dictionary<MonsterKind, pint> HeroLevel
    {
        get { return TiersSetup.Heroes.Values.ToDictionary(kind => kind, kind => (pint)GetHeroLevel()); }
    }

    /// <summary>
    /// The items that the player owns.
    /// </summary>
    public readonly List<Artifact> artifacts = new List<Artifact>();

    public readonly BonusHistoryHolder bonusHistory = new BonusHistoryHolder();

    /// <summary>
    /// Reads the player back from this device: the settings "Race", "wealth.RUBIES", "wealth.PREMIUM_ACCOUNT",
    /// "artifacts" (an item a line, as Artifact.Serialize writes it; JsonObject.Parse reads its
    /// "/*json*/" mark as a comment) and "bonusHistory" (a bonus a line: its id, a space, and
    /// BonusHistory.Serialize's text).
    /// </summary>
    public void Load()
    {
        Race race;
        Race = Enum.TryParse(PlayerPrefs.GetString("Race"), true, out race) ? race : Race.Human;
        foreach (WealthType type in Enum.GetValues(typeof(WealthType)))
        {
            Wealth[type] = PlayerPrefs.GetInt("wealth." + type);
        }
        artifacts.Clear();
        foreach (string line in Lines("artifacts"))
        {
            Artifact artifact = Artifact.Deserialize(line);
            if (artifact == null || !ArtifactsSetup.Artifacts.ContainsKey(artifact.ArtifactKind))
            {
                Debug.LogWarning("Not an item, dropped: " + line);
                continue;
            }
            artifacts.Add(artifact);
            Debug.Log("Item loaded: " + artifact + "; " + Prices(artifact) + "; " + artifact.GetDescription() + ": " + artifact.GetStatsDescription(this).Replace("\n", ", "));
        }
        bonusHistory.Clear();
        foreach (string line in Lines("bonusHistory"))
        {
            string[] idAndHistory = line.Split(new[] { ' ' }, 2);
            BonusHistory history = idAndHistory.Length == 2 ? BonusHistory.Deserialize(idAndHistory[1]) : null;
            if (history == null)
            {
                Debug.LogWarning("Not a bonus history, dropped: " + line);
                continue;
            }
            bonusHistory[idAndHistory[0]] = history;
            Debug.Log("Bonus history loaded: " + idAndHistory[0] + " " + history.Serialize());
        }
    }

    public void Save()
    {
        foreach (var pair in Wealth)
        {
            PlayerPrefs.SetInt("wealth." + pair.Key, pair.Value);
        }
        PlayerPrefs.SetString("artifacts", Logged("Item saved: ", artifacts.Select(artifact => artifact.Serialize())));
        PlayerPrefs.SetString("bonusHistory", Logged("Bonus history saved: ", bonusHistory.Select(pair => pair.Key + " " + pair.Value.Serialize())));
    }

    private static string[] Lines(string key)
    {
        return PlayerPrefs.GetString(key).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    // The lines as one text, each logged.
    private static string Logged(string what, IEnumerable<string> lines)
    {
        List<string> all = lines.ToList();
        all.ForEach(line => Debug.Log(what + line));
        return string.Join("\n", all);
    }

    // The neutral items are found, not bought, so they have no buy price.
    private string Prices(Artifact artifact)
    {
        string prices = "sell " + artifact.GetSellPrice() + ", repair " + artifact.GetRepairPriceGold() + " gold or " + artifact.GetRepairPriceRubies() + " rubies";
        if (artifact.Config.BuyPriceGold != null)
        {
            prices += ", buy " + artifact.GetBuyPrice();
        }
        if (artifact.CanUpgrade(this))
        {
            prices += ", upgrade " + artifact.GetUpgradeCost() + " at " + artifact.GetUpgradeProbability();
        }
        return prices;
    }

    /// <summary>
    /// Whether the item is one of the player's own, not a copy made elsewhere.
    /// </summary>
    public bool OwnsArtifact(Artifact artifact)
    {
        return artifacts.Contains(artifact);
    }

    /// <summary>
    /// The highest campaign level that the player has opened: the setting "maxUnlockedLevel", 1
    /// where it is not set.
    /// </summary>
    public int GetMaxUnlockedLevel()
    {
        return PlayerPrefs.GetInt("maxUnlockedLevel", 1);
    }
}
