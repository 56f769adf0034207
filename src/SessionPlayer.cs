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
}
