using System.Collections.Generic;

/// <summary>
/// The device's quality level and what depends on it.
/// </summary>
public static class QualityDetection
{
    /// <summary>
    /// Scales the computer opponent's reaction delays.
    /// </summary>
    public static float DelayScale = 1;

    /// <summary>
    /// Whether units use their flat prefabs where they have them.
    /// </summary>
    public static bool Use2DMonsters;

    /// <summary>
    /// The objects that are switched on or off by the quality level, to be checked again when it
    /// changes.
    /// </summary>
    public static readonly List<QualityFilterLossless> QualityFilterLosslessList = new List<QualityFilterLossless>();

    /// <summary>
    /// The quality level: the setting "Quality", the highest by default.
    /// </summary>
    public static Quality GetQualityLevel()
    {
        Quality quality;
        return System.Enum.TryParse(UnityEngine.PlayerPrefs.GetString("Quality"), true, out quality) && quality < Quality.Max ? quality : Quality.Max - 1;
    }

    /// <summary>
    /// The quality level as an index, from 0 for the lowest.
    /// </summary>
    public static int GetLevel()
    {
        return (int)GetQualityLevel();
    }

    public static bool IsAtmost(Quality quality)
    {
        return GetQualityLevel() <= quality;
    }
}
