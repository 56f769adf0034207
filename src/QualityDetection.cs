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
    /// The quality level: the setting "Quality", the highest by default.
    /// </summary>
    public static Quality GetQualityLevel()
    {
        Quality quality;
        return System.Enum.TryParse(UnityEngine.PlayerPrefs.GetString("Quality"), true, out quality) && quality < Quality.Max ? quality : Quality.Max - 1;
    }

    public static bool IsAtmost(Quality quality)
    {
        return GetQualityLevel() <= quality;
    }
}
