/// <summary>
/// The device's quality level and what depends on it.
/// </summary>
public static class QualityDetection
{
    /// <summary>
    /// Scales the computer opponent's reaction delays.
    /// </summary>
    public static float DelayScale = 1;
}
