using System;
using System.Collections.Generic;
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
    /// The items that the player owns.
    /// </summary>
    public readonly List<Artifact> artifacts = new List<Artifact>();

    public readonly BonusHistoryHolder bonusHistory = new BonusHistoryHolder();

    /// <summary>
    /// Reads the player back from this device: the settings "wealth.RUBIES", "wealth.PREMIUM_ACCOUNT".
    /// </summary>
    public void Load()
    {
        foreach (WealthType type in Enum.GetValues(typeof(WealthType)))
        {
            Wealth[type] = PlayerPrefs.GetInt("wealth." + type);
        }
    }

    public void Save()
    {
        foreach (var pair in Wealth)
        {
            PlayerPrefs.SetInt("wealth." + pair.Key, pair.Value);
        }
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
